/*
 * Counts a day every 40 seconds and shows it on a label; after three days with no slept call to
 * reset the count, it sends tired to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class dayCycle : MonoBehaviour {

	public Text day;
	public GameObject player;

	private float timeleft = 40f;
	private float passed;
	private float tire;

	void Update () {
		timeleft -= Time.deltaTime;

		if (timeleft <= 0) {
			tire++;
			passed++;
			timeleft = 40f;
		}
		if (tire >= 3) {
			player.SendMessage ("tired");
			// Resetting here means tired is sent once every three days, not every frame.
			tire = 0;
		}
		day.text = ("Day: " + passed);
	}

	void slept () {
		tire = 0;
	}
}
