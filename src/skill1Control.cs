/*
 * On entering an enemy, this spawns an effect named eff plus this object's name at the enemy and
 * deals dame to it. It is destroyed only on leaving the camera trigger, so it can hit several
 * enemies.
 */
using UnityEngine;

public class skill1Control : MonoBehaviour {

	public float dame;

	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag=="MainCamera"){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="enemy"){
			GameObject effect=(GameObject) Instantiate(Resources.Load("eff"+name));
			effect.transform.position=col.transform.position;
			col.gameObject.GetComponent<enemyControl>().hit(dame);


		}
	}
	
}
