/*
 * On each enable, sets particle emission to 5 plus the three upgrade levels, so levels 2, 1 and 0
 * give 8. Awake caches the particle system before that first enable.
 */
using UnityEngine;

public class effShopControl : MonoBehaviour {
	ParticleSystem par;
	void Awake () {
		par=GetComponent<ParticleSystem>();
	}
	void OnEnable () {
		if (par != null) {
			par.emissionRate = 5 + PlayerPrefs.GetInt ("countShophp") + PlayerPrefs.GetInt ("countShopmana") + PlayerPrefs.GetInt ("countShopsaiyan");
		}
	}
}
