using UnityEngine;
using UnityEngine.UI;

public class hungry : MonoBehaviour {

	public RectTransform hunger;
	public Image hColour;

	void Update () {

		// Drains 0.01 per frame of play, so the drain rate depends on frame rate.
		if (hunger.sizeDelta.x > 0) {
			hunger.sizeDelta = new Vector2 (hunger.sizeDelta.x - 0.01f * Time.timeScale, 20f);
		}
		// The bar turns red at 20 or below.
		if (hunger.sizeDelta.x <= 20)
			hColour.color = Color.red;
		else {
			hColour.color = Color.green;
		}
		// At empty, the object is moved to the origin and the width clamped to zero.
		if (hunger.sizeDelta.x <= 0) {
			transform.position = new Vector2 (0, 0);
			hunger.sizeDelta = new Vector2 (0f, 20f);
		}
	}
}
