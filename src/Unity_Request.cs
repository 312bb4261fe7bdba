/*
 * Initializes Unity Ads with the game ID set in the inspector, with test mode off, when the scene
 * starts.
 */
using UnityEngine;

public class Unity_Request : MonoBehaviour {
	public string unityID;
	void Start()
	{
		UnityEngine.Advertisements.Advertisement.Initialize (unityID,false);
	}
}
