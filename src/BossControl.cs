/*
 * Moves a boss between three vertical lanes and fires bursts of bullets. Start picks a random lane
 * and sets its target point. The move coroutine then loops forever: tween to that point, pick a
 * new target, wait, fire a burst, then pause for timemove.
 */
using UnityEngine;
using System.Collections;

public class BossControl : MonoBehaviour {
	Vector2 nextpoint;
	public enum Pos{
		top = 1,
		mid = 2,
		bot = 3
	}
	Pos _pos;
	public float timemove = 3;
	public int countBullet;
	public GameObject[] eff;

	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so it yields 1 to 3, which matches
		// the enum values.
		_pos = (Pos)Random.Range (1, 4);
		getPos ();
		StartCoroutine ("move");
	}
	IEnumerator move(){
		while (true) {
			// Higher boss counts shorten the pause between cycles. Below 4 bosses, the inspector
			// value of timemove stays.
			if (SpawmBoss.countboss >= 6) {
				timemove = 1.3f;
			} else if (SpawmBoss.countboss >=4) {
				timemove = 1.8f;
			}
			// This tween uses the point chosen on the previous pass, and getPos below prepares the
			// next one.
			LeanTween.move (gameObject, nextpoint, 0.2f);
			int _nextpos = Random.Range (1, 4);
			// Rerolls until the lane differs, so the boss never stays in the same lane twice in a
			// row.
			while (_nextpos == (int)_pos) {
				_nextpos = Random.Range (1, 4);
			}
			_pos = (Pos)_nextpos;
			getPos ();
			yield return new WaitForSeconds (1f);
			// ranBullet is countBullet or countBullet+1, and the loop runs with <=, so countBullet
			// 3 fires 4 or 5 bullets.
			int ranBullet = Random.Range (countBullet, countBullet + 2);
			for (int i = 0; i <= ranBullet; i++) {
				GameObject bullet = Instantiate (Resources.Load ("skilufo"), new Vector2 (transform.position.x, transform.position.y + Random.Range(-0.3f,0.3f)), Quaternion.identity) as GameObject;
				bullet.GetComponent<SpriteRenderer> ().sortingOrder = i;
				bullet.name = "skilufo";
				bullet.GetComponent<enemyControl> ().dame = GetComponent<enemyControl> ().dame;
				yield return new WaitForSeconds (0.04f);
			}
			yield return new WaitForSeconds (timemove);
		}
	}
	void getPos(){
		if (_pos == Pos.top) {
			nextpoint = new Vector2 (Random.Range (3.9f, 6f), 1.5f);
		} else if (_pos == Pos.mid) {
			nextpoint = new Vector2 (Random.Range (3.9f, 6f), -0.3f);
		} else {
			nextpoint = new Vector2 (Random.Range (3.9f, 6f), -2.1f);
		}
	}
}
