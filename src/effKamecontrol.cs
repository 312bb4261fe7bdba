/*
 * Tints the sprite pale blue when the parent's PlayerControl is in normal form, otherwise orange.
 */
using UnityEngine;

public class effKamecontrol : MonoBehaviour {

	
	void OnEnable () {
		if(transform.parent.GetComponent<PlayerControl>()._sai==PlayerControl.saiyan.nor){
			GetComponent<SpriteRenderer>().color=new Color(0.76f,0.89f,1.00f,1.00f);

		}else{
			GetComponent<SpriteRenderer>().color=new Color(1f,0.75f,0.3f);
		}
	}
}
