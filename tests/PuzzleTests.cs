/*
 * Checks tap-triggered puzzles in a level. Most are tapped in the world, which walks the player
 * there; on arrival they switch objects and cameras on or off, play animations or set animator
 * parameters. Off makes an inactive object and Cam puts a camera on one. On reads whether an
 * object is active in the hierarchy. Go taps the ground at x and steps the given seconds, which is
 * how the tests walk the player and let time pass.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests : Scene
{
	static GameObject Off(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }
	static Camera Cam(string name) { return Host.Add<Camera>(Off(name)); }
	static bool On(GameObject go) { return go.activeInHierarchy; }
	static void Go(float x, float seconds) { Host.TapWorld(new Vector3(x, 0, 0)); Host.StepSeconds(seconds); }

	[Fact]
	public void TappingTheDresserWalksThePlayerThereThenOpensItOnTheSecondCamera()
	{
		GameObject player = Level();
		ifTouchDresser dresser = Host.Add<ifTouchDresser>(Thing("Dresser", 3));
		dresser.Player = player; dresser.MainCam = Camera.main; dresser.SecondCam = Cam("Cam2"); dresser.Dresser = Off("Drawer");
		// One second after the tap the drawer is still shut; it opens within the next 0.7 s, on
		// the second camera and with no description text shown.
		Go(3, 1);
		Assert.False(On(dresser.Dresser));
		Host.StepSeconds(0.7f);
		Assert.True(On(dresser.Dresser));
		Assert.True(dresser.SecondCam.active);
		Assert.False(Camera.main.GetComponent<Type>().ShowText);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WalkToPuzzlesActOnceThePlayerStandsAtThemMidAnimation()
	{
		GameObject player = Level();
		PointGo2 walker = player.GetComponent<PointGo2>();
		GameObject vase = Thing("Vase", 2);
		Host.Add<Animation>(vase);
		PlayAnimIfTouch play = Host.Add<PlayAnimIfTouch>(vase);
		play.Player = player; play.AnimationName = "Fall";
		PlayPosAnimIfTouch pos = Host.Add<PlayPosAnimIfTouch>(Thing("Chair", 4));
		Animator chair = Host.Add<Animator>(pos.gameObject);
		pos.Player = player; pos.PosNumber = 3;
		ifTouchFrameAllah frame = Host.Add<ifTouchFrameAllah>(Thing("Frame", 6));
		frame.Player = player; frame.Cam = Cam("FrameCam"); frame.ManFrame = vase; frame.FrameRotActive = Off("Rot"); frame.FrameRevActive = Off("Rev");
		ifTouchFrameUp up = Host.Add<ifTouchFrameUp>(Thing("FrameUp", 8));
		up.Player = player; up.Cam = Cam("UpCam"); up.RevFrame = Off("UpRev"); up.FrameRotActive = Off("UpRot");
		ifTouchLily lily = Host.Add<ifTouchLily>(Thing("Lily", 10));
		lily.Player = player; lily.MainCam = Camera.main; lily.SecondCam = Cam("LilyCam");
		ifTouchCup cup = Host.Add<ifTouchCup>(Thing("Cup", 12));
		cup.Player = player; cup.ObjToActive = new[] { Off("Glass") }; cup.ObjToDeactive = new[] { vase }; cup.CamToActive = Cam("CupCam"); cup.SelfDestroy = true;
		Host.Add<Objects>(cup.gameObject); // as in a level, so Type takes the arrival before the cup goes

		// Arriving at x 2 starts the vase's Fall animation within 1.2 s.
		Go(2, 1.2f);
		Assert.True(vase.GetComponent<Animation>().IsPlaying("Fall"));
		Host.TapWorld(new Vector3(4, 0, 0));
		// Once the player reaches the chair, within 90 frames, its animator Position becomes
		// PosNumber 3 and walking is blocked; both are undone 0.2 s later.
		Assert.True(Host.StepUntil(() => chair.GetInteger("Position") == 3, 90));
		Assert.True(walker.DisableWalking);
		Host.StepSeconds(0.2f);
		Assert.Equal(0, chair.GetInteger("Position"));
		Assert.False(walker.DisableWalking);

		// By 1.6 s the frame has turned on its camera and FrameRotActive; FrameRevActive follows
		// only 0.7 s later.
		Go(6, 1.6f);
		Assert.True(frame.Cam.active && On(frame.FrameRotActive));
		Assert.False(On(frame.FrameRevActive));
		Host.StepSeconds(0.7f);
		Assert.True(On(frame.FrameRevActive));
		// Without up.ok, the frame above does nothing even after 2.5 s at it.
		Go(8, 2.5f);
		Assert.False(up.Cam.active);
		up.ok = true;
		// The player already stands at x 8, so, as in Look, the tap lands 0.4 beside it. With ok
		// set, the frame shows the camera and both objects and turns off the pause menu.
		Go(8.4f, 1.5f);
		Assert.True(up.Cam.active && On(up.FrameRotActive) && On(up.RevFrame));
		Assert.False(Camera.main.GetComponent<TouchPauseMenu>().enabled);
		// The lily's camera comes on between 1.3 and 2.3 s after the tap.
		Go(10, 1.3f);
		Assert.False(lily.SecondCam.active);
		Host.StepSeconds(1);
		Assert.True(lily.SecondCam.active);
		Go(12, 1.2f);
		// The cup sets cutanim 3, shows the glass and its camera, hides the vase and, with
		// SelfDestroy, removes itself.
		Assert.Equal(3, walker.cutanim);
		Assert.True(On(cup.ObjToActive[0]) && cup.CamToActive.active);
		Assert.False(On(vase));
		Assert.False(cup);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OneTapSwitchesTurnTheirObjectsAndComponentsOnlyOnce()
	{
		GameObject player = Level();
		// lamp starts inactive and carries both component switchers, so activating it is what
		// enables hum on wall and buzz on lamp.
		GameObject lamp = Off("Lamp"), wall = new GameObject("Wall"), dark = new GameObject("Dark");
		AudioSource hum = Host.Add<AudioSource>(wall), buzz = Host.Add<AudioSource>(lamp);
		hum.enabled = buzz.enabled = false;
		ActiveIfTouch touch = Host.Add<ActiveIfTouch>(Thing("Switch", -6));
		touch.ObjectToActive = lamp; touch.ObjectToDeactive = dark;
		ActivComOnEnable onEnable = Host.Add<ActivComOnEnable>(lamp);
		onEnable.IsItAComponent = true; onEnable.ObjectToActive = wall; onEnable.ComponentToActive = new[] { "AudioSource" }; onEnable.ComponentToDeactive = new string[0];
		ActiveDeactiveComponents each = Host.Add<ActiveDeactiveComponents>(lamp);
		each.ComponentToActive = new[] { "AudioSource" }; each.ComponentToDeactive = new string[0];
		Host.TapWorld(new Vector3(-6, 0, 0));
		Assert.True(On(lamp) && hum.enabled && buzz.enabled);
		Assert.False(On(dark));
		// Everything is put back and lamp is deactivated and activated again, so the second tap
		// shows which parts act only once.
		dark.SetActive(true); hum.enabled = buzz.enabled = false; lamp.SetActive(false); lamp.SetActive(true);
		Host.TapWorld(new Vector3(-6, 0, 0));
		// This time the switch does nothing and ActivComOnEnable leaves hum off, while
		// ActiveDeactiveComponents enables buzz again on lamp's second activation.
		Assert.True(On(dark) && buzz.enabled);
		Assert.False(hum.enabled);

		ActiveIfTouch parts = Host.Add<ActiveIfTouch>(Thing("Fuse", -4));
		// AudioSource is listed both to enable and to disable; the test expects hum to end up
		// enabled.
		parts.IsItAComponent = true; parts.ObjectToActive = wall; parts.ComponentToActive = new[] { "AudioSource" }; parts.ComponentToDeactive = new[] { "AudioSource" };
		ActiveDeactiveOnTouch both = Host.Add<ActiveDeactiveOnTouch>(Thing("Lever", -2));
		both.ObjToActive2 = Off("Gate"); both.ObjToDeactive3 = dark;
		KillHurted kill = Host.Add<KillHurted>(Thing("Jin", 2));
		kill.Hurted = kill.gameObject; kill.Killed = Off("DeadJin");
		ifTouchJinDead dead = Host.Add<ifTouchJinDead>(Thing("Body", 4));
		dead.HomeDoor = new GameObject("HomeDoor"); dead.HomeDoorOpen = Off("Open"); dead.Spark133 = Off("Spark");
		// The four taps come in the same frame, with no stepping between them.
		foreach (float x in new[] { -4f, -2, 2, 4 }) Host.TapWorld(new Vector3(x, 0, 0));
		Assert.True(hum.enabled);
		Assert.True(On(both.ObjToActive2) && On(kill.Killed) && On(dead.HomeDoorOpen) && On(dead.Spark133));
		// The lever turns dark off, KillHurted swaps the Jin for DeadJin, and the body hides
		// HomeDoor and shows its open version and the spark.
		Assert.False(On(dark) || On(kill.Hurted) || On(dead.HomeDoor));

		GameObject glass = new GameObject("Glass"), shards = Off("Shards");
		Host.Add<DestroyByAnimation>(glass);
		Host.Add<EnableOnDestroy>(glass).ObjectToActive = shards;
		JinController jin = Host.Add<JinController>(new GameObject("JinCtrl"));
		jin.Player = player;
		CupGlassBreake breaker = Host.Add<CupGlassBreake>(new GameObject("CupFall"));
		breaker.PointX = 1; breaker.JinCtrl = jin.gameObject; breaker.BrokenGlass = Off("Broken"); breaker.BrokenGlassSound = Off("Crash"); breaker.RedEye = new GameObject("Eye");
		// With the breaker at x 0, Dest 0 leaves the glass whole but marks the cup as used on
		// JinCtrl and shows RedEye.
		glass.SendMessage("Dest", 0);
		Host.Step();
		Assert.True(jin.CupUsed);
		Assert.True(glass && On(breaker.RedEye));
		// Before the glass is expected to break, both the breaker's x (now 2, past PointX 1) and
		// the Dest argument change.
		breaker.transform.position = new Vector3(2, 0, 0);
		glass.SendMessage("Dest", 1);
		Host.Step();
		Assert.False(glass);
		Assert.True(On(shards) && On(breaker.BrokenGlass) && On(breaker.BrokenGlassSound));
		Assert.False(On(breaker.RedEye));

		ifTouchMeHurted hurt = Host.Add<ifTouchMeHurted>(Thing("Hurt", 6));
		hurt.Player = player; hurt.Cam2 = Cam("HurtCam"); hurt.ObjectToActive = Off("Blood");
		hurt.Cam2.gameObject.tag = "MainCamera"; // it takes over as the main camera
		// The old main camera is kept here because Cam2 carries the MainCamera tag, so Camera.main
		// may return Cam2 once it is active.
		Camera main = Camera.main;
		Host.TapWorld(new Vector3(6, 0, 0));
		Assert.True(hurt.Cam2.active && On(hurt.ObjectToActive));
		// The old camera, its Inventory and its TouchPauseMenu are all expected to be switched
		// off.
		Assert.False(main.enabled || main.GetComponent<Inventory>().enabled || main.GetComponent<TouchPauseMenu>().enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZoomIfTouchHidesItsObjectsZoomsInWaitsAndZoomsOutAtItsOwnSpeed()
	{
		MainCamera();
		ZoomIfTouch zoom = Host.Add<ZoomIfTouch>(Thing("Picture", 2));
		zoom.Cam = Camera.main; zoom.TargetZoom = 3; zoom.ZoomInSpeed = 4; zoom.ZoomOutSpeed = 1; zoom.MoveSpeed = 2; zoom.WaitTime = 0.5f;
		zoom.ObjectsToDisable = new[] { new GameObject("Hud") };
		// The Hud is hidden at the tap itself, before any frame is stepped.
		Host.TapWorld(new Vector3(2, 0, 0));
		Assert.False(On(zoom.ObjectsToDisable[0]));
		Host.StepSeconds(0.6f);
		// ZoomInSpeed 4 brings the size from 5 to 3 within 0.6 s, while the camera moves toward
		// the picture at x 2.
		Assert.True(Camera.main.orthographicSize <= 3);
		Assert.True(Camera.main.transform.position.x > 0);
		Host.StepSeconds(1);
		// A second later the slower ZoomOutSpeed 1 has the size only between 3.2 and 4; reaching
		// the full 5, with x back at 0, takes 1.7 s more.
		Assert.InRange(Camera.main.orthographicSize, 3.2f, 4);
		Host.StepSeconds(1.7f);
		Assert.True(Camera.main.orthographicSize >= 5);
		Assert.Equal(0, Camera.main.transform.position.x, 2);
		Assert.True(On(zoom.ObjectsToDisable[0]) && zoom.once);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HoldingOnTheMirrorOverFourSecondsScansItAndOnlyFastTapsPushTheStatue()
	{
		MainCamera();
		GameObject player = Player();
		PointGo2 walker = player.GetComponent<PointGo2>();
		GameObject mirror = Thing("Mirror", 2);
		AudioSource hum = Host.Add<AudioSource>(mirror);
		LongTouch scan = Host.Add<LongTouch>(mirror);
		scan.Player = player; scan.MainCam = Camera.main; scan.Scanner = new GameObject("Scanner"); scan.ObjeToActive = Off("Secret");
		scan.ComponentToActive = scan.ComponentToDeactive = new string[0];
		Go(2, 1.2f);
		Vector3 at = Host.ScreenPoint(new Vector3(2.35f, 0, 0)); // on the mirror, off the player
		Host.Press(at.x, at.y);
		// After a 3.5 s hold the mirror shows the scanner and enables hum but not the secret,
		// which needs the hold to pass four seconds.
		Host.StepSeconds(3.5f);
		Assert.True(On(scan.Scanner) && hum.enabled);
		Assert.False(On(scan.ObjeToActive));
		Host.StepSeconds(1);
		Assert.True(On(scan.ObjeToActive));
		Host.Release();
		// After release, the scanner and hum turn off within 1.1 s.
		Host.StepSeconds(1.1f);
		Assert.False(On(scan.Scanner) || hum.enabled);

		GameObject statue = Thing("Statue", -2);
		AnimTap push = Host.Add<AnimTap>(statue);
		Host.Add<Animation>(statue);
		push.Player = player; push.ObjToActive = Off("Passage");
		Go(-2, 2.5f);
		Assert.True(walker.DisableWalking);
		// Four taps half a second apart keep push.xx under 33.
		for (int n = 0; n < 4; n++) { Host.Tap(400, 400); Host.StepSeconds(0.5f); }
		Assert.True(push.xx < 33);
		// Taps with no frame stepped between them are repeated until push.xx reaches 64, at most
		// 200 times.
		for (int n = 0; n < 200 && push.xx < 64; n++) Host.Tap(400, 400);
		Assert.True(statue.animation.IsPlaying("StatueMove") && On(push.ObjToActive));
		Assert.Equal("PlayerPush", Host.State(player.GetComponent<Animator>()));
		// 1.6 s later the AnimTap is gone, walking is back on and cutanim is 0.
		Host.StepSeconds(1.6f);
		Assert.False(push || walker.DisableWalking);
		Assert.Equal(0, walker.cutanim);

		GameObject vase = Thing("Vase", 5);
		Host.Add<AudioSource>(vase).clip = Sound("Knock", 0.2f);
		Host.Add<Animation>(vase);
		HiddenItemTap hidden = Host.Add<HiddenItemTap>(vase);
		hidden.MaxTaps = 3; hidden.MaxTime = 2; hidden.AnimName = "Open"; hidden.ObjectToActive = Off("Coin");
		// MaxTaps 3 taps in one frame, well within MaxTime 2, open the vase and show the coin
		// within 1.1 s.
		for (int n = 0; n < 3; n++) Host.TapWorld(new Vector3(5, 0, 0));
		Host.StepSeconds(1.1f);
		Assert.True(On(hidden.ObjectToActive) && vase.animation.IsPlaying("Open"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheLampKeyTurnsOnlyOnceLampOkIsOnAndWithTheTvOffTheJuiceGoesOnTheCouch()
	{
		GameObject player = Level();
		PointGo2 walker = player.GetComponent<PointGo2>();
		Audio("tvonoff");
		LampKey key = Host.Add<LampKey>(Thing("LCD", 3));
		Host.Add<Objects>(key.gameObject);
		key.Player = player.transform; key.Darkness = Off("Darkness"); key.LampLight = new GameObject("Light");
		GameObject fuse = Off("Fuse");
		LampOk ok = Host.Add<LampOk>(fuse);
		ok.Keyy = key.gameObject; ok.Obj1ToActive = Off("Spark"); ok.ObjDeactive1 = new GameObject("Wire");
		// The key turns only for a player who stops just past it.
		for (int use = 0; use < 2; use++) {
			// Each pass taps the key, waits up to 120 frames for the tvonoff audio object, then
			// activates the fuse and walks back to x 0.
			Host.TapWorld(new Vector3(3, 0, 0));
			Assert.True(Host.StepUntil(() => GameObject.Find("AudioObject tvonoff"), 120));
			// The key turns only on the second pass, because the fuse and its LampOk were first
			// activated at the end of the first pass; turning sets wait, shows Darkness and hides
			// LampLight.
			Assert.Equal(use == 1, key.wait && On(key.Darkness) && !On(key.LampLight));
			fuse.SetActive(true);
			Go(0, 1);
		}
		// With the key turned, LampIsOk is set, Spark is on and Wire is off.
		Assert.True(key.LampIsOk && On(ok.Obj1ToActive));
		Assert.False(On(ok.ObjDeactive1));

		IfTouchCouch couch = Host.Add<IfTouchCouch>(Thing("Couch", -2));
		couch.Player = player; couch.LCD = key.gameObject; couch.MainCamera = Camera.main.gameObject; couch.Cam2 = Cam("CouchCam");
		Inventory inventory = couch.MainCamera.GetComponent<Inventory>();
		inventory.item.Add(new itemClass { itemName = "GlassJuice", itemDesc = "آب میوه" });
		Host.Tap(754, 38);	// selects the glass's slot
		Host.TapWorld(new Vector3(-2, 0, 0));
		// Tapping the couch with the juice selected brings up Cam2 within 200 frames and sets
		// cutanim 2.
		Assert.True(Host.StepUntil(() => couch.Cam2.active, 200));
		Assert.Equal(2, walker.cutanim);
		Host.StepSeconds(1);
		// A second later the player stands between x -1 and -0.8, right of the couch at -2; the
		// juice is gone from the inventory, and the main camera and its text are off.
		Assert.InRange(player.transform.position.x, -1, -0.8f);
		Assert.Empty(inventory.item);
		Assert.False(couch.MainCamera.GetComponent<Camera>().enabled || couch.MainCamera.GetComponent<Type>().ShowText);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ObeliskTargetsAndTheTopPortalPlayTheirAnimationsOnATap()
	{
		GameObject player = Level();
		Animator obelisk = Host.Add<Animator>(new GameObject("Obelisk")), fonos = Host.Add<Animator>(new GameObject("Fonos"));
		GameObject animer = new GameObject("ObeliskCam");
		ObeliskUse1 use = Host.Add<ObeliskUse1>(animer);
		Host.Add<Animation>(animer);
		Dialogue talk = Host.Add<Dialogue>(animer);
		talk.ChangeByAnim = true; talk.enabled = false;
		Animation btn = Host.Add<Animation>(new GameObject("Btn"));
		ifTouchPlayAnim[] targets = new ifTouchPlayAnim[2];
		for (int n = 0; n < 2; n++) {
			// n * 3 - 4 places Target0 at x -4 and Target1 at x -1.
			targets[n] = Host.Add<ifTouchPlayAnim>(Thing("Target" + n, n * 3 - 4));
			Host.Add<Animation>(targets[n].gameObject);
			targets[n].ObjectAnim = obelisk.gameObject; targets[n].Fonos = fonos.gameObject; targets[n].MainAnimer = animer; targets[n].btn = btn.gameObject;
		}
		Host.TapWorld(new Vector3(-1, 0, 0));
		// Tapping Target1 sets Position 6 on both the obelisk and Fonos animators, and plays
		// Selectedd on btn and NofosShootCamera on the animer.
		Assert.Equal((6, 6), (obelisk.GetInteger("Position"), fonos.GetInteger("Position")));
		Assert.True(btn.IsPlaying("Selectedd") && animer.animation.IsPlaying("NofosShootCamera"));
		Host.TapWorld(new Vector3(-4, 0, 0));
		// Target0 sets Position 4 instead; half a second later ObeliskUse1 reports PickFinished
		// while Target01 plays backwards at speed -1.5.
		Assert.Equal(4, obelisk.GetInteger("Position"));
		Host.StepSeconds(0.5f);
		Assert.True(use.PickFinished && targets[0].animation.IsPlaying("Target01"));
		Assert.Equal(-1.5f, targets[0].animation["Target01"].speed);
		targets[0].SecondTime = true;
		// With SecondTime set, the same tap plays 04-PickUpObelisk and VanishTargets; the Dialogue
		// is enabled only after 1.2 s, with Fonos at Position 5.
		Host.TapWorld(new Vector3(-4, 0, 0));
		Assert.Equal("04-PickUpObelisk", Host.State(obelisk));
		Assert.True(animer.animation.IsPlaying("VanishTargets"));
		Assert.False(talk.enabled);
		Host.StepSeconds(1.2f);
		Assert.True(talk.enabled);
		Assert.Equal(5, fonos.GetInteger("Position"));

		GameObject top = new GameObject("TopCam");
		Host.Add<Animation>(top);
		GetAnimation torches = Host.Add<GetAnimation>(top);
		torches.ifTopExist = new bool[2]; torches.ObjectNeed = new GameObject[2];
		ifTouchDoorTopLayer door = Host.Add<ifTouchDoorTopLayer>(Thing("TopDoor", 3));
		door.Player = player; door.MainCamera = Camera.main.gameObject; door.CamToActive = Host.Add<Camera>(top); door.ObjNeedName = "Torch";
		// The player's entry lists options needing Key and Torch; ObjNeedName Torch matches the
		// second, so only ifTopExist[1] is set and the Torch animation plays.
		player.GetComponent<PointGo2>().allobjects.Add(new allobjectsClass { animationOptions = { new animationOptionClass { objectNeed = "Key" }, new animationOptionClass { objectNeed = "Torch" } } });
		Host.TapWorld(new Vector3(3, 0, 0));
		Assert.True(torches.ifTopExist[1] && top.animation.IsPlaying("Torch"));
		Assert.False(torches.ifTopExist[0]);
		Assert.Empty(Host.Errors);
	}
}
