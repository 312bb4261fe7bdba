/*
 * Destroys its object timeDelay seconds after it starts, one second unless changed.
 */
using UnityEngine;

public class destroyGOBS : MonoBehaviour {
	public float timeDelay=1;
	void Start () {
		Destroy (gameObject, timeDelay);
	}
}
