/*
 * On touching a layer-9 object, moves it to a random spot and adds 10 to the hunger bar width, or,
 * when the width is above 90, shows the full label for one second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class eatScript : MonoBehaviour {
	
	public RectTransform hunger;
	public Text full;

	private float fed = 10f;

	void OnCollisionEnter(Collision coll) {

		if (coll.gameObject.layer == 9) {
			coll.gameObject.transform.position = new Vector3 (
				Random.Range (-100, 101),
				Random.Range (-100, 101), 0);

			// The 90 limit keeps one meal of 10 from pushing the width past 100.
			if (hunger.sizeDelta.x <= 90) {
				hunger.sizeDelta = new Vector2(hunger.sizeDelta.x + fed, 20f);
			} else {
				full.enabled = true;
				StartCoroutine(StartCountdown());
			}
		}
	}

	public IEnumerator StartCountdown() {
		yield return new WaitForSeconds(1f);
		full.enabled = false;
	}
}
