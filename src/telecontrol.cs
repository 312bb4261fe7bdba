using UnityEngine;

public class telecontrol : MonoBehaviour {
	public Sprite[] spr;
	public int a;
	// Use this for initialization
	void Start () {
		// a must be a valid index into spr.
		GetComponent<SpriteRenderer>().sprite=spr[a];
	}
	

}
