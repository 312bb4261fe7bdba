using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's levels as the host does: Host.Start loads the menu, taps and waits run the engine's frames.
public abstract class Game {
	protected static readonly float[] Lanes = { 1.5f, -0.3f, -2.1f };
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<UILabel>().text;
	protected static UISprite Sprite(string name) => Find(name).GetComponent<UISprite>();
	protected static void Wait(float seconds) => Engine.Run(seconds);
	protected static void Tap(string name, string method) => Assert.True(Host.Tap(name, method), name);
	protected static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();
	protected static GameObject Spawn(string prefab, float x, float y) =>
		(GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(x, y), Quaternion.identity);

	protected static StringWriter Output() {
		var log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	protected static void Menu() {
		Host.Start();
		Engine.Frame();
	}

	// The play level from a seeded menu, tutorial closed, with only the named spawners left running.
	protected static PlayerControl Play(params string[] keep) {
		Menu();
		Engine.LoadLevel("play");
		Engine.Frame();
		foreach (var s in new[] { "SpawmEnemy", "UFOSpawm", "SpawmDau", "spawmgold" }.Except(keep)) Find(s).SetActive(false);
		Tap("tutorial", "tab1");
		return PlayerControl.Player;
	}
}
