/*
 * Shows the price of the next upgrade level stored under countShop plus Pre. Levels above 4 keep
 * showing the level-4 price, so goldvalue needs five entries.
 */
using UnityEngine;

public class TextGoldBuyControl : MonoBehaviour {
	public float[] goldvalue;
	public string Pre;
	UILabel lb;
	void Start () {
		lb=GetComponent<UILabel>();
	}

	void Update () {
		if (PlayerPrefs.GetInt ("countShop" + Pre) <= 4) {
			lb.text = "" + goldvalue [PlayerPrefs.GetInt ("countShop" + Pre)];
		} else {
			lb.text = "" + goldvalue [4];
		}
	}
}
