/*
 * Dims a skill button to 70 percent opacity while normal-form mana is below its cost ss. In the
 * transformed form skills are free, so it stays opaque.
 */
using UnityEngine;

public class buttonsprcontrol : MonoBehaviour {
	UISprite spr;
	public float ss;
	void Start () {
		spr=GetComponent<UISprite>();
	}

	void Update () {
		if(PlayerControl.mana<ss&&PlayerControl.Player._sai==PlayerControl.saiyan.nor){
			spr.color=new Color(1,1,1,0.7f);
		}else spr.color=new Color(1,1,1,1);
	}
}
