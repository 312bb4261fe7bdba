/*
 * Animates a group of five buttons. On enable, all are collapsed to zero scale and then pop in one
 * after another: the first after 0.3 s, the rest 0.15 s apart. callAn shrinks them in the same
 * order, then clears slideControl.status and deactivates the group. The static OpenBut is true
 * while the pop-in runs, and the closing sequence only runs when it is false, so a close requested
 * mid-opening does nothing.
 */
using UnityEngine;
using System.Collections;

public class ButtonGrupucontrol : MonoBehaviour {

	public GameObject saiButton,leaderButton,archeButton,rateButton,fbButton;
	/// <summary>
	/// Shared with ButtonOpenControl, which checks it before asking this group to close.
	/// </summary>
	public static bool OpenBut=true;
	
	void OnEnable () {
		OpenBut=true;
		saiButton.transform.localScale=new Vector2(0,0);
		leaderButton.transform.localScale=new Vector2(0,0);
		archeButton.transform.localScale=new Vector2(0,0);
		rateButton.transform.localScale=new Vector2(0,0);
		fbButton.transform.localScale=new Vector2(0,0);
		
		
		StartCoroutine(hien());
	}
	
	IEnumerator hien(){
		
		//item 1
		yield return new WaitForSeconds(0.3f);
		LeanTween.scale(saiButton,new Vector2(1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		
		//item 2
		yield return new WaitForSeconds(0.15f);
		LeanTween.scale(leaderButton,new Vector2(1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		
		//item3
		yield return new WaitForSeconds(0.15f);
		LeanTween.scale(archeButton,new Vector2(1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		
		//item 4
		yield return new WaitForSeconds(0.15f);
		LeanTween.scale(rateButton,new Vector2(1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		
		
		//item 5
		yield return new WaitForSeconds(0.15f);
		LeanTween.scale(fbButton,new Vector2(1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		// Set when the fifth tween starts, not when it ends, so closing is allowed about 0.2 s
		// before the last button is fully shown.
		OpenBut=false;
	}
	
	public void callAn(){
		// Started by name string, matching the coroutine method an.
		StartCoroutine("an");
	}
	IEnumerator an(){
		
		if(!OpenBut){
			//item 1
			LeanTween.scale(saiButton,new Vector2(0,0),0.2f).setEase(LeanTweenType.easeInBack);
			
			//item 2
			yield return new WaitForSeconds(0.15f);
			LeanTween.scale(leaderButton,new Vector2(0,0),0.2f).setEase(LeanTweenType.easeInBack);
			
			//item3
			yield return new WaitForSeconds(0.15f);
			LeanTween.scale(archeButton,new Vector2(0,0),0.2f).setEase(LeanTweenType.easeInBack);
			
			//item 4
			yield return new WaitForSeconds(0.15f);
			LeanTween.scale(rateButton,new Vector2(0,0),0.2f).setEase(LeanTweenType.easeInBack);
			
			
			//item 5
			yield return new WaitForSeconds(0.15f);
			LeanTween.scale(fbButton,new Vector2(0,0),0.2f).setEase(LeanTweenType.easeInBack);
			
			
			// After the last shrink, 0.3 s pass before the slide sprite starts emptying and
			// another 0.3 s before the group is hidden. Re-enabling the group later reruns
			// OnEnable and the opening sequence.
			yield return new WaitForSeconds(0.3f);
			slideControl.status=false;
			yield return new WaitForSeconds(0.3f);
			gameObject.SetActive(false);
			
			
			
		}
	}
}
