/*
 * Buys the next upgrade level for the stat named by Pre when clicked. It takes the price from the
 * TextGoldBuyControl on Textcoin and the new stat value from the TextValueControl on TextValue,
 * and stores everything in PlayerPrefs.
 */
using UnityEngine;

public class pushButtonControl : MonoBehaviour {
	public GameObject Textcoin;
	public GameObject TextValue;
	public GameObject ValueBar;
	public GameObject eff;
	public string Pre;

	public void OnClickDown () {
		// Buying needs a level of at most 4 and enough gold for that level's price.
		if (PlayerPrefs.GetInt ("countShop" + Pre) <= 4 && Textcoin.GetComponent<TextGoldBuyControl> ().goldvalue [PlayerPrefs.GetInt ("countShop" + Pre)] <= PlayerPrefs.GetFloat ("gold")) {
			GetComponent<AudioSource>().Play();
			eff.SetActive (false);
			// The price is taken before the level increment, since both use the level as the
			// index.
			PlayerPrefs.SetFloat ("gold", PlayerPrefs.GetFloat ("gold") - Textcoin.GetComponent<TextGoldBuyControl> ().goldvalue [PlayerPrefs.GetInt ("countShop" + Pre)]);
			PlayerPrefs.SetInt ("countShop" + Pre, PlayerPrefs.GetInt ("countShop" + Pre) + 1);
			// The stat is stored under Pre itself; after the fifth purchase the level is 5 and
			// MaxValue is stored.
			if (PlayerPrefs.GetInt ("countShop" + Pre) <= 4) {
				PlayerPrefs.SetFloat (Pre + "", TextValue.GetComponent<TextValueControl> ().value [PlayerPrefs.GetInt ("countShop" + Pre)]);
			} else {
				PlayerPrefs.SetFloat (Pre + "", TextValue.GetComponent<TextValueControl> ().MaxValue);
			}
			Instantiate (Resources.Load ("effPush"), eff.transform.position, Quaternion.identity);
			// Re-enabling eff reruns the OnEnable handlers of its components.
			eff.SetActive (true);

		} 
	}
}
