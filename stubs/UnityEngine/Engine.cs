// Stand-in for the Unity engine (not Unity's code): the scene and its frame loop. It calls the
// scripts' messages in Unity's order, runs coroutines and invokes, sends trigger, visibility and
// mouse messages, destroys objects and loads levels at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the scene one frame at a time. Frame wakes and starts scripts, sends FixedUpdate, ticks
	/// components and sends trigger, visibility and mouse messages, then sends Update. It then
	/// resumes coroutines and invokes, sends LateUpdate and OnGUI, and EndFrame destroys what is
	/// due and builds any pending level. The object list, the queues and the cached method lookups
	/// are shared statics that Clear resets.
	/// </summary>
	static class Engine
	{
		internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal int frame; internal double at; }
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double at; internal float repeat; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static GameObject mouseTarget;
		internal static int frame;
		internal static string pendingLevel;
		static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();

		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) go.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear(); touching.Clear();
			mouseTarget = null; pendingLevel = null; frame = 0;
		}

		static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.asset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy && (!enabledOnly || mb.enabled)) yield return mb;
			}
		}

		internal static void Frame()
		{
			frame++;
			Time.Advance();
			Input.NextFrame();
			foreach (MonoBehaviour mb in Behaviours(false)) Wake(mb);
			foreach (MonoBehaviour mb in Behaviours(true)) {
				if (mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start"); }
			}
			Each("FixedUpdate");
			Physics();
			Each("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r) || frame < r.frame || Time.now < r.at) continue;
				if (!Advance(r)) routines.Remove(r);
			}
			foreach (Invocation i in invokes.ToArray()) {
				if (!invokes.Contains(i) || Time.now < i.at) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (i.owner && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
			}
			Each("LateUpdate");
			GUI.drawn.Clear();
			GUI.inside = true;
			foreach (MonoBehaviour mb in Behaviours(true)) {
				if (!mb.started || Find(mb.GetType(), "OnGUI", 0) == null) continue;
				GUI.ResetState();
				Call(mb, "OnGUI");
			}
			GUI.inside = false;
			EndFrame();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours(true)) if (mb.started) Call(mb, message);
		}

		static void Physics()
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.asset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) c.Tick();
			}
			List<Collider2D> colliders = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Any enabled pair where one collider is a trigger gets trigger messages here,
					// with or without a Rigidbody2D, whereas Unity sends them only when at least
					// one of the two has a Rigidbody2D.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				string m = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(a.gameObject, m, b);
				Send(b.gameObject, m, a);
			}
			foreach ((Collider2D a, Collider2D b) in touching) {
				if (now.Contains((a, b))) continue;
				if (a && a.gameObject.activeInHierarchy) Send(a.gameObject, "OnTriggerExit2D", b);
				if (b && b.gameObject.activeInHierarchy) Send(b.gameObject, "OnTriggerExit2D", a);
			}
			touching = now;
			Camera cam = Camera.main;
			foreach (GameObject go in objects.ToArray()) {
				if (go.asset || !go.activeInHierarchy) continue;
				foreach (Renderer r in go.components.OfType<Renderer>().ToArray()) {
					// A renderer counts as visible only while its transform position is in
					// Camera.main's view; Unity goes by the renderer's bounds and any camera.
					bool seen = cam && cam.Sees(r.transform.position);
					if (seen == r.visible) continue;
					r.visible = seen;
					Send(go, seen ? "OnBecameVisible" : "OnBecameInvisible", null);
				}
			}
			if (Input.GetMouseButtonDown(0)) {
				Collider2D hit = Under(Camera.main ? (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) : Vector2.zero);
				mouseTarget = hit ? hit.gameObject : null;
				if (mouseTarget) Send(mouseTarget, "OnMouseDown", null);
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget) {
				GameObject target = mouseTarget;
				mouseTarget = null;
				if (target.activeInHierarchy) Send(target, "OnMouseUp", null);
			}
		}

		static List<Collider2D> Colliders()
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.asset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is Collider2D col && !col.destroyed && col.enabled) found.Add(col);
			}
			return found;
		}

		// The collider under a world point; where several overlap, the one nearest the camera
		// (lowest z) wins.
		internal static Collider2D Under(Vector2 point)
		{
			Collider2D best = null;
			foreach (Collider2D c in Colliders())
				if (c.Contains(point) && (best == null || c.transform.position.z < best.transform.position.z)) best = c;
			return best;
		}

		static void EndFrame()
		{
			for (int pass = 0; pass < 10; pass++) {
				var due = destroyQueue.Where(d => d.at <= Time.now).ToList();
				if (due.Count == 0) break;
				destroyQueue.RemoveAll(d => d.at <= Time.now);
				foreach (var d in due) DestroyNow(d.obj);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in objects.ToArray())
					if (!go.asset && !go.keep && go.transform.parent == null) DestroyNow(go);
				Application.level = level;
				Application.levelIndex = Host.Levels.IndexOf(level);
				if (Host.Scenes.TryGetValue(level, out Action build)) build();
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.destroyed = true;
				go.transform.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
				if (mouseTarget == (object)go) mouseTarget = null;
			} else if (obj is Transform) {
				Debug.LogWarning("Destroying the transform component is not allowed.");	// as in Unity
			} else if (obj is Component c) {
				if (c is MonoBehaviour mb) {
					if (mb.onEnableCalled) Disable(mb);
					if (mb.awoken) Call(mb, "OnDestroy");
					Stop(mb);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else {
				obj.destroyed = true;
			}
		}

		static void Stop(MonoBehaviour mb)
		{
			routines.RemoveAll(r => r.owner == (object)mb);
			invokes.RemoveAll(i => i.owner == (object)mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Main");
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
		internal static void Disable(MonoBehaviour mb) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray()) {
				if (!(c is MonoBehaviour mb) || go.asset) continue;
				if (nowActive) Wake(mb);
				else {
					if (mb.onEnableCalled) Disable(mb);
					routines.RemoveAll(r => r.owner == (object)mb);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
		}

		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, message, arg);
		}

		static MethodInfo Find(System.Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (System.Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.IsGenericMethod) continue;
					int n = m.GetParameters().Length;
					if (n == args || (n == 0 && found == null)) found = m;
					if (n == args) break;
				}
			}
			return methods[(type, name, args)] = found;
		}

		internal static void Call(MonoBehaviour mb, string message, object arg = null)
		{
			MethodInfo m = Find(mb.GetType(), message, arg == null ? 0 : 1);
			if (m == null) return;
			object result;
			try {
				result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				// An exception thrown by a message goes to Host.Errors rather than to the console
				// log as in Unity.
				Host.Errors.Add(e.InnerException);
				return;
			}
			if (result is IEnumerator routine) Run(mb, routine);
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r)
		{
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Host.Errors.Add(e);
				return false;
			}
			r.frame = frame + 1;
			// Any yielded value other than WaitForSeconds resumes next frame, so yielding the
			// Coroutine of a nested StartCoroutine does not wait for it to finish as Unity does.
			r.at = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			return true;
		}

		// Instantiate: copies the object with its children and components. Like Unity, it copies
		// what the inspector would keep (public fields and the engine components' settings), not
		// a script's private state, and points references inside the copy at the copy.
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.euler;
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, from.GetType(), map);
			Wake(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localScale = source.transform.localScale;
			go.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) {
				GameObject k = CloneTree(child.gameObject, map);
				k.transform.SetParent(go.transform);
				k.transform.localPosition = child.localPosition;
			}
			return go;
		}

		static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Wake(mb);
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void CopyFields(object from, object to, System.Type type, Dictionary<object, object> map)
		{
			for (System.Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// A script's private fields are not copied even when marked SerializeField,
					// which Unity's Instantiate does copy.
					bool kept = f.IsPublic || (t.Assembly == typeof(Engine).Assembly && !f.IsDefined(typeof(NonSerializedAttribute), false));
					if (kept && !f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
			if (value is Object o) {
				if (map.TryGetValue(o, out object mapped)) return mapped;
				// A referenced Material outside the copied tree becomes a new Material with only
				// its colour, where Unity's Instantiate keeps the reference to the same material.
				if (o is Material m) return new Material { color = m.color };
				return o;
			}
			if (value is Array a) {
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (value is IList list) {
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) n.Add(CopyValue(item, map));
				return n;
			}
			if (value is IDictionary) return Activator.CreateInstance(value.GetType(), value);
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false)) {
				object n = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, n, value.GetType(), map);
				return n;
			}
			return value;
		}
	}
}
