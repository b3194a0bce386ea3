/*
 * Places the enemy at a random spot, then each frame turns it toward the player and moves it
 * forward 5 units per second.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

	public Transform player;

	void Start () {
		transform.position = new Vector2(
			Random.Range (-100, 101),
			Random.Range (-100, 101));
	}

	void Update () {
		transform.LookAt (player.transform);
		transform.position += transform.forward * 5f * Time.deltaTime;
	}
}
