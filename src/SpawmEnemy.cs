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
			int a=Random.Range(0,Enemy.Length);
						GameObject _ene = Instantiate (Enemy [a], transform.GetChild (Random.Range (0,3)).position, Quaternion.identity)as GameObject;
			_ene.name=Enemy[a].name;
			if (SpawmBoss.countboss<=3){
				_ene.GetComponent<enemyControl> ().Speed = Random.Range (_ene.GetComponent<enemyControl> ().Speed-1, _ene.GetComponent<enemyControl> ().Speed+1);
			}else{
				_ene.GetComponent<enemyControl> ().Speed = Random.Range (_ene.GetComponent<enemyControl> ().Speed, _ene.GetComponent<enemyControl> ().Speed+2);
			}
			if (GameObject.Find("boss1")==null){
			yield return new WaitForSeconds (Random.Range (0.5f, 1));
			}else yield return new WaitForSeconds (Random.Range (1.3f, 2));
		}
	}
}
