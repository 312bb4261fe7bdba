/*
 * Destroys any bulletskill-tagged object that enters this trigger.
 */
using UnityEngine;

public class skillufoControl : MonoBehaviour {
	
	
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="bulletskill"){
			Destroy(col.gameObject);
		}
	}
}
