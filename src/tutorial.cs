/*
 * Hides the play panel and pops this panel in using unscaled time, so it animates even at zero
 * time scale. tab1 closes it, restores the play panel and resumes time at scale 1.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
	public GameObject panelplay;

	// Use this for initialization
	void OnEnable () {
		panelplay.SetActive(false);
		transform.localScale=new Vector2(0,0);
		LeanTween.scale(gameObject,new Vector2(1,1),0.3f).setEase(LeanTweenType.easeOutElastic).setIgnoreTimeScale(true);
	}

	public void tab1(){
		gameObject.SetActive(false);
		panelplay.SetActive(true);
		Time.timeScale=1;
	}
}
