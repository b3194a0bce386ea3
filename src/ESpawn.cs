/*
 * Spawns five copies of ePrefab, unrotated, at random integer positions from -100 to 100 on x and
 * y.
 */
using UnityEngine;

public class ESpawn : MonoBehaviour {

	public GameObject ePrefab;

	void Start () {
		for (int i = 0; i < 5; i++) {
			Instantiate (ePrefab,
				new Vector2 (
					Random.Range (-100, 101),
					Random.Range (-100, 101)),
				Quaternion.identity);
		}
	}
		
}
