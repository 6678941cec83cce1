// Stand-in for the game engine's value types and services: maths, time, log, settings, device, screen and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { Quaternion q = new Quaternion(); q.w = 1; return q; } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color gray { get { return grey; } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && (Color)o == this; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static System.Random _random = new System.Random();
		public static float value { get { return (float)_random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Each frame is exactly 1/30 s here, with no time scale; Unity measures the real frame
		/// time and scales it by Time.timeScale.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("WARNING: " + message); }
		public static void LogError(object message) { Write("ERROR: " + message); }

		internal static void Write(string line)
		{
			lock (Engine.Log) Engine.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is always 800 by 600 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string iso = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				SystemLanguage language;
				if (iso != "iv" && Enum.TryParse(new CultureInfo(iso).EnglishName, out language)) return language;
				return SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// This only logs; Unity opens the address in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		/// <summary>
		/// This only logs, and the scene does not change; Unity loads the level.
		/// </summary>
		public static void LoadLevel(string name) { Debug.Log("Application.LoadLevel " + name); }

		public static void LoadLevel(int index) { Debug.Log("Application.LoadLevel " + index); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(machine))).ToLowerInvariant();
			}
		}
	}

	// Kept in the JSON file that GAME_PLAYERPREFS names (playerprefs.json in the current folder by default).
	public static class PlayerPrefs
	{
		static string _path;
		static Dictionary<string, string> _values;

		static Dictionary<string, string> Values()
		{
			string path = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS");
			if (string.IsNullOrEmpty(path)) path = "playerprefs.json";
			if (path != _path)
			{
				_path = path;
				_values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
			}
			return _values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			// Each change is written to the file at once; Unity keeps changes in memory until Save
			// is called or the application quits.
			Save();
		}

		public static void Save() { File.WriteAllText(_path, JsonSerializer.Serialize(Values())); }

		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values().Remove(key)) Save();
		}

		public static void SetString(string key, string value) { Set(key, value); }

		public static string GetString(string key) { return GetString(key, string.Empty); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
	}

	// Reads the game's Resources folder beside the program.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only a TextAsset from a .txt file loads, and any other type gives null; Unity also
			// loads other asset types and text from files such as .json or .bytes.
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
			TextAsset asset = new TextAsset(File.ReadAllText(file));
			asset.name = Path.GetFileName(path);
			return asset as T;
		}
	}
}
