/*
 * Counts each collision with a layer-10 object as a point, logs and shows the score, and moves the
 * touched object to a random spot from -100 to 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class addScore : MonoBehaviour {

	public GameObject points;
	public Text scoreBoard;

	private int Score;

	void OnCollisionEnter(Collision coll) {

		if (coll.gameObject.layer == 10) {
			Score++;
			Debug.Log ("Score: " + Score);
			coll.gameObject.transform.position = new Vector3 (
				Random.Range (-100, 101),
				Random.Range (-100, 101), 0);
			scoreBoard.text = "Score: " + Score;
		}
	}
}
