// Stand-in for the Unity engine (not Unity's code): time, input, saved preferences, levels and the
// rest of the device, kept as plain values and records that a run can read through Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, Menu }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public class Time
	{
		/// <summary>
		/// Every frame lasts exactly this step, so deltaTime is always step times timeScale. In
		/// Unity it follows the real frame time.
		/// </summary>
		internal static float step = 1 / 60f;
		internal static double now;
		static float delta, realtime, scale = 1;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float realtimeSinceStartup { get { return realtime; } }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void Advance()
		{
			delta = step * scale;
			now += delta;
			realtime += step;
		}

		internal static void Reset() { now = 0; delta = 0; realtime = 0; scale = 1; }
	}

	public class Input
	{
		internal static Vector3 nextMouse, mouse;
		internal static bool nextHeld, held, down, up;
		internal static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysTapped = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static Vector3 tilt;

		public static Vector3 mousePosition { get { return mouse; } }
		public static Vector3 acceleration { get { return tilt; } }
		/// <summary>
		/// Only button 0 exists here; unlike Unity, buttons 1 and 2 are never reported pressed.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void NextFrame()
		{
			down = nextHeld && !held;
			up = !nextHeld && held;
			held = nextHeld;
			mouse = nextMouse;
			HashSet<KeyCode> now = new HashSet<KeyCode>(keysHeld);
			now.UnionWith(keysTapped);
			keysTapped.Clear();
			keysDown = new HashSet<KeyCode>(now);
			keysDown.ExceptWith(keysNow);
			keysNow = now;
		}

		internal static void Reset()
		{
			nextHeld = held = down = up = false;
			nextMouse = mouse = tilt = Vector3.zero;
			keysHeld.Clear(); keysTapped.Clear(); keysNow.Clear(); keysDown.Clear();
		}
	}

	public class Debug
	{
		public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
	}

	public class Application
	{
		internal static string level = string.Empty;
		internal static int levelIndex;

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return level; } }
		public static int loadedLevel { get { return levelIndex; } }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { Engine.pendingLevel = Host.Levels[index]; }
		public static void OpenURL(string url) { Host.Urls.Add(url); }
		/// <summary>
		/// Only counts the call; unlike Unity on a device, the run goes on.
		/// </summary>
		public static void Quit() { Host.Quits++; }

		// Writes a blank (black) PNG of the screen's size times superSize.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int w = Screen.width * Math.Max(1, superSize), h = Screen.height * Math.Max(1, superSize);
			using (FileStream file = File.Create(filename)) {
				file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				MemoryStream header = new MemoryStream();
				header.Write(BigEndian(w)); header.Write(BigEndian(h));
				header.Write(new byte[] { 8, 2, 0, 0, 0 });
				Chunk(file, "IHDR", header.ToArray());
				MemoryStream pixels = new MemoryStream();
				using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) {
					byte[] row = new byte[1 + w * 3];
					for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
				}
				Chunk(file, "IDAT", pixels.ToArray());
				Chunk(file, "IEND", new byte[0]);
			}
			Host.Screenshots.Add(filename);
		}

		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			uint crc = 0xffffffff;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(BigEndian(data.Length));
			s.Write(body);
			s.Write(BigEndian((int)~crc));
		}
	}

	public class Screen
	{
		internal static int w = 800, h = 480;
		internal static Resolution[] modes = new Resolution[0];

		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static Resolution[] resolutions { get { return modes; } }
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; }
	}

	public class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class SystemInfo
	{
		internal static DeviceType device = DeviceType.Handheld;

		public static DeviceType deviceType { get { return device; } }
		/// <summary>
		/// A fixed value, not the device's memory as Unity reports it.
		/// </summary>
		public static int graphicsMemorySize { get { return 512; } }
	}

	public class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Host.Movies.Add(path); }
	}

	public class PlayerPrefs
	{
		/// <summary>
		/// Unlike Unity, which keeps preferences in the platform's own store and also writes them
		/// when the application quits, this keeps them in one text file in the temp folder. The
		/// file is read when the class is first used and written only by Save.
		/// </summary>
		internal static string file = Path.Combine(Path.GetTempPath(), "standin-playerprefs.txt");
		internal static Dictionary<string, string> values = Load();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : string.Empty; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		// One line a key: the key and its value, each with its backslashes, tabs and line breaks escaped.
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
			File.WriteAllLines(file, lines);
		}

		internal static Dictionary<string, string> Load()
		{
			Dictionary<string, string> read = new Dictionary<string, string>();
			if (!File.Exists(file)) return read;
			foreach (string line in File.ReadAllLines(file)) {
				int tab = line.IndexOf('\t');
				if (tab >= 0) read[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
			return read;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}
}
