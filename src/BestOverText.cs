/*
 * Shows the stored best score whenever enabled, first raising it to the current score if that is
 * higher.
 */
using UnityEngine;

public class BestOverText : MonoBehaviour {



	// Use this for initialization
	void OnEnable () {
		if(PlayerPrefs.GetInt("best")<(int)PlayerControl.score){
			PlayerPrefs.SetInt("best",(int)PlayerControl.score);
		}
		GetComponent<UILabel>().text=PlayerPrefs.GetInt("best")+"";
	}
	

}
