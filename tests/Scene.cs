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

	// A level as the game joins it: the main camera carries CameraFollow, Inventory, Type,
	// TouchPauseMenu and FadeControl (off until a door fades); "Player" has PointGo2, an Animator
	// ("Look" 0), GetColorRoom and a BoxCollider2D. Returns the player.
	public static GameObject Level(float playerX = 0)
	{
		GameObject player = Player(playerX);
		Host.Add<GetColorRoom>(player);
		GameObject cam = MainCamera(playerX);
		Host.Add<CameraFollow>(cam).target = player.transform;
		Host.Add<Inventory>(cam);
		Host.Add<Type>(cam).Player = player;
		Host.Add<TouchPauseMenu>(cam);
		Host.Add<FadeControl>(cam).enabled = false;
		return player;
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
