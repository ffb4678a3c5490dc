// Stand-in for Unity's engine: static services (Debug, PlayerPrefs, Random, Screen, SystemInfo, Input, Time, Application), yield instructions, enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(Text(message));
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
		public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
		/// <summary>
		/// Prints one line with the type, the message and the first non-blank stack line, where
		/// Unity logs the exception with its whole stack trace.
		/// </summary>
		public static void LogException(Exception e)
		{
			string at = null;
			if (e.StackTrace != null)
				foreach (var line in e.StackTrace.Split('\n')) { at = line.Trim(); if (at.Length > 0) break; }
			Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(at) ? "" : " (" + at + ")"));
		}
		static string Text(object m) => m == null ? "null" : m is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : m.ToString();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
		static string path;

		internal static string Path
		{
			get => path;
			set
			{
				path = value;
				if (value == null) return;
				values.Clear();
				if (!File.Exists(value)) return;
				foreach (var line in File.ReadAllLines(value, Encoding.UTF8))
				{
					var parts = line.Split('\t');
					if (parts.Length != 3 || parts[0].Length != 1) continue;
					values[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
				}
			}
		}
		internal static void ResetMemory() { path = null; values.Clear(); }

		/// <summary>
		/// With a path set, every Set rewrites the whole file at once; Unity's PlayerPrefs keep
		/// changes in memory until Save or a normal quit.
		/// </summary>
		static void Put(string key, char type, string v) { values[key] = new KeyValuePair<char, string>(type, v); Save(); }
		static string Get(string key, char type) => values.TryGetValue(key, out var kv) && kv.Key == type ? kv.Value : null;

		public static void SetString(string key, string value) => Put(key, 's', value ?? "");
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
		public static void SetInt(string key, int value) => Put(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) { var s = Get(key, 'i'); return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture); }
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save()
		{
			if (path == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values) sb.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
			var dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(path + ".tmp", sb.ToString(), new UTF8Encoding(false));
			File.Move(path + ".tmp", path, true);
		}
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	public static class Random
	{
		/// <summary>
		/// Starts from seed 0, so the draws repeat from run to run unless rng is replaced; Unity
		/// seeds its generator afresh at each start.
		/// </summary>
		internal static System.Random rng = new System.Random(0);
		public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Screen
	{
		public static int width => Host.ScreenWidth;
		public static int height => Host.ScreenHeight;
	}

	public static class SystemInfo
	{
		public static string deviceName => Host.DeviceName;
		public static string deviceUniqueIdentifier => Host.DeviceUniqueIdentifier;
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static readonly bool[] down = new bool[3], up = new bool[3];
		internal static readonly bool[] pendingDown = new bool[3], pendingUp = new bool[3];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && down[button];
		public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && up[button];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		internal static void Deliver()
		{
			for (int i = 0; i < 3; i++)
			{
				down[i] = pendingDown[i]; up[i] = pendingUp[i];
				pendingDown[i] = pendingUp[i] = false;
			}
			keys.Clear(); keys.UnionWith(pendingKeys); pendingKeys.Clear();
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			keys.Clear();
		}
		internal static void Clear()
		{
			EndFrame();
			for (int i = 0; i < 3; i++) pendingDown[i] = pendingUp[i] = false;
			pendingKeys.Clear();
			mouse = Vector3.zero;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
	}

	public static class Application
	{
		public static string loadedLevelName => Host.levelName;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static bool isLoadingLevel => Host.loads.Count > 0;
		public static int targetFrameRate { get; set; } = -1;
		public static SystemLanguage systemLanguage => Host.SystemLanguage;
		public static NetworkReachability internetReachability => Host.InternetReachability;
		/// <summary>
		/// Only prints the address and records it in Host.OpenedUrls, where Unity hands it to the
		/// system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			Host.OpenedUrls.Add(url);
		}
		public static void Quit() => Host.Quit();
		public static AsyncOperation LoadLevelAsync(string levelName) => Host.QueueLoad(levelName);
		// A licence check: the stand-in has no Pro licence, always.
		public static bool HasProLicense() => false;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Host.Routine routine;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	// The languages the game has a table for, and French (no table: it falls back to English).
	public enum SystemLanguage { English, Dutch, Turkish, German, Spanish, Italian, Portuguese, French }

	public enum KeyCode { S }
}
