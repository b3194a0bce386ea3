/*
 * Gives the sprite a random colour, each channel 0 or 1, so one of eight.
 */
using UnityEngine;

public class pointColour : MonoBehaviour {

	public SpriteRenderer points;

	void Start () {
		points.color = new Color (Random.Range (0, 2), 
			Random.Range (0, 2), 
			Random.Range (0, 2));
	}

	void Update () {
		
	}
}
