using UnityEngine;

public class mosaiyancontrol : MonoBehaviour {
	private UISprite spr;
	public float ss;
	// Use this for initialization
	void Start () {
		spr=GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Faded overlay shows when mana is below ss in normal form; otherwise fully transparent.
		if(PlayerControl.mana<ss && PlayerControl.Player._sai==PlayerControl.saiyan.nor){
			spr.color=new Color(1,1,1,0.3f);
		}else{
			spr.color=new Color(1,1,1,0);
		}
	}
}
