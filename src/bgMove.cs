/*
 * Scrolls a background tile left while the player lives. Once it passes -size it jumps 2 × size to
 * the right, so two tiles take turns; with size 20, x moves from -20.1 to 19.9.
 */
using UnityEngine;

public class bgMove : MonoBehaviour {
	public float speed;
	public float size;
	void Update () {
		if (PlayerControl.die == false) {
						transform.Translate (Vector3.left * Time.smoothDeltaTime * speed);
						if (transform.localPosition.x < -size) {
								transform.localPosition = new Vector2 (transform.localPosition.x + size * 2, transform.position.y);
						}
				}
	}
}
