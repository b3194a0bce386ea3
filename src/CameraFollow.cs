/*
 * Each frame eases the camera toward the player's x and y while holding z at -10.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public GameObject player;
    /// <summary>
    /// Scales the lerp fraction; at 60 fps, deltaTime times 3 closes about 5% of the gap per frame.
    /// </summary>
    private float helpCameraFollowFaster = 3f;

    void Update () {

		transform.position = new Vector3 (Mathf.Lerp (transform.position.x,
			player.transform.position.x, Time.deltaTime * helpCameraFollowFaster), 
			Mathf.Lerp (transform.position.y, player.transform.position.y, 
			Time.deltaTime * helpCameraFollowFaster), -10f);
	}
}
