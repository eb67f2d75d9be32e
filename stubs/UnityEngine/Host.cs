// Stand-in for the Unity engine (not Unity's code): the host's part. Tests and the example build
// their scene in code and drive it through this class: reset the scene, step frames, press and
// release the mouse, press keys, and read what the GUI drew and what the device was asked to do.
// It is the only member this stand-in adds beyond Unity's own surface.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		// One thing the GUI drew this frame: its rect is on the screen, with y running down.
		public class Drawn
		{
			public string Kind, Text, Style;
			public Texture Texture;
			public float X, Y, Width, Height;
			public Color Color;
			public int Depth;
		}

		public static readonly List<string> Levels = new List<string>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Urls = new List<string>();
		public static readonly List<string> Movies = new List<string>();
		public static readonly List<string> Screenshots = new List<string>();
		public static int Quits;

		public static IReadOnlyList<Drawn> Gui { get { return GUI.drawn; } }
		public static int Frame { get { return Engine.frame; } }

		// An empty scene on an 800 x 480 phone at the first frame, with no saved preferences in memory.
		public static void Reset()
		{
			Engine.Clear();
			Time.Reset();
			Input.Reset();
			GUI.drawn.Clear();
			GUI.ResetState();
			GUI.FocusControl(string.Empty);
			Errors.Clear(); Log.Clear(); Urls.Clear(); Movies.Clear(); Screenshots.Clear();
			Levels.Clear(); Scenes.Clear();
			Quits = 0;
			Screen.w = 800; Screen.h = 480;
			Screen.modes = new Resolution[] { new Resolution { width = 800, height = 480 } };
			Screen.sleepTimeout = 0;
			SystemInfo.device = DeviceType.Handheld;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll();
			Application.level = string.Empty;
			Application.levelIndex = 0;
			UnityEngine.Random.source = new System.Random(1);
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		// Steps until the condition holds, at most maxFrames; says whether it held.
		public static bool StepUntil(Func<bool> condition, int maxFrames = 3600)
		{
			for (int i = 0; i < maxFrames; i++) {
				if (condition()) return true;
				Engine.Frame();
			}
			return condition();
		}

		public static void StepSeconds(float seconds) { Step((int)Math.Ceiling(seconds / Time.step - 1e-3)); }

		// The mouse (a finger) goes down at a screen point (origin bottom left) in the next frame.
		public static void Press(float x, float y)
		{
			Input.nextMouse = new Vector3(x, y, 0);
			Input.nextHeld = true;
		}

		public static void Release() { Input.nextHeld = false; }

		// Press, one frame, release, one frame.
		public static void Tap(float x, float y)
		{
			Press(x, y);
			Step();
			Release();
			Step();
		}

		// The screen point where Camera.main shows a world point.
		public static Vector3 ScreenPoint(Vector3 world)
		{
			Camera cam = Camera.main;
			Vector3 at = cam.transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((world.x - at.x) / (cam.orthographicSize * aspect) * Screen.width / 2 + Screen.width / 2f,
				(world.y - at.y) / cam.orthographicSize * Screen.height / 2 + Screen.height / 2f, 0);
		}

		public static void TapWorld(Vector3 world)
		{
			Vector3 p = ScreenPoint(world);
			Tap(p.x, p.y);
		}

		// A key goes down in the next frame and up in the one after.
		public static void Key(KeyCode key) { Input.keysTapped.Add(key); }

		public static void Hold(KeyCode key, bool down)
		{
			if (down) Input.keysHeld.Add(key); else Input.keysHeld.Remove(key);
		}

		public static Vector3 Acceleration { set { Input.tilt = value; } }
		public static DeviceType Device { set { SystemInfo.device = value; } }
		public static float FixedStep { get { return Time.step; } set { Time.step = value; } }

		public static string PrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.values = PlayerPrefs.Load(); }
		}

		public static void Resolutions(params Resolution[] modes) { Screen.modes = modes; }
		public static Resolution Resolution(int width, int height) { return new Resolution { width = width, height = height }; }

		// Scene building.
		public static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

		public static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name) { asset = parent.asset };
			if (go.asset) Engine.objects.Remove(go);
			go.transform.SetParent(parent.transform);
			go.transform.localPosition = Vector3.zero;
			return go;
		}

		// An object that stands outside the scene, as a prefab asset does, until it is instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name) { asset = true };
			Engine.objects.Remove(go);
			return go;
		}

		public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
		{
			BoxCollider2D box = go.GetComponent<BoxCollider2D>() ?? Add<BoxCollider2D>(go);
			box.size = new Vector2(width, height);
			box.isTrigger = trigger;
			return box;
		}

		public static GUIStyle Style(string name) { return new GUIStyle { name = name }; }

		public static GUISkin Skin(params string[] styles)
		{
			GUISkin skin = new GUISkin { name = "skin" };
			foreach (string s in styles) skin.styles[s] = Style(s);
			return skin;
		}

		public static Texture2D Texture(string name) { return new Texture2D { name = name }; }
		public static Sprite Sprite(string name) { return new Sprite { name = name }; }
		public static AnimationClip Clip(string name, float length, WrapMode mode = WrapMode.Once) { return new AnimationClip { name = name, clipLength = length, wrapMode = mode }; }

		// Readers for what a renderer or the animation system would show.
		public static string State(Animator animator) { return animator.state; }
		public static bool Bool(Animator animator, string name) { return animator.GetBool(name); }
		public static Vector3[] Line(LineRenderer line) { return line.points; }
	}
}
