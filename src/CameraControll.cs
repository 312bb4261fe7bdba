/*
 * Scrolls the camera right at speed units per second, smoothed per frame.
 */
using UnityEngine;

public class CameraControll : MonoBehaviour {
	public float speed;

	void Update () {
		transform.Translate (Vector3.right * Time.smoothDeltaTime * speed);
	}
}
