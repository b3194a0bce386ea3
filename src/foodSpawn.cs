/*
 * Spawns 25 food copies at random positions from -100 to 100 on x and y.
 */
using UnityEngine;

public class foodSpawn : MonoBehaviour {

	public GameObject food;

	void Start () {
		for (int i = 0; i < 25; i++) {
			Instantiate (food, new Vector3 (
				Random.Range (-100, 101),
				Random.Range (-100, 101), 0),
				transform.rotation);
		}
	}
}
