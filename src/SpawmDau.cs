/*
 * Drops a random pickup into a random lane at intervals of 15 to 24 seconds for the whole scene.
 */
using UnityEngine;
using System.Collections;

public class SpawmDau : MonoBehaviour {
	public GameObject[] dau;
	/// <summary>
	/// Same heights as PlayerControl's top, middle and bottom lanes.
	/// </summary>
	float[] laneY=new float[]{1.5f,-0.3f,-2.1f};
	void Start () {
		StartCoroutine (spawm ());
	}
	IEnumerator spawm(){
		// Integer arguments pick whole seconds with the upper bound excluded, giving 15 to 24.
		yield return new WaitForSeconds(Random.Range(15,25));
		while (true) {
			// Both indices run from 0 to 2, so dau must hold at least three prefabs.
			Instantiate (dau [Random.Range (0, 3)], new Vector2 (transform.position.x, laneY[Random.Range (0, 3)]), Quaternion.identity);
			yield return new WaitForSeconds(Random.Range(15,25));
		}
	}
}
