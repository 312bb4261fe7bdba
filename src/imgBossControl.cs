using UnityEngine;

public class imgBossControl : MonoBehaviour {

	public string[] nameBoss;
	public Vector2[] SIZEZZ;
	private UISprite SPr;
	// Use this for initialization
	void OnEnable () {
	
		SPr=GetComponent<UISprite>();
		// countboss 0 and 1 use their own entries; 2 and above all reuse index 2, so both arrays
		// need three items.
		if(SpawmBoss.countboss<2){
			SPr.width=(int) SIZEZZ[SpawmBoss.countboss].x;
			SPr.height=(int) SIZEZZ[SpawmBoss.countboss].y;
			SPr.spriteName=nameBoss[SpawmBoss.countboss];
		}else{
			SPr.width=(int) SIZEZZ[2].x;
			SPr.height=(int) SIZEZZ[2].y;
			SPr.spriteName=nameBoss[2];
		}
	
	}

}
