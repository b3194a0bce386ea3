/*
 * Reload loads the Game scene again, starting the round over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour {

	void Reload() {
		SceneManager.LoadScene("Game");
	}
}
