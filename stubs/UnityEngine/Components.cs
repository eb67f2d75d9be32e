// Stand-in for the Unity engine (not Unity's code): the engine's components. They render nothing
// and play no sound; they keep what a screen or a speaker would show, and advance animation,
// sound and bodies each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		Color background = Color.black;
		float size = 5;

		public Color backgroundColor { get { return background; } set { background = value; } }
		public float orthographicSize { get { return size; } set { size = value; } }

		public static Camera main
		{
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Always maps as if through an unrotated orthographic camera whose view reaches
		/// orthographicSize above and below its position. A Unity camera also handles perspective
		/// projection and rotation.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(at.x + (p.x * 2 - 1) * size * aspect, at.y + (p.y * 2 - 1) * size, at.z + p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }

		internal bool Sees(Vector3 p)
		{
			Vector3 at = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return Math.Abs(p.x - at.x) <= size * aspect && Math.Abs(p.y - at.y) <= size;
		}
	}

	public class Material : Object
	{
		Color tint = Color.white;
		public Color color { get { return tint; } set { tint = value; } }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class Renderer : Component
	{
		bool on = true;
		Material mat;
		string layer = "Default";
		int order;
		[NonSerialized] internal bool visible;

		public bool enabled { get { return on; } set { on = value; } }
		public bool isVisible { get { return visible; } }
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		public string sortingLayerName { get { return layer; } set { layer = value; } }
		public int sortingOrder { get { return order; } set { order = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		Color tint = Color.white;
		Sprite image;

		public Color color { get { return tint; } set { tint = value; } }
		public Sprite sprite { get { return image; } set { image = value; } }
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] points = new Vector3[0];
		internal float startWidth, endWidth;

		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class ParticleEmitter : Component
	{
		bool emitting = true;
		public bool emit { get { return emitting; } set { emitting = value; } }
	}

	public class TextMesh : Component
	{
		string shown = string.Empty;
		public string text { get { return shown; } set { shown = value; } }
	}

	public class Collider2D : Behaviour
	{
		internal bool isTrigger;
		internal Vector2 size = new Vector2(1, 1);

		/// <summary>
		/// The box stays aligned with the world axes and centred on the transform. Unlike Unity,
		/// rotation and any collider offset are ignored, and every collider, whatever its kind, is
		/// a box of size times scale.
		/// </summary>
		internal void Bounds(out float minX, out float minY, out float maxX, out float maxY)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = size.x * Math.Abs(s.x) / 2, h = size.y * Math.Abs(s.y) / 2;
			minX = p.x - w; maxX = p.x + w; minY = p.y - h; maxY = p.y + h;
		}

		internal bool Contains(Vector2 point)
		{
			Bounds(out float x0, out float y0, out float x1, out float y1);
			return point.x >= x0 && point.x <= x1 && point.y >= y0 && point.y <= y1;
		}

		internal bool Overlaps(Collider2D other)
		{
			Bounds(out float ax0, out float ay0, out float ax1, out float ay1);
			other.Bounds(out float bx0, out float by0, out float bx1, out float by1);
			return ax0 <= bx1 && bx0 <= ax1 && ay0 <= by1 && by0 <= ay1;
		}
	}

	public class BoxCollider2D : Collider2D { }
	public class Rigidbody2D : Component { }

	public class Rigidbody : Component
	{
		[NonSerialized] Vector3 velocity;

		// A body of mass 1: each force changes the velocity for one fixed step.
		public void AddRelativeForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * Time.step; }

		/// <summary>
		/// The body moves by its velocity alone. Unlike Unity, there is no gravity or drag, and
		/// AddRelativeForce takes the force in world axes rather than the body's rotated ones.
		/// </summary>
		internal override void Tick() { transform.position = transform.position + velocity * Time.deltaTime; }
	}

	public struct RaycastHit2D
	{
		Collider2D hitCollider;

		internal RaycastHit2D(Collider2D c) { hitCollider = c; }

		public Collider2D collider { get { return hitCollider; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.hitCollider != null; }
	}

	public class Physics2D
	{
		// A ray of no length from a point: the collider under that point, as OnMouseDown finds it.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(Engine.Under(origin)); }
	}

	public struct AnimatorStateInfo
	{
		float time;
		internal AnimatorStateInfo(float t) { time = t; }
		public float normalizedTime { get { return time; } }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		float rate = 1;
		[NonSerialized] internal string state = string.Empty;
		[NonSerialized] internal float time;

		public float speed { get { return rate; } set { rate = value; } }

		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		internal bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

		/// <summary>
		/// Unlike Unity, where normalizedTime counts the state's length as 1, this gives the start
		/// value passed to Play plus the seconds since, times speed. layerIndex is ignored.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(time); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0); }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; time = normalizedTime; }
		/// <summary>
		/// No blend: the state switches at once and transitionDuration is ignored, while Unity
		/// fades between the states.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }

		internal override void Tick() { if (enabled) time += Time.deltaTime * rate; }
	}

	public enum WrapMode { Once = 1, Loop = 2 }
	public enum PlayMode { StopSameLayer = 0 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Motion
	{
		internal float clipLength = 1;
		WrapMode wrap = WrapMode.Once;

		public float length { get { return clipLength; } }
		public WrapMode wrapMode { get { return wrap; } set { wrap = value; } }
	}

	public class AnimationState : TrackedReference
	{
		internal AnimationClip clip;
		internal bool playing;
		float rate = 1, at;

		public float speed { get { return rate; } set { rate = value; } }
		public float time { get { return at; } set { at = value; } }
		public float normalizedTime { get { return at / clip.length; } set { at = value * clip.length; } }
	}

	public class Animation : Behaviour
	{
		AnimationClip defaultClip;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] List<string> queued;

		public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips[newName] = clip;
		}

		public AnimationState this[string name]
		{
			get {
				if (states == null) states = new Dictionary<string, AnimationState>();
				if (!states.TryGetValue(name, out AnimationState s)) {
					// An unknown name gets a new clip of one second, so Play returns true for any
					// name. Unity's indexer gives null there, and its Play returns false when no
					// such clip exists.
					if (!clips.TryGetValue(name, out AnimationClip c)) c = new AnimationClip { name = name };
					states[name] = s = new AnimationState { clip = c };
				}
				return s;
			}
		}

		public bool isPlaying { get { return states != null && states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { return states != null && states.TryGetValue(name, out AnimationState s) && s.playing; }

		public bool Play() { return defaultClip != null && Play(defaultClip.name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		public bool Play(string animation, PlayMode mode)
		{
			// Like Unity, a state plays on from its own time: a finished clip has rewound to its
			// start, and a clip set to its end with a negative speed plays backwards.
			AnimationState s = this[animation];
			foreach (AnimationState other in states.Values) if (other != s) other.playing = false;
			s.playing = true;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
			else (queued ?? (queued = new List<string>())).Add(animation);
			return this[animation];
		}

		internal override void Tick()
		{
			if (states == null) return;
			foreach (AnimationState s in states.Values.ToArray()) {
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.clip.wrapMode == WrapMode.Loop) s.time = s.clip.length > 0 ? ((s.time % s.clip.length) + s.clip.length) % s.clip.length : 0;
				else if (s.time >= s.clip.length || s.time < 0) {
					s.playing = false;
					s.time = 0;
				}
			}
			if (!isPlaying && queued != null && queued.Count > 0) {
				Play(queued[0]);
				queued.RemoveAt(0);
			}
		}
	}

	public class AudioClip : Object
	{
		float seconds;

		public float length { get { return seconds; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, seconds = (float)lengthSamples / frequency };
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		AudioClip sound;
		float level = 1, tone = 1, balance;
		bool looping;
		[NonSerialized] bool playing;
		[NonSerialized] float at;

		public AudioClip clip { get { return sound; } set { sound = value; } }
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		public float pitch { get { return tone; } set { tone = value; } }
		public float pan { get { return balance; } set { balance = value; } }
		public bool loop { get { return looping; } set { looping = value; } }
		public bool isPlaying { get { return playing; } }
		public float time { get { return at; } set { at = value; } }

		public void Play()
		{
			playing = sound != null;
			at = 0;
		}

		public void Stop() { playing = false; }

		// Sound runs on the device's clock, not on game time.
		internal override void Tick()
		{
			if (!playing) return;
			at += Time.step * Math.Abs(tone);
			if (at < sound.length) return;
			if (looping && sound.length > 0) at %= sound.length;
			else { playing = false; at = 0; }
		}
	}
}
