using UnityEngine;

public class goldOvercontrol : MonoBehaviour {



	// Use this for initialization
	void OnEnable () {

		// Shows stored gold on enable; a missing key reads as 0.
		GetComponent<UILabel>().text=PlayerPrefs.GetFloat("gold")+"";
	}
	

}
