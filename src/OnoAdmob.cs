/*
 * Shows any loaded interstitial whenever this object is enabled, then immediately requests the
 * next one.
 */
using UnityEngine;

public class OnoAdmob : MonoBehaviour {
	void OnEnable()
	{
		print ("iklan keluar by dina");
		GoogleMobileAdsScript.ShowInterstitial ();
		GoogleMobileAdsScript.RequestInterstitial();
	}
}
