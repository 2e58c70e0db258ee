// Starts a scene of the example on a fresh save and drives it with the example's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	public static readonly List<string> Said = new List<string>();

	/// <summary>A fresh save with these keys set (key, value, key, value...), then the scene loaded.</summary>
	public static void Start(string scene, params object[] save) { Boot(scene, 0, save); }

	static void Boot(string scene, float volume, object[] save)
	{
		Engine.Reset(Path.Combine(Path.GetTempPath(), "bike-tests", Guid.NewGuid().ToString("N")));
		UnityEngine.Random.seed = 7;
		Said.Clear();
		Engine.Output = Said.Add;
		for (int i = 0; i < save.Length; i += 2) PlayerPrefs.SetInt((string)save[i], (int)save[i + 1]);
		Scenes.Register();
		MainMenuPanelsScript.SoundVolume = MainMenuPanelsScript.MusicVolume = volume;
		Assert.True(Engine.Load(scene));
		Engine.Frame();
	}

	/// <summary>A race on a fresh save in this control mode (1 tilt, 2 buttons), with the volumes the menu left.</summary>
	public static GameObject Race(string scene, int control, float volume, params object[] save)
	{
		Boot(scene, volume, new object[] { "BikeControl", control }.Concat(save).ToArray());
		return Bike;
	}

	public static GameObject Bike { get { return Engine.Find("Bike"); } }
	public static bool Playing(string obj, string clip) { return Obj(obj).GetComponent<Animation>().IsPlaying(clip); }

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Assert.True(Program.Execute(c), c);
	}

	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	public static GameObject Obj(string name) { return Engine.Find(name); }
	public static bool Shown(string name) { return Engine.Find(name).activeInHierarchy; }
	public static string Text(string name) { return Engine.Find(name).GetComponent<Text>().text; }
}
