/*
 * Seeds default hp, mana and saiyan prefs and fixes a 1280x720 windowed resolution. It then slides
 * the logo and buttons in one after another, and quits the app on Escape.
 */
using UnityEngine;
using System.Collections;

public class MenuControl : MonoBehaviour {
	
	public GameObject logo,PlayButton,ButtonOpen;


	
	
	// Use this for initialization
	void Start () {
		StartCoroutine(_start());
		// A stored 0 counts as unset, so a saved value of 0 is also replaced by the default.
		if(PlayerPrefs.GetFloat("hp")==0){
			PlayerPrefs.SetFloat("hp",100);
		}
		if(PlayerPrefs.GetFloat("mana")==0){
			PlayerPrefs.SetFloat("mana",200);
		}
		if(PlayerPrefs.GetFloat("saiyan")==0){
			PlayerPrefs.SetFloat("saiyan",10);
		}
		Screen.SetResolution(1280, 720, false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();}
	}
	
	/// <summary>
	/// After a 1 s pause, each tween starts 0.2 s after the previous one.
	/// </summary>
	IEnumerator _start(){
		yield return new WaitForSeconds(1f);
		LeanTween.move(logo,new Vector2(3.50f,2.25f),0.6f).setEase(LeanTweenType.easeInOutElastic);
		yield return new WaitForSeconds(0.2f);
		
		LeanTween.move(PlayButton,new Vector2(3.50f,-.12f),0.6f).setEase(LeanTweenType.easeInOutElastic);
		yield return new WaitForSeconds(0.2f);
		
		LeanTween.move(ButtonOpen,new Vector2(5.42f,-2.67f),0.6f).setEase(LeanTweenType.easeInOutElastic);
		
	}
	
}
