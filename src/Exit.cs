/*
 * Quits the application when its public leave method is called.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	public void leave() {
		Application.Quit ();
	}
}
