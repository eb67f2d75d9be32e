using System.Linq;
using UnityEngine;

// The engine is one shared state: tests run one at a time, each from a reset scene.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds in code the parts of a level that the tests share.
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		PointGo2.hit = default(RaycastHit2D);
		PointGo2.typekon = false;
	}

	// The main camera at (x, y), orthographic size 5: on the 800 x 480 screen it shows x ±8.33, y ±5.
	public static GameObject MainCamera(float x = 0, float y = 0)
	{
		GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.position = new Vector3(x, y, -10);
		Host.Add<Camera>(go);
		return go;
	}

	public static GameObject Player(float x = 0)
	{
		GameObject go = new GameObject("Player") { tag = "Player" };
		go.transform.position = new Vector3(x, 0, 0);
		Host.Add<Animator>(go);
		Host.Box(go, 0.5f, 1.5f);
		Host.Add<PointGo2>(go);
		return go;
	}

	public static GameObject Thing(string name, float x, float y = 0, float width = 1, float height = 1)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		Host.Box(go, width, height);
		return go;
	}

	public static AudioClip Sound(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	// An AudioController holding items of these names, each half a second long.
	public static AudioController Audio(params string[] names)
	{
		AudioController controller = Host.Add<AudioController>(new GameObject("AudioController"));
		foreach (string name in names) controller.items.Add(new AudioItem { name = name, clip = Sound(name, 0.5f) });
		return controller;
	}

	public static Host.Drawn Drawn(string text) { return Host.Gui.FirstOrDefault(d => d.Text == text); }
}
