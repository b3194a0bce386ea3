/*
 * Loads the scene named Menu when its public back method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMenu : MonoBehaviour {

	public void back() {
		SceneManager.LoadScene ("Menu");
	}
}
