/*
 * Loads the scene named Game when its public startGame method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour {

	public void startGame() {
		SceneManager.LoadScene ("Game");
	}
}
