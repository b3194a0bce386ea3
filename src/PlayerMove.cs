/*
 * Moves the player from the raw Horizontal and Vertical axes, sends it back to the origin when it
 * leaves a 240-unit square, shows the health and hunger bar widths as percent labels, and toggles
 * pause on Escape. The tired and rested methods, reached through SendMessage, set the tire flag
 * that decides whether the health bar drains or refills.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour {

	public RectTransform health;
	public RectTransform hunger;
	public Text percentHungry;
	public Text percentDead;
	public GameObject pause;
	public GameObject pTwo;
	public GameObject menu;

	bool paused;
	bool tire;

	void Update () {

		// Unsmoothed axis values times 10 give a speed of up to 10 units per second.
		float moveInY = Input.GetAxisRaw ("Vertical") * 10f;
		float moveInX = Input.GetAxisRaw ("Horizontal") * 10f;

		transform.Translate (moveInX * Time.deltaTime, moveInY * Time.deltaTime, 0f);

		percentHungry.text = Mathf.Round (hunger.sizeDelta.x) + "%";
		percentDead.text = Mathf.Round(health.sizeDelta.x) + "%";

		// Reaching 120 or beyond on either axis returns the player to (0, 0).
		if (transform.position.y <= -120f || transform.position.y >= 120
			|| transform.position.x <= -120f || transform.position.x >= 120) { 
			transform.position = new Vector2 (0, 0);
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			escape ();
		}
		// Each frame of play, health drains 0.05 while tired; otherwise it regains 0.5 up to 100.
		if (tire) {
			if (health.sizeDelta.x > 0) {
				// Multiplying by timeScale stops the change while paused, because escape sets
				// timeScale to 0.
				health.sizeDelta = new Vector2 (health.sizeDelta.x - 0.05f * Time.timeScale, 20f);
			}
		}
		if (!tire) {
			if (health.sizeDelta.x < 100) {
				health.sizeDelta = new Vector2 (health.sizeDelta.x + 0.5f * Time.timeScale, 20f);
			}
		}
	}

	void tired() {
		tire = true;
	}
	void rested() {
		tire = false;
	}
	/// <summary>
	/// The first call pauses, shows the menu and hides the two pause objects; the next call
	/// restores all of them.
	/// </summary>
	public void escape() {
		if (!paused) { 
			Time.timeScale = 0f;
			paused = true;
			menu.SetActive (true);
			pause.SetActive (false);
			pTwo.SetActive (false);

		} else {
			paused = false;
			menu.SetActive (false);
			Time.timeScale = 1f;
			pause.SetActive (true);
			pTwo.SetActive (true);
		}
	}
}
