using UnityEngine;

public class slideControl : MonoBehaviour {
	private UISprite spr;
	public static bool status;


	// Use this for initialization
	void OnEnable () {
		spr=GetComponent<UISprite>();
		spr.fillAmount=0;
		status=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Fills at 4 per second, full in 0.25 s; when status is false it drains at the same rate.
		if(status){
			if(spr.fillAmount<1){
			spr.fillAmount+=Time.deltaTime*4;
			}
		}else{
			spr.fillAmount-=Time.deltaTime*4;
		}
	}
}
