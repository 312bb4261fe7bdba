/*
 * Shows the stored gold total every frame, so a purchase shows at once.
 */
using UnityEngine;

public class textcoinShopControl : MonoBehaviour {
	UILabel lb;
	void Start () {
		lb=GetComponent<UILabel>();
	}
	
	void Update () {
		lb.text=""+PlayerPrefs.GetFloat("gold");
	}
}
