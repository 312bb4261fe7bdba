// Stand-in for the Spine runtime's Unity skeleton (Spine 2 API, own code): an animation state per track with
// Start, End and Complete events, run by Time.deltaTime x timeScale. No skeleton data ships, so every animation has
// one placeholder length; Complete fires each time it is reached (each loop for looping animations).
using System.Collections.Generic;
using System.Linq;

namespace Spine {
	public class TrackEntry {
		internal string animationName;
		internal bool loop;
		internal float time;
		internal int loops;
		public override string ToString() => animationName;
	}

	public class AnimationState {
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public event StartEndDelegate Start, End;
		public event CompleteDelegate Complete;
		public const float PlaceholderLength = 0.5f;
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry GetCurrent(int trackIndex) => tracks.GetValueOrDefault(trackIndex);

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) {
			if (tracks.ContainsKey(trackIndex)) End?.Invoke(this, trackIndex);
			var entry = tracks[trackIndex] = new TrackEntry { animationName = animationName, loop = loop };
			Start?.Invoke(this, trackIndex);
			return entry;
		}

		internal void Update(float delta) {
			foreach (var pair in tracks.ToArray()) {
				var e = pair.Value;
				e.time += delta;
				while (GetCurrent(pair.Key) == e && (e.loop || e.loops == 0) && e.time >= PlaceholderLength * (e.loops + 1))
					Complete?.Invoke(this, pair.Key, ++e.loops);
			}
		}
	}
}

namespace Spine.Unity {
	public class SkeletonAnimation : UnityEngine.MonoBehaviour {
		public AnimationState state = new AnimationState();
		public float timeScale = 1;
		public bool loop;
		public string AnimationName {
			get => state.GetCurrent(0)?.ToString();
			set => state.SetAnimation(0, value, loop);
		}
		void Update() => state.Update(UnityEngine.Time.deltaTime * timeScale);
	}
}
