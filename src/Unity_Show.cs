/*
 * Shows a Unity Ads video each time this object is enabled.
 */
using UnityEngine;

public class Unity_Show : MonoBehaviour {
	void OnEnable()
	{
		UnityEngine.Advertisements.Advertisement.Show ();
	}
}
