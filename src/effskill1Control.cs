/*
 * On enable, sets the particle start colour to pale blue if the Player-tagged object is in normal
 * form, otherwise orange. That tagged object must exist.
 */
using UnityEngine;

public class effskill1Control : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>()._sai==PlayerControl.saiyan.nor){
			GetComponent<ParticleSystem>().startColor=new Color(0.76f,0.89f,1.00f,1.00f);
	
		}else{
			GetComponent<ParticleSystem>().startColor=new Color(1f,0.75f,0.3f);
		}
		
	}
}
