/*
 * Each frame checks two bar widths; when either reaches zero it records the cause, stops the
 * survival timer and shows the board, and dead copies cause, score and time to the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class death : MonoBehaviour {

	public Text wayOfDeath;
	public Text score;
	public Text scoreBefore;
	public Text time;
	public GameObject board;
	public RectTransform starved;
	public RectTransform killed;

	string wayDied;
	private float survived;
	private bool alive = true;

	void Update() {

		if (starved.sizeDelta.x <= 0) {
			wayDied = "starved";
			alive = false;
			board.SetActive (true);
		}
		// Checked second, so if both bars empty in one frame the cause reads were killed.
		if (killed.sizeDelta.x <= 0) {
			wayDied = "were killed";
			alive = false;
			board.SetActive (true);
		}
		if (alive) {
			survived += Time.deltaTime;
		}
		dead ();
	}

	void dead () {
		wayOfDeath.text = "You " + wayDied + "!";
		scoreBefore.text = score.text;
		// Rounds to two decimals: 12.3456 becomes 1234.56, rounds to 1235, and shows 12.35.
		time.text = "Time: " + (Mathf.Round(survived * 100) / 100) + "s";
	}
}
