/*
 * Turns the transform button into a timer. While the player is transformed it fills vertically
 * from 0 over the stored saiyan duration; back in normal form it resets to a full radial fill that
 * drains over 30 seconds, the cooldown PlayerControl.SayianBH waits for. The change of fill mode
 * marks the frame on which each phase resets its amount.
 */
using UnityEngine;

public class SaiyanButtonControl : MonoBehaviour {
	UISprite spr;

	void Start() {
		spr = GetComponent<UISprite>();
	}

	void Update() {
		if (PlayerControl.Player._sai == PlayerControl.saiyan.saiyan) {
			if (spr.fillDirection != UIBasicSprite.FillDirection.Vertical) {
				spr.fillDirection = UIBasicSprite.FillDirection.Vertical;
				spr.fillAmount = 0;
			} else {
				spr.fillAmount += (Time.deltaTime / PlayerPrefs.GetFloat("saiyan"));
			}
		} else if (PlayerControl.Player._sai == PlayerControl.saiyan.nor) {
			if (spr.fillDirection!=UIBasicSprite.FillDirection.Radial360){
				spr.fillDirection=UIBasicSprite.FillDirection.Radial360;
				spr.fillAmount=1;
			}else{
				spr.fillAmount-= (Time.deltaTime/30);
			}
		}

	}
}
