/*
 * Spawns a boss each time the distance score hits 99 modulo 100 (99, 199, 299), each one tougher
 * than the last, and hands it to the boss health bar.
 */
using UnityEngine;

public class SpawmBoss : MonoBehaviour {
	public GameObject Boss;
	public GameObject PanelEff;
	public static int countboss;
	public Sprite[] spr;
	public GameObject sprpar;
	public GameObject sprchil;
	void Start () {
		countboss=0;
	}
	void Update() {
		// Score stays at one value for 0.3 seconds, so this runs over many frames. The name lookup
		// skips those frames while a boss named boss1 exists, which matches spawned bosses only if
		// the prefab carries that name.
		if (PlayerControl.score % 100 == 99) {
			if (GameObject.Find("boss1")!=null){
				return;
			}
			HienBoss();
			GameObject boss=Instantiate(Boss,transform.position,Quaternion.identity)as GameObject;
			// The first two bosses get their own sprite and effect; every later one reuses index
			// 2.
			if (countboss<2){
				boss.GetComponent<SpriteRenderer>().sprite=spr[countboss];
				boss.GetComponent<BossControl>().eff[countboss].SetActive(true);
			}else{
				boss.GetComponent<SpriteRenderer>().sprite=spr[2];
				boss.GetComponent<BossControl>().eff[2].SetActive(true);
			}
			boss.name=Boss.name;
			countboss+=1;
			boss.GetComponent<BossControl>().countBullet=4;
			// countboss is already incremented here, so the first boss has 7 damage and 12 health,
			// and the third has 21 and 36.
			boss.GetComponent<enemyControl>().dame=7*countboss;
			boss.GetComponent<enemyControl>().heart=12*countboss;
			// The bar's target is set before enabling its parent, since bossbarcontrol reads the
			// boss health in OnEnable.
			sprchil.GetComponent<bossbarcontrol>().par=boss;
			sprpar.SetActive(true);
		}
	}
	void HienBoss(){
		PanelEff.SetActive (true);
	}
}
