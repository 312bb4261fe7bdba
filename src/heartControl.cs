/*
 * Fills a bar each frame with the stored stat under Pre divided by MaxValue, so the bar shows
 * upgrade progress.
 */
using UnityEngine;

public class heartControl : MonoBehaviour {
	public float MaxValue;
	public string Pre;
	public float value;
	UISprite spr;
	void Start () {
		spr=GetComponent<UISprite>();
	}
	
	void Update () {
		value=PlayerPrefs.GetFloat(Pre)/MaxValue;
		spr.fillAmount=value;
	}
}
