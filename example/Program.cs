// The start: does the host's part that Unity's player does. It registers the scenes the code
// loads by name, loads one, then runs typed commands on the engine stand-in's frame loop and
// prints the screen as text after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		// Like the player, open the first scene of the build for a frame (it seeds a fresh save and
		// sets the volumes), then the scene asked for.
		if (!Engine.Load("MainMenu")) return 1;
		if (args.Length > 0 && args[0] != "MainMenu")
		{
			Engine.Frame();
			if (!Engine.Load(args[0])) return 1;
		}
		Engine.Frame();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			if (line == "quit") break;
			Console.WriteLine("> " + line);
			if (Execute(line)) Console.WriteLine(Screen());
		}
		return 0;
	}

	/// <summary>Runs one command and the frames it takes; false (with a line said) when it is not known.</summary>
	public static bool Execute(string line)
	{
		int loads = Engine.loads;
		bool known = Run(line);
		// A scene loaded at the end of a frame gets its first frame (Awake, Start) before the next command.
		if (Engine.loads != loads && !Engine.quit) Engine.Frame();
		return known;
	}

	static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return Unknown(line);
				Engine.RunSeconds(seconds);
				return true;
			case "key":
				Input.held.Add(arg);
				Engine.Frame();
				Input.held.Remove(arg);
				return true;
			case "tilt":
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) return Unknown(line);
				Input.acceleration = new Vector3(x, 0, 0);
				Engine.Frame();
				return true;
			case "hold":
			case "release":
				GameObject target = Engine.Find(arg);
				if (target == null) return Unknown(arg);
				Engine.Pointer(target, words[0] == "hold");
				Engine.Frame();
				return true;
			case "slider":
				Slider slider = Engine.Find(arg)?.GetComponent<Slider>();
				if (slider == null || words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return Unknown(line);
				slider.value = v;
				Engine.Frame();
				return true;
		}
		int dot = line.IndexOf('.');
		if (dot < 0 || words.Length > 1) return Unknown(line);
		MonoBehaviour script = Engine.FindScript(line.Substring(0, dot));
		MethodInfo method = script?.GetType().GetMethod(line.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (method == null) return Unknown(line);
		method.Invoke(script, null);
		Engine.Frame();
		return true;
	}

	static bool Unknown(string what)
	{
		Engine.Output("unknown command or name: " + what);
		return false;
	}

	/// <summary>The screen as text: the Canvas's active objects, the shown models, and in a race the road ahead.</summary>
	public static string Screen()
	{
		var lines = new List<string>();
		GameObject canvas = Engine.All.FirstOrDefault(g => g.name == "Canvas" && g.activeInHierarchy);
		if (canvas != null)
			foreach (Transform panel in Children(canvas.transform))
			{
				var items = new List<string>();
				foreach (Transform t in Children(panel)) Describe(t, items);
				lines.Add("  " + Describe(panel.transform, null) + (items.Count > 0 ? ": " + string.Join(", ", items) : ""));
			}
		var models = Engine.All.Where(g => g.activeInHierarchy && g.GetComponent<Renderer>() != null)
			.Select(g => g.name + "[" + (g.GetComponent<Renderer>().material.mainTexture?.name ?? "-") + "]").ToList();
		if (models.Count > 0) lines.Add("  models: " + string.Join(", ", models));
		GameObject bike = GameObject.FindGameObjectWithTag("Bike");
		if (bike != null)
		{
			Vector3 p = bike.transform.position;
			// Vehicles and coins stand at the top; a junction's side-road vehicles stand under the junction piece.
			var ahead = Engine.All.Where(g => g.activeInHierarchy && (g.transform.parent == null || g.transform.parent.GetComponent<MoveBusScript>() != null)
				&& (g.tag == "Car" || g.tag == "Bus" || g.tag == "Dollar"))
				.Select(g => (g, d: g.transform.position.z - p.z)).Where(e => e.d > -5 && e.d < 100).OrderBy(e => e.d)
				.Select(e => F("{0} x {1:F2} {2:+0.0;-0.0}", e.g.name.Replace("(Clone)", ""), e.g.transform.position.x, e.d));
			lines.Add(F("  bike x {0:F2} z {1:F2}; ahead: ", p.x, p.z) + string.Join(", ", ahead));
		}
		return string.Join(Environment.NewLine, lines);
	}

	static IEnumerable<Transform> Children(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) yield return t.GetChild(i);
	}

	static string Describe(Transform t, List<string> items)
	{
		string s = t.name;
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled) s += " \"" + text.text + "\"";
		TextMesh mesh = t.GetComponent<TextMesh>();
		if (mesh != null && mesh.color.a > 0) s += " \"" + mesh.text + "\"";
		Button button = t.GetComponent<Button>();
		if (button != null && !button.interactable) s += " (off)";
		if (items == null) return s;
		items.Add(s);
		foreach (Transform c in Children(t)) Describe(c, items);
		return s;
	}

	static string F(string format, params object[] args) { return string.Format(CultureInfo.InvariantCulture, format, args); }
}
