/*
 * Pops the object in from zero to full scale over 0.3 s on enable.
 */
using UnityEngine;

public class lbeffgift : MonoBehaviour {

	void OnEnable () {
		transform.localScale=new Vector2(0,0);
		LeanTween.scale(gameObject,new Vector2(1f,1f),0.3f).setEase(LeanTweenType.easeOutBack);
	}


}
