/*
 * Empty component with no start-up or per-frame behaviour.
 */
using UnityEngine;

public class Scorecontrol : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	}
}
