/*
 * Swaps a help panel and a menu: Open shows the help panel and hides the menu, and Escape reverses
 * it.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public GameObject HelpPanel;
	public GameObject Menu;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			HelpPanel.SetActive (false);
			Menu.SetActive (true);
		}
	}

	public void Open() {
		HelpPanel.SetActive (true);
		Menu.SetActive (false);
	}
}
