// Part of the plain stand-in for the game engine: time, input, scenes, the saved preferences,
// the log and the screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Keeps time, input, scene, preference, log and screen values as static state shared by
	/// everything in the process, with PlayerPrefs kept as tab-separated type, key and value lines
	/// in a text file.
	/// </summary>
	public static class Time
	{
		/// <summary>The frame time times timeScale; set by the loop.</summary>
		public static float deltaTime;
		/// <summary>Global; it is carried across scene loads.</summary>
		public static float timeScale = 1f;
	}

	public enum KeyCode { P, T, Y }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			touches = new Touch[0];
		}
	}

	public static class Application
	{
		public static string persistentDataPath = Path.GetFullPath("save");

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
		public static int loadedLevel { get { return EngineHost.SceneIndex; } }
	}

	/// <summary>
	/// Kept in a file in persistentDataPath, read on first use and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;
		static string sLoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues == null || sLoadedFrom != FilePath)
				{
					sLoadedFrom = FilePath;
					sValues = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3)
								sValues[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
						}
				}
				return sValues;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}

		internal static SortedDictionary<string, object> Entries()
		{
			return new SortedDictionary<string, object>(Values, StringComparer.Ordinal);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed in this stub, while Unity reports the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>The platform's leaderboard; this stand-in only says that it opened.</summary>
	public static class Social
	{
		public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboard opened"); }
	}
}

namespace UnityEngine.SocialPlatforms { class Namespace { } }
namespace UnityEngine.SocialPlatforms.GameCenter { class Namespace { } }
namespace UnityEngine.Assertions { class Namespace { } }
