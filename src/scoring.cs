/*
 * Spawns 1500 copies of the points prefab at random positions from -100 to 100.
 */
using UnityEngine;

public class scoring : MonoBehaviour {

	public GameObject points;

	void Start () {
		for (int i = 0; i < 1500; i++) {
			Instantiate (points, new Vector3 (
				Random.Range (-100, 101),
				Random.Range (-100, 101), 0),
				transform.rotation);
		}
	}

	void Update () {
		
	}
}
