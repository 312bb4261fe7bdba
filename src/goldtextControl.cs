using UnityEngine;

public class goldtextControl : MonoBehaviour {
	UILabel lb;

	// Use this for initialization
	void Start () {
		lb= GetComponent<UILabel>();
		// Set once in Start; the label does not follow later gold changes.
		lb.text=""+PlayerPrefs.GetFloat("gold");
	}
	

}
