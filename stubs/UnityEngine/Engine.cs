// Stand-in for the Unity engine's object model and frame loop (not Unity's code): Object, GameObject, Component,
// Transform, MonoBehaviour with coroutines and Invoke, Instantiate and Destroy, level loading, and Engine, the
// handle through which the host (example/ and tests/) builds levels and prefabs and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		internal virtual bool Dead => destroyed;
		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) => !(o is null) && !o.Dead;
		public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Only GameObjects can be cloned here, because a component fails the cast; Unity copies
		/// the component's whole object and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null);
		/// <summary>
		/// The rotation argument is ignored here; Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position);
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.now + t));
		public static T[] FindObjectsOfType<T>() => Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;
		// In the scene (not a prefab asset), alive and active: such objects get messages.
		internal bool Live => !destroyed && !Root.asset && activeInHierarchy;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (value && !was) Engine.Enable(this);
			// Deactivating only ends the coroutines of objects that are now inactive; Unity also
			// sends OnDisable, which this stub never does.
			if (!value && was) foreach (var r in Engine.routines) r.done |= !r.owner.gameObject.activeInHierarchy;
		}
		public T AddComponent<T>() where T : Component {
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (Live && !Engine.loading) Engine.Enable(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		public void SendMessage(string methodName) {
			bool found = false;
			// With no receiver this stub only logs, where Unity's default SendMessage reports an
			// error.
			foreach (var c in components.ToArray()) found |= Engine.Send(c, methodName);
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Dead => gameObject.destroyed;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	// Position only: a child's world position is its parent's plus its own local one.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
		public Vector3 position {
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}
		public Transform parent {
			get => parentTransform;
			set {
				var keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Adds straight to the local position and ignores rotation; Unity's default moves along
		/// the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) => localPosition += translation;
	}

	public class MonoBehaviour : Component {
		internal bool started, awoken;
		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);
		public Coroutine StartCoroutine(string methodName) =>
			Engine.Start(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
		public void StopCoroutine(string methodName) {
			foreach (var r in Engine.routines) r.done |= (object)r.owner == this && r.name == methodName;
		}
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => (object)i.owner == this && i.name == methodName);
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }

	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner; public string name; public IEnumerator it;
			public double until; public int frame; public bool endOfFrame, done;
		}
		const double Frame60 = 1 / 60.0, Eps = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(MonoBehaviour owner, string name, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(Object target, double time)> destroys = new List<(Object, double)>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading;
		internal static double now, unscaledNow;
		internal static int frameCount;
		internal static string nextLevel;
		/// <summary>What Application.OpenURL and Application.Quit last asked for.</summary>
		public static string OpenedURL;
		public static bool QuitAsked;

		/// <summary>Registers the builder that Application.LoadLevel(name) runs.</summary>
		public static void Level(string name, Action build) => levels[name] = build;
		/// <summary>A prefab: outside the scene, found by Resources.Load(name), copied into the scene by Instantiate.</summary>
		public static GameObject Asset(string name) {
			var g = new GameObject(name) { asset = true };
			assets[name] = g;
			return g;
		}
		// Missing art loads as a blank placeholder asset of that name.
		internal static Object Load(string path) => assets.TryGetValue(path, out var g) ? g : Asset(path);
		public static void Press(KeyCode key) => pressed.Add(key);
		public static void Run(float seconds) {
			for (double end = unscaledNow + seconds - Eps; unscaledNow < end;) Frame();
		}

		public static void LoadLevel(string name) {
			foreach (var g in objects) g.destroyed |= !g.Root.asset;
			objects.RemoveAll(g => g.destroyed);
			routines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
			Application.loadedLevelName = name;
			loading = true;
			levels[name]();
			loading = false;
			foreach (var g in objects.ToArray()) if (g.transform.parent is null) Enable(g);
		}

		public static void Frame() {
			frameCount++;
			// Every frame lasts exactly 1/60 s of unscaled time here, where Unity measures the
			// real time each frame took.
			Time.unscaledDeltaTime = (float)Frame60;
			Time.deltaTime = Time.smoothDeltaTime = Time.unscaledDeltaTime * Time.timeScale;
			unscaledNow += Frame60;
			now += Time.deltaTime;
			keysDown.Clear(); keysDown.UnionWith(pressed); pressed.Clear();
			Each("Start", c => !c.started && (c.started = true));
			foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			Triggers();
			Each("Update", c => c.started);
			foreach (var i in invokes.Where(i => i.time <= now + Eps).ToArray())
				if (invokes.Remove(i) && i.owner) Send(i.owner, i.name);
			Step(r => !r.endOfFrame && r.frame < frameCount && r.until <= now + Eps);
			Each("LateUpdate", c => c.started);
			Step(r => r.endOfFrame);
			foreach (var d in destroys.Where(d => d.time <= now + Eps).ToArray())
				if (destroys.Remove(d) && d.target is GameObject g) Kill(g, true);
			objects.RemoveAll(g => g.destroyed);
			if (nextLevel != null) { var level = nextLevel; nextLevel = null; LoadLevel(level); }
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.Live);

		static void Each(string message, Func<MonoBehaviour, bool> due) {
			foreach (var c in Object.FindObjectsOfType<MonoBehaviour>())
				if (c.gameObject.Live && due(c)) Send(c, message);
		}

		internal static MethodInfo Method(Type type, string name) {
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		// Calls a script's message by name; an exception is logged and the frame goes on, as in Unity.
		internal static bool Send(Component c, string message, object argument = null) {
			var m = Method(c.GetType(), message);
			if (m == null) return false;
			try { m.Invoke(m.IsStatic ? null : c, m.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static void Enable(GameObject g) {
			if (loading || !g.Live) return;
			foreach (var c in g.components.ToArray()) if (g.Live) Enable(c);
			foreach (var t in g.transform.children.ToArray()) Enable(t.gameObject);
		}

		// Awake on the first enable, then OnEnable.
		internal static void Enable(Component c) {
			if (c is MonoBehaviour m && !m.awoken && (m.awoken = true)) Send(c, "Awake");
			Send(c, "OnEnable");
		}

		static void Kill(GameObject g, bool detach) {
			if (detach) g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			foreach (var t in g.transform.children) Kill(t.gameObject, false);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator it, string name) {
			var r = new Routine { owner = owner, it = it, name = name };
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		static void Advance(Routine r) {
			r.frame = frameCount;
			try { r.done |= !r.it.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); r.done = true; }
			r.endOfFrame = r.it.Current is WaitForEndOfFrame;
			r.until = r.it.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		static void Step(Func<Routine, bool> due) {
			foreach (var r in routines.ToArray()) {
				r.done |= !r.owner.gameObject.Live;
				if (!r.done && due(r)) Advance(r);
			}
			routines.RemoveAll(r => r.done);
		}

		// Trigger enter and exit between overlapping BoxCollider2Ds; both objects get the message.
		static void Triggers() {
			var boxes = Object.FindObjectsOfType<BoxCollider2D>();
			var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes[i].Overlaps(boxes[j])) overlapping.Add((boxes[i], boxes[j]));
			foreach (var p in overlapping) if (!touching.Contains(p)) Pair(p, "OnTriggerEnter2D");
			// Any two overlapping boxes exchange trigger messages here; Unity needs one collider
			// marked as a trigger and a Rigidbody2D on one of the two objects.
			foreach (var p in touching) if (!overlapping.Contains(p) && p.Item1.gameObject.Live && p.Item2.gameObject.Live) Pair(p, "OnTriggerExit2D");
			touching = overlapping;
		}

		static void Pair((BoxCollider2D a, BoxCollider2D b) p, string message) {
			foreach (var c in p.a.gameObject.components.ToArray()) Send(c, message, p.b);
			foreach (var c in p.b.gameObject.components.ToArray()) Send(c, message, p.a);
		}

		// Copies a whole object tree; references to objects inside the tree point at the copy's own.
		internal static GameObject Clone(GameObject original, Vector3? position) {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			if (position != null) copy.transform.position = position.Value;
			// Every instance field is copied, private ones included, where Unity's Instantiate
			// copies only serialized fields.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			Enable(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map) {
			var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localScale = g.transform.localScale;
			c.transform.eulerAngles = g.transform.eulerAngles;
			foreach (var t in g.transform.children) Copy(t.gameObject, c.transform, map);
			foreach (var k in g.components) {
				var n = (Component)Activator.CreateInstance(k.GetType(), true);
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			c.transform.localPosition = g.transform.localPosition;
			return c;
		}

		static object Map(object value, Dictionary<object, object> map) {
			if (value != null && map.TryGetValue(value, out var mapped)) return mapped;
			if (!(value is Array a)) return value;
			var b = (Array)a.Clone();
			for (int i = 0; i < b.Length; i++) b.SetValue(Map(a.GetValue(i), map), i);
			return b;
		}
	}
}
