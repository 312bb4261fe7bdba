using UnityEngine;

public class bossbarcontrol : MonoBehaviour {
	public GameObject par;
	UISprite lb;
	float maxvlue;
	float vlue;

	void OnEnable () {
		lb=GetComponent<UISprite>();
		lb.fillAmount=1;
		maxvlue=par.GetComponent<enemyControl>().heart;
		vlue=maxvlue;
	}

	void Update () {
		if (vlue <= 0 || par == null) {
			transform.parent.gameObject.SetActive(false);
			return;
		}
		if (vlue!=par.GetComponent<enemyControl>().heart){
			vlue=par.GetComponent<enemyControl>().heart;
			lb.fillAmount=vlue/maxvlue;
		}
	}
}
