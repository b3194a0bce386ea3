/*
 * Spawns five house copies at random positions from -100 to 100 on x and y.
 */
using UnityEngine;

public class houseSpawn : MonoBehaviour {

	public GameObject house;

	void Start () {
		for (int i = 0; i < 5; i++) {
			Instantiate (house, new Vector2 (
				Random.Range (-100, 101),
				Random.Range (-100, 101)),
				transform.rotation); 
		}
	}
}
