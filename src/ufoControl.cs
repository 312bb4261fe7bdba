/*
 * Each cycle, the object tweens to nextpoint and picks a different lane with a new x between 4 and
 * 6.3. It then waits 1 to 1.5 s, fires a skilufo bullet from its position, and waits 5 s.
 */
using UnityEngine;
using System.Collections;

public class ufoControl : MonoBehaviour {
	private Vector2 nextpoint;
	private Pos _pos;
	// Use this for initialization
	void Start () {
		_pos=(Pos)Random.Range(1,4);
		getPos();
		StartCoroutine("move");
	}
	
	IEnumerator move(){
		while (true) {
			LeanTween.move(gameObject,nextpoint,0.2f);
			// Rerolls until the lane differs from the current one; Range(1,4) yields 1 to 3,
			// matching the Pos values.
			int next=Random.Range(1,4);
			while(next==(int)_pos){
				next=Random.Range(1,4);
			}
			_pos=(Pos)next;
			getPos();
			yield return new WaitForSeconds(Random.Range(1f,1.5f));
			
			GameObject bullet= (GameObject) Instantiate(Resources.Load("skilufo"), new Vector2(transform.position.x,transform.position.y), Quaternion.identity);
			bullet.name="skilufo";
			yield return new WaitForSeconds(5f);
			
			
		}
		
	}
	public enum Pos{
		top=1,mid=2,bot=3
	}
	void getPos(){
		if(_pos==Pos.top){
			nextpoint=new Vector2(Random.Range(4f,6.3f),1.5f);
		}else if(_pos==Pos.mid){
			nextpoint=new Vector2(Random.Range(4f,6.3f),-0.3f);
		}else{
			nextpoint=new Vector2(Random.Range(4f,6.3f),-2.1f);
		}
	}
}
