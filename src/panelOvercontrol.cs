/*
 * Drops the panel in from y=10 to the origin with an elastic ease. Its buttons load the shop, menu
 * or play scene.
 */
using UnityEngine;

public class panelOvercontrol : MonoBehaviour {

	
	void OnEnable () {
		transform.position=new Vector2(0,10);
		LeanTween.move(gameObject,new Vector2(0,0),0.5f).setEase(LeanTweenType.easeOutElastic);
	}
	public void Shop(){
		Application.LoadLevel("shop");
	}
	public void home(){
		Application.LoadLevel("Menu");

	}
	public void rePlay(){
		Application.LoadLevel("play");
	}

}
