// Stand-in for the Unity engine (not Unity's code): time, input, saved prefs, the application,
// the log, the device, the immediate-mode GUI and the attributes that src/ uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, real;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)real; } }

		internal static void Advance()
		{
			deltaTime = Engine.Step * timeScale;
			now += deltaTime;
			real += Engine.Step;
		}
		internal static void Reset() { now = real = 0; deltaTime = 0; timeScale = 1; }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		/// <summary>Keys the host holds, by their names ("escape").</summary>
		public static readonly HashSet<string> held = new HashSet<string>();
		public static Vector3 acceleration;
		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString().ToLowerInvariant()); }
		/// <summary>True in the first frame that the key is held.</summary>
		public static bool GetKeyDown(string name) { return GetKey(name) && !heldLastFrame.Contains(name.ToLowerInvariant()); }
		static HashSet<string> heldLastFrame = new HashSet<string>();
		internal static void EndFrame() { heldLastFrame = new HashSet<string>(held); }
		internal static void Reset() { held.Clear(); heldLastFrame.Clear(); acceleration = Vector3.zero; }
	}

	/// <summary>Kept in the file prefs.txt in the player's data folder, a key=value a line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string File { get { return Path.Combine(Engine.DataPath, "prefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
							values[line.Substring(0, eq)] = v;
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Engine.DataPath);
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name); return new AsyncOperation(); }
		public static void Quit() { Engine.quit = true; Engine.Say("quit"); }
		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Engine.Say("open URL: " + url); }
	}

	/// <summary>Writes to player.log in the data folder, as Unity's player log.</summary>
	public static class Debug
	{
		static StreamWriter log;
		static StreamWriter Log_
		{
			get
			{
				if (log == null)
				{
					Directory.CreateDirectory(Engine.DataPath);
					log = new StreamWriter(Path.Combine(Engine.DataPath, "player.log"), true);
					AppDomain.CurrentDomain.ProcessExit += (s, e) => log.Flush();
				}
				return log;
			}
		}
		public static void Log(object message) { Log_.WriteLine(message); }
		public static void LogException(Exception e) { Log_.WriteLine(e); Log_.Flush(); }
	}

	/// <summary>Device stand-in: a vibration is a printed line.</summary>
	public static class Handheld
	{
		public static void Vibrate() { Engine.Say("vibrate"); }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects = true;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	/// <summary>Draws nothing: keeps what was drawn each frame, and clicks that the host asks for.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		/// <summary>What the last frame drew, a line an element.</summary>
		public static readonly List<string> drawn = new List<string>();
		static readonly List<string> frame = new List<string>();
		static string click;

		/// <summary>The host clicks the button with this text; GUI.Button returns true for it once.</summary>
		public static void Click(string text) { click = text; }

		internal static void BeginFrame() { frame.Clear(); }
		internal static void EndFrame() { drawn.Clear(); drawn.AddRange(frame); }
		internal static void Add(string kind, Rect r, string text)
		{
			frame.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4}) x{5} \"{6}\"", kind, r.x, r.y, r.width, r.height, matrix.m00, text));
		}

		public static void Box(Rect position, string text) { Add("Box", position, text); }
		public static bool Button(Rect position, string text)
		{
			Add("Button", position, text);
			if (click != text) return false;
			click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.Add("Label", new Rect(), text); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
