/*
 * Requests the first interstitial when the scene starts, so a later show can find an ad already
 * loaded.
 */
using UnityEngine;

public class OnoReques_AD : MonoBehaviour {
	void Start()
	{
		GoogleMobileAdsScript.RequestInterstitial();
	}
}
