using UnityEngine;

public class Manacontrol : MonoBehaviour {
	UISprite spr;
	// Use this for initialization
	void Start () {
		spr = GetComponent<UISprite> ();	
	}
	
	// Update is called once per frame
	void Update () {
		// Fill is current mana divided by the maximum stored in PlayerPrefs.
		spr.fillAmount = PlayerControl.mana / PlayerPrefs.GetFloat ("mana");
	}
}
