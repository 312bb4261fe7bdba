/*
 * Moves an enemy left at Speed, pausing 0.3 s after each hit. When heart reaches zero, it is
 * destroyed, spawns its named death effect and updates PlayerControl's kill counters. Touching the
 * player removes it and subtracts dame from the player's heart.
 */
using UnityEngine;

public class enemyControl : MonoBehaviour {

	public int TypeEnemy;
	public float Speed,dame,heart;
	private bool move=true;
	
	// Update is called once per frame
	void Update () {
		if(move){
			transform.Translate(Vector3.left*Time.smoothDeltaTime*Speed);
		}
	}
	public void hit(float damehit){
		// Hits on an enemy already at zero are ignored, so repeated hits before the deferred
		// Destroy count it once.
		if(heart<=0){
			return;
		}
		heart-=damehit;
		move=false;
		Invoke("backmove",0.3f);
		if(heart<=0){
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so the position and name are still
			// readable here.
			Instantiate(Resources.Load("eff"+name),transform.position,Quaternion.identity);


			if(gameObject.name=="boss1"){
				Instantiate(Resources.Load("coinsbig"),transform.position,Quaternion.identity);
				PlayerControl.countBossdie++;
			}else if(gameObject.name=="ufo1"){
				PlayerControl.countUFO++;
			
			}
			PlayerControl.countEnemy++;

			}
	}
	void backmove(){
		move=true;
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			Destroy(gameObject);
			Instantiate(Resources.Load("effng"),transform.position,Quaternion.identity);
			PlayerControl.heart-=dame;



		}

	}
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag=="MainCamera"){
			Destroy(gameObject);
		}
	}
}
