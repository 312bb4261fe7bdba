// Stand-in for Unity's value types and static services (not Unity's code): vectors, Color, Rect, Mathf, Random,
// Time, Screen, Input, PlayerPrefs (in memory), Debug, Application, and the attributes and enums the scripts name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public record struct Vector3(float x, float y, float z = 0) {
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public record struct Color(float r, float g, float b, float a = 1);

	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Acos(float f) => (float)Math.Acos(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// Returns a value from min up to but never reaching max, because NextDouble stays below 1.
		/// Unity's float Range can also return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float deltaTime, smoothDeltaTime, unscaledDeltaTime = 1 / 60f, timeScale = 1;
	}

	public static class Screen {
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		/// <summary>
		/// The fullscreen argument is ignored in this stub, and only the reported width and height
		/// change.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { Escape = 27 }
	public enum TextureFormat { RGB24 = 3 }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		// The stand-in host plays the editor.
		public static bool isEditor => true;
		public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "runner-data")).FullName;
		// Loads at the end of the frame.
		public static void LoadLevel(string name) => Engine.nextLevel = name;
		public static void OpenURL(string url) => Engine.OpenedURL = url;
		public static void Quit() => Engine.QuitAsked = true;
	}

	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform { }
}
