/*
 * Holds the shared helpers of the partial class and tests the end-scene cameras. Black is the
 * texture given to every fadeOutTexture these tests set, so Fade can pick the overlay out of this
 * frame's GUI draws, and Cut builds a scene's own camera, off until the test activates it. Each
 * test wires a scene, activates or triggers it, then steps time and reads camera enablement,
 * Inventory and TouchPauseMenu, fades, poses and the objects switched on and off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class CutsceneTests : Scene
{
	/// <summary>
	/// Fade and the GUI checks compare textures by reference, so every overlay must be given this
	/// same instance.
	/// </summary>
	static readonly Texture2D Black = Host.Texture("black");
	// The alpha of the black overlay drawn this frame, -1 if none.
	static float Fade() { Host.Drawn d = Host.Gui.LastOrDefault(g => g.Texture == Black); return d == null ? -1 : d.Color.a; }

	/// <summary>
	/// The object is created inactive, so its components stay idle until the test has wired them
	/// and calls SetActive(true).
	/// </summary>
	static GameObject Off(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }

	/// <summary>
	/// CinematicCTRL starts once a tap walks the player past it and fades to the cinematic. It
	/// waits for two dialogue steps, then places the player and the other character at their
	/// markers and returns control.
	/// </summary>
	[Fact]
	public void ACinematicStartsAsThePlayerPassesWaitsForItsDialogueThenPutsBothAtTheirMarkersAndGivesControlBack()
	{
		GameObject player = Level(0), lily = Thing("Lily", 9), door = Off("Door"), cinema = Thing("Cinematic", 3), shots = Off("Shots");
		Camera main = Camera.main;
		PointGo2 walker = player.GetComponent<PointGo2>();
		Host.Add<Animator>(cinema);
		Dialogue talk = Host.Add<Dialogue>(cinema);
		talk.ChangeByAnim = true;
		talk.TextStyle = Host.Style("t");
		talk.Texts.Add(new TextsClass { Text = "hello" });
		CinematicCTRL c = Host.Add<CinematicCTRL>(cinema);
		c.ComeFromLeft = true; c.Player = player; c.MainCamera = main.gameObject; c.OtherCharacter = lily; c.CinemaObjects = shots;
		c.PlayerCinema = Thing("P", 5, -1); c.OtherCinema = Thing("O", 6, -1); c.ObjToActive = door; c.AnimPosNumber = 2;
		c.fadeOutTexture = Black;

		Host.StepSeconds(1);
		Assert.True(main.enabled);
		Assert.Equal(-1, Fade());
		// The tap lies beyond the cinema object built at x 3; the shots come on once the player
		// has crossed it.
		Host.TapWorld(new Vector3(4, 3, 0));
		Assert.True(Host.StepUntil(() => shots.active, 300));
		Host.Step();
		// Right as the shots show, the overlay is near opaque, and it reaches 0 within a second.
		// The player is moved below y -90.
		Assert.True(player.transform.position.x > 3 && Fade() > 0.9f && walker.DisableWalking);
		Assert.Equal(2, cinema.GetComponent<Animator>().GetInteger("Position"));
		Assert.False(main.enabled || main.GetComponent<Inventory>().Showing || main.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(player.transform.position.y < -90);
		Host.StepSeconds(1);
		Assert.Equal(0, Fade());

		talk.GoNextByAnim();
		Host.StepSeconds(3);
		Assert.Equal(0, Fade());
		Assert.False(main.enabled);
		// The first GoNextByAnim leaves the scene running for three seconds; only the second hands
		// back, with the overlay at full alpha.
		talk.GoNextByAnim();
		Assert.True(Host.StepUntil(() => main.enabled, 120));
		Assert.Equal(1, Fade());
		Assert.Equal(new Vector3(5, -1, 0), player.transform.position);
		Assert.Equal(new Vector3(6, -1, 0), lily.transform.position);
		Assert.False(shots.active || walker.DisableWalking);
		Assert.True(door.active && main.GetComponent<Inventory>().Showing && main.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(cinema.active);
		Assert.True(Host.StepUntil(() => !cinema.active, 180));

		CinematicCTRL l = Host.Add<CinematicCTRL>(Thing("Next", 50));
		Host.Add<Animator>(l.gameObject); Host.Add<Dialogue>(l.gameObject).ChangeByAnim = true;
		// LetsStart begins this second scene on the next step, without any tap.
		l.LetsStart = l.ComeFromLeft = true; l.Player = player; l.MainCamera = main.gameObject; l.OtherCharacter = lily; l.CinemaObjects = shots;
		Host.Step();
		Assert.True(shots.active);

		Assert.Empty(Host.Errors);
	}

	// A cutscene's own camera, off until its scene starts; tagged as the level's camera is, so taps
	// find it while the level's camera is off.
	static T Cut<T>(string name) where T : Component
	{
		GameObject go = Off(name);
		go.tag = "MainCamera";
		Host.Add<Camera>(go);
		// When T is Camera, the camera just added is returned; otherwise T is added beside it.
		return go.GetComponent<T>() ?? Host.Add<T>(go);
	}

	/// <summary>
	/// Three CameraEndScene objects, each with WaitTime 3 and FadeIn. The first ends on time and
	/// swaps objects, the second ends on its dialogue and the third on Escape.
	/// </summary>
	[Fact]
	public void AnEndSceneHidesTheLevelFadesOutAfterItsTimeItsDialogueOrEscapeThenGivesItBackAndSwapsItsObjects()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject, tree = Thing("Tree", 2), door = Off("Door"), cam2 = Off("Cam2");
		Camera main = Camera.main;
		CameraEndScene[] ends = new CameraEndScene[3];
		for (int i = 0; i < 3; i++) {
			CameraEndScene e = ends[i] = Cut<CameraEndScene>("End" + i);
			e.Player = player; e.MainCamera = main; e.WaitTime = 3; e.fadeOutTexture = Black; e.FadeIn = true;
		}
		ends[0].ObjToDeActive = tree; ends[0].ObjToActive = door; ends[0].CameraToActive = cam2;
		ends[1].EndByDialog = true;
		Dialogue talk = Host.Add<Dialogue>(ends[1].gameObject);
		talk.ChangeByAnim = true;
		ends[2].CanPassScene = true;
		// A nonzero cutanim lets the later assert show the end scene resetting it to 0.
		player.GetComponent<PointGo2>().cutanim = 3;

		ends[0].gameObject.SetActive(true);
		Host.Step();
		Assert.False(main.enabled || cam.GetComponent<Inventory>().Showing || cam.GetComponent<TouchPauseMenu>().enabled);
		// The overlay starts near alpha 1, is 0 by 1.1 seconds and is back at 1 four seconds in.
		// The main camera stays off until a later step.
		Assert.Equal(1, Fade(), 1);
		Host.StepSeconds(1.1f);
		Assert.Equal(0, Fade());
		Host.StepSeconds(2.9f);
		Assert.Equal(1, Fade());
		Assert.False(main.enabled);
		Assert.True(Host.StepUntil(() => main.enabled, 120));
		Assert.True(main.enabled && cam.GetComponent<Inventory>().Showing && cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.Equal(0, player.GetComponent<PointGo2>().cutanim);
		// The first scene leaves its own object inactive and the tree off, with the door and cam2
		// on.
		Assert.False(tree.active || ends[0].gameObject.active);
		Assert.True(door.active && cam2.active);

		// The dialogue's end, not the time, closes the second; Escape is ignored without CanPassScene.
		ends[1].gameObject.SetActive(true);
		Host.Key(KeyCode.Escape);
		Host.StepSeconds(6);
		Assert.False(main.enabled);
		talk.Finished = true;
		Host.StepSeconds(2);
		Assert.True(main.enabled);
		Assert.False(ends[1].gameObject.active);

		// Escape skips the third at once.
		ends[2].gameObject.SetActive(true);
		Host.Step();
		Host.Key(KeyCode.Escape);
		Host.StepSeconds(2);
		Assert.True(main.enabled);
		Assert.False(ends[2].gameObject.active);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Taps the screen point these tests use for the dresser and TV back buttons.
	/// </summary>
	static void Back() { Host.Tap(42, 38); }

	/// <summary>
	/// The dresser scene ignores Back and Escape while the key exists, then ends on Back and sets
	/// FoundKey. The TV scene ends on Back despite WaitTime 60, and CameraJin2 ends on Escape.
	/// </summary>
	[Fact]
	public void TheDresserSkipsOnlyOnceTheKeyIsGoneTheTvOnItsButtonAndJinOnEscape()
	{
		GameObject player = Level(0), key = Thing("Key", 2), dresser = Thing("Dresser", 3), jin = Off("Jin"), tree = Thing("Tree", 4);
		Camera main = Camera.main;
		PointGo2 walker = player.GetComponent<PointGo2>();
		CameraDresserEnd d = Cut<CameraDresserEnd>("Dresser End");
		Host.Add<BackBtn>(d.gameObject);
		d.Player = player; d.CameraToActive = main; d.Key = key; d.JinCtrl = jin; d.Dresser = dresser; d.CanPassScene = true; d.fadeOutTexture = Black;
		JinController jc = Host.Add<JinController>(jin);
		d.gameObject.SetActive(true);
		Host.Step();
		Assert.False(main.enabled);
		Back();
		Host.Key(KeyCode.Escape);
		Host.StepSeconds(3);
		// With the key still present, Back and Escape leave BackBtnBool false and the scene still
		// running three seconds later.
		Assert.False(d.BackBtnBool || main.enabled);
		Object.Destroy(key);
		Host.Step();
		Back();
		Assert.True(Host.StepUntil(() => !d.gameObject.active, 180));
		Assert.True(main.enabled && jc.FoundKey);
		Assert.False(dresser.active);

		CameraTvEnd t = Cut<CameraTvEnd>("Tv End");
		Host.Add<BackBtnTv>(t.gameObject);
		// The null entry beside tree must not stop tree being turned off, nor log an error.
		t.Player = player; t.CameraToActive = main; t.WaitTime = 60; t.ObjToDeActive = new[] { tree, null }; t.fadeOutTexture = Black;
		t.gameObject.SetActive(true);
		Host.Step();
		Assert.False(main.enabled || main.GetComponent<Inventory>().Showing);
		Back();
		Assert.True(Host.StepUntil(() => !t.gameObject.active, 180));
		Assert.True(main.enabled && main.GetComponent<Inventory>().Showing);
		Assert.False(tree.active);

		CameraJin2 j = Cut<CameraJin2>("Jin2");
		j.Player = player; j.CameraToActive = main; j.WaitTime = 60; j.waitForPlayerAnim = 1; j.CanPassScene = true; j.ObjToDeActive = new GameObject[0];
		j.gameObject.SetActive(true);
		Host.Step();
		// The first step puts the player at this exact x. After waitForPlayerAnim's one second
		// cutanim is 4, and Escape later resets it to 0 with the player facing left.
		Assert.Equal(-0.2186871f, player.transform.position.x);
		Host.StepSeconds(1);
		Assert.Equal(4, walker.cutanim);
		Host.Key(KeyCode.Escape);
		Assert.True(Host.StepUntil(() => !j.gameObject.active, 180));
		Assert.True(main.enabled);
		Assert.Equal(0, walker.cutanim);
		Assert.False(walker.FacingRight);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// CameraCouchEnd and AllahFrameEndScene run until their WaitTime ends. CameraLilyCard does not
	/// start at all until TelradorFlower is destroyed.
	/// </summary>
	[Fact]
	public void TheCouchFrameAndLilyCardScenesEndOnTheirTimeTheCardOnlyAfterTheFlowerIsGone()
	{
		GameObject player = Level(0), frame = Thing("Frame", 2), glass = Off("Glass"), door = Thing("GlassDoor", 3), flower = Thing("Flower", 4), card = Off("Card");
		Camera main = Camera.main;
		Inventory inv = main.GetComponent<Inventory>();
		Audio("couch");
		ObjectSimple near = Host.Add<ObjectSimple>(frame);
		near.ObjectDistance = objDistance.Far;
		Host.Add<ifTouchFrameUp>(frame);
		CameraCouchEnd c = Cut<CameraCouchEnd>("Couch End");
		c.Player = player; c.CameraToActive = main; c.Frame = frame; c.AudioName = "couch"; c.WaitTime = 4; c.fadeOutTexture = Black;
		c.gameObject.SetActive(true);
		Host.Step();
		Assert.False(inv.Showing);
		// Activating the scene hides the inventory and spawns an AudioObject named for the clip.
		// 1.5 seconds in, the player's y is -1.1.
		Assert.NotNull(GameObject.Find("AudioObject couch"));
		Host.StepSeconds(1.5f);
		Assert.Equal(-1.1f, player.transform.position.y);
		Assert.True(Host.StepUntil(() => !c.gameObject.active, 360));
		Assert.True(inv.Showing && frame.GetComponent<ifTouchFrameUp>().ok);
		Assert.Equal(objDistance.Near, near.ObjectDistance);

		AllahFrameEndScene a = Cut<AllahFrameEndScene>("Allah End");
		foreach (Behaviour b in new Behaviour[] { Host.Add<CutSceneObject>(door), Host.Add<playAudio>(door), Host.Add<TypeDisable>(door) }) b.enabled = false;
		a.Player = player; a.MainCamera = main; a.CamGlassActive = glass; a.GlassDoor = door; a.WaitTime = 1; a.fadeOutTexture = Black;
		a.gameObject.SetActive(true);
		Host.Step();
		Assert.False(main.enabled || inv.Showing);
		Assert.True(Host.StepUntil(() => !a.gameObject.active, 240));
		// The door's CutSceneObject and TypeDisable, disabled beforehand, are enabled when the
		// frame scene ends, along with the glass camera.
		Assert.True(inv.Showing && glass.active && door.GetComponent<CutSceneObject>().enabled && door.GetComponent<TypeDisable>().enabled);
		main.enabled = true;

		CameraLilyCard l = Cut<CameraLilyCard>("Lily End");
		l.Player = player; l.MainCamera = main; l.TelradorFlower = flower; l.ObjToActive = card; l.WaitTime = 1; l.fadeOutTexture = Black;
		l.gameObject.SetActive(true);
		Host.StepSeconds(3);
		Assert.True(main.enabled && inv.Showing);
		// While the flower exists the scene draws no black overlay and leaves the camera and
		// inventory alone, even with WaitTime 1.
		Assert.DoesNotContain(Host.Gui, d => d.Texture == Black);
		Object.Destroy(flower);
		Host.StepSeconds(0.2f);
		// Once started, the scene hides the inventory and the Type text and shows the card; all
		// three come back when it ends.
		Assert.False(main.enabled || inv.Showing || main.GetComponent<Type>().ShowText);
		Assert.True(card.active);
		Assert.True(Host.StepUntil(() => !l.gameObject.active, 240));
		Assert.True(main.enabled && inv.Showing && main.GetComponent<Type>().ShowText);
		Assert.Empty(Host.Errors);
	}
}
