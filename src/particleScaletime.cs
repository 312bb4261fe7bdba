using UnityEngine;

public class particleScaletime : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
