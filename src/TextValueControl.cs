/*
 * Shows the current upgrade's value against MaxValue with its unit name for levels 0 to 4, reading
 * value by the level stored under countShop plus Pre.
 */
using UnityEngine;

public class TextValueControl : MonoBehaviour {
	public float[] value;
	public string Pre;
	public float MaxValue;
	public string valuenam;
	UILabel lb;
	
	void Start () {
		lb = GetComponent<UILabel> ();
	}
	
	void Update () {
		if (PlayerPrefs.GetInt ("countShop" + Pre) <= 4) {
			lb.text = "" + value [PlayerPrefs.GetInt ("countShop" + Pre)] + " / " + MaxValue + " (" + valuenam + ")";
		} else {
			// Once the level passes 4, only MaxValue over itself is shown, without the unit name.
			lb.text = "" + MaxValue + " / " + MaxValue;
		}
	}
}
