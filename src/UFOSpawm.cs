/*
 * After ten seconds, keeps at most one UFO alive. When no object named ufo1 exists it spawns one
 * and waits 6.5 to 8 seconds; otherwise it checks again after 3.5 to 5.
 */
using UnityEngine;
using System.Collections;

public class UFOSpawm : MonoBehaviour {
	public GameObject ufo;
	void Start () {
		StartCoroutine (spawm ());
	}
	
	IEnumerator spawm(){
		yield return new WaitForSeconds(10);
		while (true) {
			if (GameObject.Find("ufo1")==null){
				GameObject uf= Instantiate(ufo,transform.position,Quaternion.identity)as GameObject;
				// Copies take the prefab's name, so the ufo1 lookup finds them when the prefab has
				// that name.
				uf.name=ufo.name;
				yield return new WaitForSeconds(Random.Range(6.5f,8));
			}else yield return new WaitForSeconds(Random.Range(3.5f,5));
		}
	}
}
