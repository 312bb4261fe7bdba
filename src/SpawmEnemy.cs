/*
 * After a three-second delay, spawns a random enemy prefab at one of the first three child points
 * in a loop. It adjusts each enemy's speed and slows the pace while a boss is present.
 */
using UnityEngine;
using System.Collections;

public class SpawmEnemy : MonoBehaviour {
	public GameObject[] Enemy;
	
	void Start () {
		StartCoroutine ("spawm");
	}
	IEnumerator spawm(){
		yield return new WaitForSeconds (3);
		while (true) {
			int index=Random.Range(0,Enemy.Length);
						GameObject enemy = Instantiate (Enemy [index], transform.GetChild (Random.Range (0,3)).position, Quaternion.identity)as GameObject;
			enemy.name=Enemy[index].name;
			// Up to the third boss, a spawn's speed varies within one unit either side of the
			// prefab value; later spawns only get faster, by up to two.
			if (SpawmBoss.countboss<=3){
				enemy.GetComponent<enemyControl> ().Speed = Random.Range (enemy.GetComponent<enemyControl> ().Speed-1, enemy.GetComponent<enemyControl> ().Speed+1);
			}else{
				enemy.GetComponent<enemyControl> ().Speed = Random.Range (enemy.GetComponent<enemyControl> ().Speed, enemy.GetComponent<enemyControl> ().Speed+2);
			}
			// Gaps are 0.5 to 1 second normally, and 1.3 to 2 seconds while an object named boss1
			// exists.
			if (GameObject.Find("boss1")==null){
			yield return new WaitForSeconds (Random.Range (0.5f, 1));
			}else yield return new WaitForSeconds (Random.Range (1.3f, 2));
		}
	}
}
