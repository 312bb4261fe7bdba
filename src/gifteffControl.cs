/*
 * Hides the object 2.5 s after each time it is enabled.
 */
using UnityEngine;

public class gifteffControl : MonoBehaviour {



	void OnEnable()
	{
		Invoke("invi",2.5f);
	}
	void invi(){
		gameObject.SetActive(false);
	}
}
