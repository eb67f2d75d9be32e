/*
 * Tests scripts that set sprite colour, flicker lights, spawn particles and follow a held finger.
 * Paint makes a coloured SpriteRenderer on a child of a parent or on a root object at x. The tests
 * build objects with it whose colours the scripts then rewrite. After stepping, they compare
 * colours, sorting layers, counts of tagged prefab copies, or line points.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightTests : Scene
{
	// A sprite of this colour on a new child of parent, or on a new root object at x when parent is null.
	static SpriteRenderer Paint(GameObject parent, string name, Color c, float x = 0)
	{
		// Unity's conversion of a GameObject to bool treats null as false, so a null parent makes
		// a root object placed at x.
		GameObject go = parent ? Host.Child(parent, name) : new GameObject(name);
		if (!parent) go.transform.position = new Vector3(x, 0, 0);
		SpriteRenderer sr = Host.Add<SpriteRenderer>(go);
		sr.color = c;
		return sr;
	}

	[Fact]
	public void LampAndTvFlickerAndSparkOnlyOnTheirBrightSteps()
	{
		MainCamera();
		Audio("spark", "buzz");
		GameObject lamp = new GameObject("Lamp"), tv = new GameObject("Tv");
		SpriteRenderer[] glows = { Paint(lamp, "Glow", Color.white), Paint(tv, "Screen", Color.white) };
		Host.Add<LightShake>(lamp).me = lamp.transform;
		TvLightShake shake = Host.Add<TvLightShake>(tv);
		shake.AudioName = "buzz";
		shake.me = tv.transform;
		// last keeps each glow's previous alpha, so only frames where a flicker changed it are
		// checked.
		float[] last = glows.Select(g => g.color.a).ToArray();
		int bright = 0, dim = 0;
		for (int f = 0; f < 600; f++) {
			Host.Step();
			for (int i = 0; i < 2; i++) {
				float alpha = glows[i].color.a;
				if (alpha == last[i]) continue;
				last[i] = alpha;
				Assert.InRange(alpha, -0.3f, 0.6f);
				// A sound counts as fresh when it is playing with time 0, meaning it started this
				// frame under the glow's parent.
				AudioSource[] fresh = glows[i].transform.parent.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying && s.time == 0).ToArray();
				// A change to 0.3 or less counts as dim and must start no sound. A brighter step
				// starts exactly one sound at volume alpha + 0.4, so 0.5 gives 0.9.
				if (alpha <= 0.3f) { dim++; Assert.Empty(fresh); continue; }
				bright++;
				Assert.Equal(i == 0 ? "spark" : "buzz", Assert.Single(fresh).clip.name);
				Assert.Equal(alpha + 0.4f, fresh[0].volume, 4);
			}
		}
		// Over 600 frames, each kind of step must occur more than 20 times.
		Assert.True(bright > 20 && dim > 20);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SpritesTakeTheTintOfTheNearestVisibleFloorOrTheirParent()
	{
		MainCamera();
		Paint(null, "Floor1", new Color(0.5f, 0.2f, 0.1f, 1)).gameObject.tag = "floor";
		Paint(null, "Floor2", new Color(0.1f, 0.3f, 0.9f, 1), 7).gameObject.tag = "floor";
		GameObject player = Player(6);
		// At x 6 the player is nearer Floor2 at x 7 than Floor1 at x 0. The body takes Floor2's
		// colour but keeps its alpha of 0.5, and the eye stays white. After the move to x 2,
		// room() switches to Floor1.
		SpriteRenderer body = Paint(player, "Body", new Color(1, 1, 1, 0.5f)), eye = Paint(player, "Eye", Color.white);
		GetColorRoom room = Host.Add<GetColorRoom>(player);
		Host.Step();
		Assert.Equal(new Color(0.1f, 0.3f, 0.9f, 0.5f), body.color);
		Assert.Equal(Color.white, eye.color);
		player.transform.position = new Vector3(2, 0, 0);
		room.room();
		Assert.Equal(new Color(0.5f, 0.2f, 0.1f, 0.5f), body.color);

		// GetColorPlayer takes the first floor only once it is on screen.
		SpriteRenderer ghost = Paint(null, "Ghost", Color.white);
		Host.Add<GetColorPlayer>(ghost.gameObject);
		Host.Step();
		Assert.Equal(new Color(0.5f, 0.2f, 0.1f, 1), ghost.color);
		// With the camera moved to x 30, a new GetColorPlayer stays white.
		Camera.main.transform.position = new Vector3(30, 0, -10);
		Host.Step();
		SpriteRenderer other = Paint(null, "Other", Color.white);
		Host.Add<GetColorPlayer>(other.gameObject);
		Host.Step();
		Assert.Equal(Color.white, other.color);

		// The cinema player copies its own RGB to its children but the eye; black and set colours.
		SpriteRenderer pl = Paint(null, "Pl", new Color(0.2f, 0.4f, 0.6f, 1)), plBody = Paint(pl.gameObject, "Body", new Color(1, 1, 1, 0.3f)), plEye = Paint(pl.gameObject, "Eye", Color.white);
		Host.Add<PlCinemaColor>(pl.gameObject);
		SpriteRenderer dark = Paint(null, "Dark", new Color(1, 1, 1, 0.7f)), tinted = Paint(null, "Tinted", Color.white);
		Host.Add<MakeBlack>(dark.gameObject);
		MakeColor make = Host.Add<MakeColor>(tinted.gameObject);
		// Channels are given out of 255: Red 255 → 1 and Blue 51 → 0.2. Green stays 0 until it is
		// set, and the change shows after the next step.
		make.Red = 255; make.Blue = 51;
		Host.Step();
		Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.3f), plBody.color);
		Assert.Equal(Color.white, plEye.color);
		// MakeBlack is expected to give 0.1, 0, 0.01 while keeping the sprite's alpha of 0.7.
		Assert.Equal(new Color(0.1f, 0, 0.01f, 0.7f), dark.color);
		Assert.Equal(new Color(1, 0, 0.2f, 1), tinted.color);
		make.Green = 255;
		Host.Step();
		Assert.Equal(1, tinted.color.g);

		// With no floor at all a newcomer turns black and keeps its alpha.
		foreach (GameObject floor in GameObject.FindGameObjectsWithTag("floor")) Object.Destroy(floor);
		// The step lets the destroyed floors disappear before the newcomer looks for one.
		Host.Step();
		SpriteRenderer lost = Paint(null, "Lost", new Color(1, 1, 1, 0.5f));
		Host.Add<GetColorRoom>(lost.gameObject);
		Host.Step();
		Assert.Equal(new Color(0, 0, 0, 0.5f), lost.color);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GetColorCopiesTheControllerAndItsLayerButSortingTwentyKeepsItsOwn()
	{
		SpriteRenderer controller = Paint(null, "ColorController", new Color(0.3f, 0.3f, 0.3f, 1));
		controller.sortingLayerName = "Middle";
		GameObject room = new GameObject("Room"), hall = new GameObject("Hall");
		SpriteRenderer wall = Paint(room, "Wall", Color.white), lamp = Paint(room, "Lamp", Color.white), rug = Paint(room, "Rug", Color.white), sign = Paint(room, "Sign", Color.white), door = Paint(hall, "Door", Color.white);
		// Expected results: the room's sprites take the controller's colour, and all but the lamp
		// at order 20 and the rug at order -20 take its Middle layer. Sign, named in Except, keeps
		// white but still takes the layer, and the hall's door gets Background from Layer despite
		// order 20.
		lamp.sortingOrder = 20; lamp.sortingLayerName = "ForGround";
		rug.sortingOrder = -20; rug.sortingLayerName = "Background";
		door.sortingOrder = 20;
		GetColor get = Host.Add<GetColor>(room);
		get.Except = "Sign";
		Host.Add<GetColor>(hall).Layer = Layers.Background;

		SpriteRenderer source = Paint(null, "Source", new Color(0.6f, 0.5f, 0.4f, 1));
		source.sortingLayerName = "Middle"; source.sortingOrder = 5;
		GameObject a = new GameObject("A"), b = new GameObject("B");
		SpriteRenderer a1 = Paint(a, "Hand", Color.white), a2 = Paint(a, "Eye", Color.white), b1 = Paint(b, "Hand", Color.white);
		GetColorFrom from = Host.Add<GetColorFrom>(a);
		// GetLayerOrder copies the source's layer and order as well as its colour, and Except2
		// skips Eye. Without it, b's hand gets the colour only and stays on Default 0.
		from.ObjectToGetColor = source.gameObject; from.GetLayerOrder = true; from.Except2 = "Eye";
		Host.Add<GetColorFrom>(b).ObjectToGetColor = source.gameObject;
		Host.Step();

		Assert.Equal(new[] { "Middle", "ForGround", "Background", "Middle", "Background" }, new[] { wall, lamp, rug, sign, door }.Select(r => r.sortingLayerName));
		Assert.Equal(new[] { controller.color, controller.color, controller.color, Color.white }, new[] { wall, lamp, rug, sign }.Select(r => r.color));
		Assert.Equal((source.color, "Middle", 5), (a1.color, a1.sortingLayerName, a1.sortingOrder));
		Assert.Equal((Color.white, "Default", 0), (a2.color, a2.sortingLayerName, a2.sortingOrder));
		Assert.Equal((source.color, "Default", 0), (b1.color, b1.sortingLayerName, b1.sortingOrder));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ParticlesRiseFadeAndRespawnAndDropsSplashOnThePuddle()
	{
		MainCamera();
		SpriteRenderer smoke = Paint(null, "Smoke", Color.white, 1);
		Host.Add<ParticleItself>(smoke.gameObject).speed = 10;
		Host.Step();
		// The smoke reaches alpha 0.1 within 330 steps while rising and shrinking. It fades to 0
		// within 630 steps and reappears near x 1 with a y scale between 0.8 and 1.2.
		Assert.True(Host.StepUntil(() => smoke.color.a >= 0.1f, 330));
		Assert.True(smoke.transform.position.y > 0.2f && smoke.transform.localScale.x < 0.96f);
		Assert.True(Host.StepUntil(() => smoke.color.a <= 0, 630));
		Assert.True(Host.StepUntil(() => smoke.color.a > 0, 30));
		Assert.InRange(smoke.transform.position.x, 0.8f, 1.2f);
		Assert.InRange(smoke.transform.localScale.y, 0.8f, 1.2f);

		GameObject ember = Host.Prefab("Ember");
		ember.tag = "ember";
		Particle2D fire = Host.Add<Particle2D>(new GameObject("Fire"));
		fire.transform.position = new Vector3(3, 1, 0);
		fire.ParticlePrefab = ember.transform; fire.AmountOfFire = 3; fire.Randomness = 1;
		// The total of three embers shows that Cold, which has no ParticlePrefab, adds none.
		Host.Add<Particle2D>(new GameObject("Cold")).AmountOfFire = 3;

		GameObject drop = Host.Prefab("Drop"), splash = Host.Prefab("Splash");
		drop.tag = "drop"; splash.tag = "splash";
		Host.Box(drop, 0.2f, 0.2f, true);
		Host.Add<DropMaker>(Thing("Tap", -3, -1)).DropPrefab = drop.transform;
		Host.Add<DropSplash>(Thing("Puddle", -3, -1, 4)).SplashPrefab = splash.transform;
		GameObject shoe = Thing("Shoe", -3, -1);
		Host.Box(shoe, 1, 1, true);
		// In 6.5 s the tap produces 3 to 7 splashes, each placed at the puddle's x and y with z 0.
		// At most one drop is alive at the end, and the shoe in the drops' path survives.
		Host.StepSeconds(6.5f);

		GameObject[] embers = GameObject.FindGameObjectsWithTag("ember");
		Assert.Equal(3, embers.Length);
		// Each ember satisfies y - 1 = x - 3, so all lie on the diagonal through the fire at (3,
		// 1).
		Assert.All(embers, e => Assert.Equal(e.transform.position.x - 3, e.transform.position.y - 1, 4));
		Assert.InRange(GameObject.FindGameObjectsWithTag("splash").Length, 3, 7);
		Assert.All(GameObject.FindGameObjectsWithTag("splash"), s => Assert.Equal(new Vector3(-3, -1, 0), s.transform.position));
		Assert.True(GameObject.FindGameObjectsWithTag("drop").Length <= 1);
		Assert.True(shoe);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AHeldFingerDrawsALineAndDragsAndReleaseClearsIt()
	{
		GameObject cam = MainCamera();
		LineRenderer line = Host.Add<LineDraw>(cam).GetComponent<LineRenderer>();
		GameObject card = new GameObject("Card");
		Host.Add<MouseDrag>(card).Cam = cam.GetComponent<Camera>();
		// A press at the screen centre maps to the origin: after 0.35 s the line has three points
		// there and the card has not moved.
		Host.Press(400, 240);
		Host.StepSeconds(0.35f);
		Assert.Equal(3, Host.Line(line).Length);
		Assert.All(Host.Line(line), p => Assert.Equal(Vector3.zero, p));
		Assert.Equal(Vector3.zero, card.transform.position);
		// Moving the press 200 pixels right puts both the newest line point and the card at x
		// 25/6, and the drag timer is past 0.5 s.
		Host.Press(600, 240);
		Host.StepSeconds(0.2f);
		Assert.Equal(5, Host.Line(line).Length);
		Assert.Equal(25 / 6f, Host.Line(line)[4].x, 4);
		Assert.Equal(25 / 6f, card.transform.position.x, 4);
		Assert.True(card.GetComponent<MouseDrag>().Timer > 0.5f);
		// Two steps after release, the line is empty and the timer is 0, while the card stays
		// where it was dropped.
		Host.Release();
		Host.Step(2);
		Assert.Empty(Host.Line(line));
		Assert.Equal(0, card.GetComponent<MouseDrag>().Timer);
		Host.StepSeconds(0.5f);
		Assert.Empty(Host.Line(line));
		Assert.Equal(25 / 6f, card.transform.position.x, 4);

		// Editor-only sprites hide and in-game-only sprites show once the game runs.
		SpriteRenderer marker = Paint(null, "Marker", Color.white), sky = Paint(null, "Sky", Color.white);
		sky.enabled = false;
		Host.Add<EditorOnly>(marker.gameObject);
		Host.Add<InGameOnly>(sky.gameObject);
		// EditorOnly hides its sprite and InGameOnly shows its sprite as soon as each is added.
		Assert.False(marker.enabled);
		Assert.True(sky.enabled);
		Assert.Empty(Host.Errors);
	}
}
