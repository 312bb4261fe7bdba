// The host's part: loads the menu, then reads commands from standard input, one a line, and prints the screen
// after each: tap OBJECT METHOD (an NGUI button press), key Escape, wait SECONDS. Application.Quit ends it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	public static void Start() {
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.LoadLevel("Menu");
	}

	// Sends the button's message to the active object of that name, then runs a frame.
	public static bool Tap(string objectName, string method) {
		var g = GameObject.Find(objectName);
		if (g == null) return false;
		g.SendMessage(method);
		Engine.Frame();
		return true;
	}

	public static void Key(KeyCode key) {
		Engine.Press(key);
		Engine.Frame();
	}

	public static string Command(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 3 && w[0] == "tap") {
			if (!Tap(w[1], w[2])) return "no active object named " + w[1];
		} else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out KeyCode key)) {
			Key(key);
		} else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
			Engine.Run(seconds);
		} else {
			return "unknown command (tap OBJECT METHOD, key Escape, wait SECONDS): " + line;
		}
		Engine.Frame();
		return Screen();
	}

	public static string Screen() {
		var lines = UnityEngine.Object.FindObjectsOfType<UILabel>().Select(l => $"  {l.name}: {l.text}")
			.Concat(UnityEngine.Object.FindObjectsOfType<UISprite>().Select(s => $"  {s.name} fill {s.fillAmount:0.00}" + (s.color.a < 1 ? $" alpha {s.color.a}" : "")))
			.Prepend("level " + Application.loadedLevelName).ToList();
		if (PlayerControl.Player != null) lines.Add($"  player lane {PlayerControl.Player._pos} at {PlayerControl.Player.transform.position}");
		if (Engine.OpenedURL != null) lines.Add("  opened " + Engine.OpenedURL);
		if (Engine.QuitAsked) lines.Add("  quit");
		Engine.OpenedURL = null;
		return string.Join(Environment.NewLine, lines);
	}

	public static void Main() {
		Start();
		Engine.Frame();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.QuitAsked && (line = Console.ReadLine()) != null) Console.WriteLine(Command(line));
	}
}
