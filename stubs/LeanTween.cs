// Stand-in for the LeanTween plug-in (own code): moves, scales and rotates a GameObject to a target over a time with
// the eases the scripts name. A runner object in the scene advances the tweens each frame, on scaled time unless
// told to ignore it; the start value is taken when a tween begins, and it ends exactly on the target.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeInBack, easeOutElastic, easeInOutElastic }

public class LTDescr {
	internal GameObject target;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal float time, passed;
	internal bool started, ignoreTimeScale;
	internal LeanTweenType ease;
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
}

public class LeanTween : MonoBehaviour {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTween runner;

	public static LTDescr move(GameObject g, Vector3 to, float time) =>
		Add(g, to, time, () => g.transform.position, v => g.transform.position = v);
	public static LTDescr scale(GameObject g, Vector3 to, float time) =>
		Add(g, to, time, () => g.transform.localScale, v => g.transform.localScale = v);
	public static LTDescr rotate(GameObject g, Vector3 to, float time) =>
		Add(g, to, time, () => g.transform.eulerAngles, v => g.transform.eulerAngles = v);

	static LTDescr Add(GameObject g, Vector3 to, float time, Func<Vector3> get, Action<Vector3> set) {
		if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var d = new LTDescr { target = g, to = to, time = time, get = get, set = set };
		tweens.Add(d);
		return d;
	}

	void Update() {
		foreach (var d in tweens.ToArray()) {
			if (d.target == null) { tweens.Remove(d); continue; }
			if (!d.started) { d.started = true; d.from = d.get(); }
			d.passed += d.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			float t = d.time <= 0 ? 1 : Math.Min(1, d.passed / d.time);
			d.set(t >= 1 ? d.to : d.from + (d.to - d.from) * Ease(d.ease, t));
			if (t >= 1) tweens.Remove(d);
		}
	}

	static float Ease(LeanTweenType type, double t) {
		const double back = 1.70158;
		switch (type) {
			case LeanTweenType.easeOutBack: t -= 1; return (float)(t * t * ((back + 1) * t + back) + 1);
			case LeanTweenType.easeInBack: return (float)(t * t * ((back + 1) * t - back));
			case LeanTweenType.easeOutElastic: return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			case LeanTweenType.easeInOutElastic:
				t = 2 * t - 1;
				double wave = Math.Sin((t - 0.1125) * 2 * Math.PI / 0.45) / 2;
				return (float)(t < 0 ? -Math.Pow(2, 10 * t) * wave : Math.Pow(2, -10 * t) * wave + 1);
			default: return (float)t;
		}
	}
}
