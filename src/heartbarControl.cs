using UnityEngine;

public class heartbarControl : MonoBehaviour {

		private UISprite spr;
		// Use this for initialization
		void Start () {
				spr=GetComponent<UISprite>();
		}
		
		// Update is called once per frame
		void Update () {
				// Current health over stored max, e.g. 50 over 100 gives a half-filled bar.
				spr.fillAmount= PlayerControl.heart/PlayerPrefs.GetFloat("hp");

		}
}
