/*
 * Sets the sprite's name and size from the arrays indexed by SpawmBoss.countboss. Every count of 2
 * or more uses entry 2, so each array needs at least three entries.
 */
using UnityEngine;

public class imgBossControl : MonoBehaviour {

	public string[] nameBoss;
	public Vector2[] SIZEZZ;
	private UISprite spr;
	// Use this for initialization
	void OnEnable () {
	
		spr=GetComponent<UISprite>();
		if(SpawmBoss.countboss<2){
			spr.width=(int) SIZEZZ[SpawmBoss.countboss].x;
			spr.height=(int) SIZEZZ[SpawmBoss.countboss].y;
			spr.spriteName=nameBoss[SpawmBoss.countboss];
		}else{
			spr.width=(int) SIZEZZ[2].x;
			spr.height=(int) SIZEZZ[2].y;
			spr.spriteName=nameBoss[2];
		}
	
	}

}
