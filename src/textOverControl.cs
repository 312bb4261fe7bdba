/*
 * Shows the current PlayerControl score in the label whenever enabled.
 */
using UnityEngine;

public class textOverControl : MonoBehaviour {

	 
	void OnEnable () {

		GetComponent<UILabel>().text=PlayerControl.score+"";
	}



	
}
