// Stand-in for the Unity engine: time, application, saved preferences, input, GUI and logging.
// The start sets what a device would (platform, reachability, touches, buttons pressed).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal System.Collections.IEnumerator m_Routine;
		internal MonoBehaviour m_Owner;
		internal double m_WaitUntil;
		internal int m_Frame;
	}

	public static class Time
	{
		internal const float FrameLength = 1f / 30;
		internal static double s_Time;

		public static float timeScale = 1;
		/// <summary>
		/// Each frame is a fixed 1/30 second times timeScale, whereas Unity measures the real time
		/// between frames.
		/// </summary>
		public static float deltaTime { get { return FrameLength * timeScale; } }
		public static float time { get { return (float)s_Time; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) { Engine.s_PendingLoads.Add(Tuple.Create((object)name, false)); }
		public static void LoadLevelAdditive(int index) { Engine.s_PendingLoads.Add(Tuple.Create((object)index, true)); }
		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
	}

	// Kept in a plain text file, one "key<TAB>i|s<TAB>value" a line, named by PLAYERPREFS_FILE.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs;

		internal static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		internal static Dictionary<string, object> Prefs
		{
			get
			{
				if (s_Prefs != null) return s_Prefs;
				s_Prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] parts = line.Split('\t', 3);
						if (parts.Length == 3) s_Prefs[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
					}
				return s_Prefs;
			}
		}

		internal static void Reload() { s_Prefs = null; }

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pref in Prefs)
				lines.Add(pref.Key + "\t" + (pref.Value is int ? "i" : "s") + "\t" + pref.Value);
			// Every set rewrites the whole file at once. Unity writes preferences on quit or on
			// PlayerPrefs.Save.
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return Prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		/// <summary>
		/// Line breaks become spaces here so that each key stays on one line of the file. Unity
		/// keeps them as written.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static Touch? s_Touch;
		internal static bool s_Fire1;

		public static int touchCount { get { return s_Touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return s_Touch.Value; }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && s_Fire1; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	// Immediate-mode GUI: a button is pressed in the frame the start clicks its label.
	public static class GUI
	{
		internal static string s_Pressed;
		internal static readonly List<string> s_Labels = new List<string>();

		public static bool Button(Rect position, string text) { return text == s_Pressed; }
		public static void Label(Rect position, string text) { s_Labels.Add(text); }
	}

	// Editor drawing: nothing to do outside the editor.
	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
