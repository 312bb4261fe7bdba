/*
 * If the button group is hidden, this enables it and rotates this button back to zero. If the
 * group is fully opened, it closes it and rotates this button 180 degrees.
 */
using UnityEngine;

public class ButtonOpenControl : MonoBehaviour {
	public GameObject groupbt;
	public void Hien(){
		if(!groupbt.activeInHierarchy){
			groupbt.SetActive(true);
			LeanTween.rotate(gameObject,Vector3.zero,0.3f);
		}else {
			if(!ButtonGrupucontrol.OpenBut){
				
				groupbt.GetComponent<ButtonGrupucontrol>().callAn();
				LeanTween.rotate(gameObject,new Vector3(0,0,180),0.3f);
			}
		}

	}
}
