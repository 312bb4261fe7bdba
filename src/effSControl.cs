/*
 * Lives 1.5 s and deals 100 damage to each enemy-tagged collider entering its trigger.
 */
using UnityEngine;

public class effSControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject,1.5f);
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="enemy"){
			col.GetComponent<enemyControl>().hit(100);
		}
	}
}
