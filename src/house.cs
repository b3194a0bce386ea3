/*
 * Touching a layer-11 object starts a stay: it sends rested to the player, and each frame the
 * house follows that object, hides the player's sprite and trail, and sends slept to the day
 * label's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class house : MonoBehaviour {

	public GameObject player;
	public Text day;

	bool stay;
	Collision stayHome;

	void OnCollisionEnter(Collision coll) {

		if (coll.gameObject.layer == 11) {
			stay = true;
			stayHome = coll;
			player.SendMessage ("rested");
		}
	}
	
	void Update () {
		
		if (stay) {
			// The house moves onto the colliding object's position, not the other way round.
			transform.position = stayHome.transform.position;
			player.GetComponent<SpriteRenderer> ().enabled = false;
			player.GetComponent<TrailRenderer> ().enabled = false;
			day.SendMessage ("slept");
		} 
		// Checked after the stay block, so holding Space unhides the player in the same frame.
		if (Input.GetKey (KeyCode.Space)) {
			stay = false;
			player.GetComponent<SpriteRenderer> ().enabled = true;
			player.GetComponent<TrailRenderer> ().enabled = true;
		}
	}
}
