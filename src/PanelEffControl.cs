/*
 * Shows a panel while game time is paused. OnEnable sets time scale to zero and slides the panel
 * in. Update counts frames: it shows efff at frame 15 and slides away at 70, then past 110 it
 * hides the parent and restores time.
 */
using UnityEngine;

public class PanelEffControl : MonoBehaviour {
	public Vector2 _startPoint;
	public Vector2 _targetPoint;
	public Vector2 _endPoint;
	int frameCount;
	bool _counting;
	public GameObject efff;

	// Use this for initialization
	void OnEnable () {
		transform.position = _startPoint;
		LeanTween.move (gameObject, _targetPoint, Time.unscaledDeltaTime*15).setIgnoreTimeScale (true);
		frameCount = 0;
		// With time scale at zero, the tweens must ignore it, and Update counts frames rather than
		// seconds.
		Time.timeScale = 0;
		_counting = true;
	}
	void Update(){
		if (_counting) {
			if (frameCount == 15) {
				efff.SetActive (true);
			}
			frameCount++;
			if (frameCount > 110) {
				transform.parent.gameObject.SetActive (false);
				Time.timeScale = 1;
				_counting = false;
			} else if (frameCount == 70) {
				Backtotop ();
				efff.SetActive (false);
			}
		}
	}
	public void Backtotop(){
		LeanTween.move (gameObject, _endPoint, Time.unscaledDeltaTime * 40).setIgnoreTimeScale (true);
	}
}
