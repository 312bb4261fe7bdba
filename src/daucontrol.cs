/*
 * Moves a pickup left at 3.5 units per second and destroys it once it leaves the trigger tagged
 * MainCamera.
 */
using UnityEngine;

public class daucontrol : MonoBehaviour {
	void Update () {
		transform.Translate(Vector3.left*Time.smoothDeltaTime*3.5f);
	}
	void OnTriggerExit2D (Collider2D col){
		if (col.gameObject.tag == "MainCamera") {
			Destroy(gameObject);
		}
	}
}
