/*
 * Returns to the menu scene whenever Escape is pressed in the shop.
 */
using UnityEngine;

public class ShopControl : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("Menu");
		}

	}
}
