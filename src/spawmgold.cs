/*
 * After 3 s, endlessly spawns dau at this object's x on a random lane, waiting 0.6 to 1.8 s
 * between spawns.
 */
using UnityEngine;
using System.Collections;

public class spawmgold : MonoBehaviour {
	public GameObject dau;
	/// <summary>
	/// Random.Range(0,3) on ints yields 0 to 2, so each of the three lanes can be picked.
	/// </summary>
	private float[] laneY={1.5f,-0.3f,-2.1f};
	// Use this for initialization
	void Start () {
		StartCoroutine(spawm());
	}
	
	IEnumerator spawm(){
		yield return new WaitForSeconds(3f);
		while(true){
			Instantiate(dau,new Vector2(transform.position.x,laneY[Random.Range(0,3)]),Quaternion.identity);
			yield return new WaitForSeconds(Random.Range(0.6f,1.8f));
		}

	}
}
