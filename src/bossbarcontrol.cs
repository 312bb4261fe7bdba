/*
 * Drives a boss health bar from the boss object set in par.
 */
using UnityEngine;

public class bossbarcontrol : MonoBehaviour {
	public GameObject par;
	UISprite spr;
	float maxValue;
	float value;

	/// <summary>
	/// par must be set before enabling, since the full health read here divides every later fill:
	/// 24 maximum and 18 current gives 0.75.
	/// </summary>
	void OnEnable () {
		spr=GetComponent<UISprite>();
		spr.fillAmount=1;
		maxValue=par.GetComponent<enemyControl>().heart;
		value=maxValue;
	}

	void Update () {
		// The null check comes before any other access to par, so a destroyed boss hides the bar
		// instead of being read.
		if (value <= 0 || par == null) {
			transform.parent.gameObject.SetActive(false);
			return;
		}
		if (value!=par.GetComponent<enemyControl>().heart){
			value=par.GetComponent<enemyControl>().heart;
			spr.fillAmount=value/maxValue;
		}
	}
}
