/*
 * Runs a level's trigger-driven cutscene scripts on the stepped host and checks each hand-over:
 * the level camera with its Inventory and TouchPauseMenu switched off, the walker locked or given
 * a cutanim, and objects switched on or off, before control or a new level is given back. Every
 * test wires the scripts' public fields by hand, then alternates At or Host.StepSeconds with
 * asserts, and ends by requiring Host.Errors to be empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class CutsceneTests
{
	/// <summary>
	/// Sets x with y and z zeroed, then advances host time, 0.1 seconds by default, so that
	/// triggers reading positions run before the next assert.
	/// </summary>
	static void At(GameObject go, float x, float seconds = 0.1f) { go.transform.position = new Vector3(x, 0, 0); Host.StepSeconds(seconds); }

	/// <summary>
	/// CloseToFall fires by x 8.5. CloseToEnemy, for an enemy built at 20, fires between 19 and
	/// 19.6, plays Bite and ends with 01.SunChurch loaded.
	/// </summary>
	[Fact]
	public void TheFallAndTheEnemyTakeTheLevelOverAsThePlayerComesNear()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject;
		Camera main = Camera.main;
		PointGo2 walker = player.GetComponent<PointGo2>();
		CameraEndScene end = Cut<CameraEndScene>("Fall Cam");
		GameObject second = end.gameObject;
		// WaitTime 99 keeps the scene from ending on time within this test, so the main camera
		// coming back can only follow talk.Finished.
		end.Player = player; end.MainCamera = main; end.WaitTime = 99;
		Host.Add<CutSceneCamera>(second);
		Dialogue talk = Host.Add<Dialogue>(second);
		talk.ChangeByAnim = true;
		CloseToFall fall = Host.Add<CloseToFall>(new GameObject("Fall"));
		fall.Player = player; fall.MainCamera = cam; fall.SecondCam = second;
		At(player, 8.5f);
		Assert.True(second.active);
		Assert.Equal(7, walker.cutanim);
		Assert.False(main.enabled || cam.GetComponent<Inventory>().Showing || cam.GetComponent<TouchPauseMenu>().enabled);
		// By 13.6 seconds cutanim is back to 0, yet the camera stays off for eight seconds more
		// because the dialogue is unfinished.
		Host.StepSeconds(13.6f);
		Assert.Equal(0, walker.cutanim);
		Host.StepSeconds(8);
		Assert.False(main.enabled);
		talk.Finished = true;
		// Locking the walker just before the end lets the next asserts show the end scene itself
		// clearing DisableWalking.
		walker.DisableWalking = true;
		Host.StepSeconds(2.5f);
		Assert.True(main.enabled);
		Assert.False(walker.DisableWalking);
		Host.StepSeconds(4);
		Assert.False(fall.gameObject.active);

		GameObject enemy = Thing("Enemy", 20), blood = Off("Blood"), scream = Off("Scream"), cam3 = Off("Cam3");
		Animation bite = Host.Add<Animation>(enemy);
		bite.clip = Host.Clip("Bite", 3);
		CloseToEnemy near = Host.Add<CloseToEnemy>(new GameObject("Near"));
		near.Player = player; near.Enemy = enemy; near.MainCamera = cam; near.SecondCam = cam3; near.Blood = blood; near.AudioObject = scream;
		near.alpha = 0; near.fadeOutTexture = Black;
		// A full second at 19 leaves Blood off; moving to 19.6 turns cam3, Blood and the scream on
		// together.
		At(player, 19, 1);
		Assert.False(blood.active);
		At(player, 19.6f);
		Assert.True(cam3.active && blood.active && scream.active);
		Host.StepSeconds(1);
		Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(bite.IsPlaying("Bite"));
		Host.StepSeconds(2.8f);
		Assert.Equal(0, Fade());
		// 3.8 seconds into the bite the overlay's alpha reads 0, and the level must change within
		// StepUntil's bound of 180.
		Assert.True(Host.StepUntil(() => Application.loadedLevelName == "01.SunChurch", 180));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Each trigger cuts to its own camera: cams[0] for JinCheck, cams[1] for the tap on the dead
	/// enemy, cams[2] for LeveLcontroller1, cams[3] for HeadAche and cams[4] for JinController.
	/// </summary>
	[Fact]
	public void TheDeadEnemyJinTheBloodyStoneAndTheHeadacheCutToTheirCameraOnceTheirConditionsHold()
	{
		GameObject player = Level(0), dead = Thing("Dead", 2), door = Thing("Door", -5), on = Off("Jin"), wire = Thing("WireDanger", 1), stone = Off("Stone"), card = Off("Card");
		Camera main = Camera.main;
		Camera[] cams = Enumerable.Range(0, 5).Select(i => Cut<Camera>("Cam" + i)).ToArray();
		GameObject[] objs = { Off("A"), Off("B"), Off("C") };
		foreach (GameObject o in objs) Host.Add<Objects>(o);
		Open666 open = Host.Add<Open666>(door);
		JinCheck check = Host.Add<JinCheck>(Thing("Check", 30));
		check.Player = player; check.Cam2 = cams[0]; check.ObjectToActive = on;
		check.ObjectDisable1 = objs[0]; check.ObjectDisable2 = objs[1]; check.ObjectDisable3 = objs[2];
		TouchDeadEnemy touch = Host.Add<TouchDeadEnemy>(dead);
		touch.LastDoor = door; touch.Cam2 = cams[1]; touch.JinController = check.gameObject;
		LeveLcontroller1 lc = Host.Add<LeveLcontroller1>(new GameObject("Level1"));
		lc.BloodyStone = stone; lc.Card = card; lc.Cam2 = cams[2];
		HeadAche ache = Host.Add<HeadAche>(Thing("Ache", 20));
		ache.Player = player; ache.Cam2 = cams[3];
		JinController jin = Host.Add<JinController>(Thing("JinCtrl", 25));
		jin.Player = player; jin.MainCamera = main; jin.Cam2 = cams[4]; jin.FoundKey = true;
		jin.MusicLevel = Off("Music");
		MusicRandom music = Host.Add<MusicRandom>(jin.MusicLevel);

		Host.StepSeconds(1.1f);
		Assert.False(on.active);
		// The tap lands at x 2, the x given to the dead enemy's Thing. It sets Open666.FoundPass
		// and check.BoolOk and cuts to cams[1].
		Host.TapWorld(new Vector3(2, 0, 0));
		Assert.True(open.FoundPass && check.BoolOk && cams[1].gameObject.active);
		Assert.False(main.enabled);
		// The main camera is turned back on before each stage, so that its being off afterwards is
		// owed to that stage's trigger alone.
		main.enabled = true;
		Host.StepSeconds(3);
		Assert.True(on.active && cams[0].gameObject.active);
		// Destroyed Unity objects convert to false, so this also shows that JinCheck and the three
		// Objects components are gone.
		Assert.False(main.enabled || objs.Any(o => o.GetComponent<Objects>()) || check);

		main.enabled = true;
		// Reaching 16 sets chekedDoor1. Returning to -3, near the door, then removes the wire and
		// cuts to cams[2] with the stone and card shown.
		At(player, 16, 1.1f);
		Assert.True(wire && lc.chekedDoor1);
		At(player, -3, 1.1f);
		Assert.False(wire || main.enabled);
		Assert.True(stone.active && card.active && cams[2].gameObject.active);

		main.enabled = true;
		// At 21, HeadAche (built at 20) is gone, having set cutanim 1 and cut to cams[3].
		At(player, 21);
		Assert.False(main.enabled || ache);
		Assert.Equal(1, player.GetComponent<PointGo2>().cutanim);
		Assert.True(cams[3].gameObject.active);

		main.enabled = true;
		Host.StepSeconds(1);
		Assert.True(jin);
		// With FoundKey already true, JinController waits for CupUsed. After that it is gone,
		// cutanim is 5 and MusicRandom plays suslast.
		jin.CupUsed = true;
		Host.StepSeconds(0.1f);
		Assert.False(main.enabled || jin);
		Assert.Equal(5, player.GetComponent<PointGo2>().cutanim);
		Assert.Equal("suslast", music.AudioName);
		Assert.True(cams[4].gameObject.active);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// WaitForGate stops the player at the gate until Fonos arrives too. SinaPowerON, built at 15,
	/// fires only on the third pass over it.
	/// </summary>
	[Fact]
	public void TheGateWaitsForBothAndItsDialogueAndThePowerOnForTheThirdCrossing()
	{
		GameObject player = Level(0), fonos = Thing("Fonos", 5), gate = Thing("Gate", 11), key = Off("Key");
		PointGo2 walker = player.GetComponent<PointGo2>();
		Host.Add<Animator>(fonos);
		Host.Add<CutSceneObject>(fonos);
		Dialogue talk = Host.Add<Dialogue>(fonos);
		talk.ChangeByAnim = true; talk.enabled = false;
		Animation open = Host.Add<Animation>(gate);
		open.AddClip(Host.Clip("OpeningGate", 2), "OpeningGate");
		WaitForGate w = Host.Add<WaitForGate>(Thing("Wait", 10));
		w.Player = player; w.Fonos = fonos; w.Animer = gate;
		At(player, 11);
		Assert.True(walker.DisableWalking);
		Assert.Equal(-1, walker.cutanim);
		Assert.False(open.isPlaying);
		// OpeningGate plays only once Fonos is at 9. 1.5 seconds later the dialogue is on and
		// Fonos's Animator is off, while the player stays locked.
		At(fonos, 9, 2);
		Assert.True(open.isPlaying);
		Host.StepSeconds(1.5f);
		Assert.True(talk.enabled && walker.DisableWalking);
		Assert.False(fonos.GetComponent<Animator>().enabled);
		talk.Finished = true;
		Host.StepSeconds(0.2f);
		Assert.False(walker.DisableWalking);

		Camera main = Camera.main;
		SinaPowerON sina = Host.Add<SinaPowerON>(Thing("Sina", 15));
		// Starting the AudioSource disabled makes its later enabled state the doing of
		// SinaPowerON.
		Host.Add<AudioSource>(sina.gameObject).enabled = false;
		sina.Player = player; sina.MagikKey = key;
		// After moving to 16 and then back to 14 the inventory still shows. Only reaching 16 a
		// second time hides it, locks the walker and sets Position 21.
		At(player, 16);
		At(player, 14);
		Assert.True(main.GetComponent<Inventory>().Showing);
		At(player, 16);
		Assert.False(main.GetComponent<Inventory>().Showing || walker.DisableWalking == false || main.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(sina.audio.enabled);
		Assert.Equal(21, player.GetComponent<Animator>().GetInteger("Position"));
		// The MagikKey appears within ten seconds with the player still locked. Walking returns
		// two seconds later, followed by the inventory and pause menu.
		Host.StepSeconds(10);
		Assert.True(key.active && walker.DisableWalking);
		Host.StepSeconds(2);
		Assert.False(walker.DisableWalking);
		Assert.True(Host.StepUntil(() => main.GetComponent<Inventory>().Showing, 600));
		Assert.True(main.GetComponent<TouchPauseMenu>().enabled);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// A tapped well zooms the camera onto the player and back, after a set time for the first well
	/// and only when its dialogue finishes for the second. Camera133End then draws bars and loads
	/// 134.
	/// </summary>
	[Fact]
	public void ATappedObjectZoomsTheCameraDownOnThePlayerThenBackAfterATimeOrItsDialogue()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject, rope = Off("Rope"), box = Off("Box");
		PointGo2 walker = player.GetComponent<PointGo2>();
		CameraFollow follow = cam.GetComponent<CameraFollow>();
		ControlMainCameraAndPlayer[] c = new ControlMainCameraAndPlayer[2];
		for (int i = 0; i < 2; i++) {
			c[i] = Host.Add<ControlMainCameraAndPlayer>(Thing("Well" + i, 3 * i + 3, -1));
			c[i].MainCamera = cam; c[i].Player = player; c[i].speed = 0.05f;
		}
		c[0].ObjToActive = rope; c[1].ObjToActive = box; c[1].EndByDialog = true;
		Dialogue talk = Host.Add<Dialogue>(c[1].gameObject);
		talk.ChangeByAnim = true;
		Host.TapWorld(new Vector3(3, -1, 0));
		Assert.True(Host.StepUntil(() => rope.active, 600));
		Assert.True(Camera.main.orthographicSize < 1.2f && cam.transform.position.y < -1 && walker.DisableWalking);
		Assert.False(follow.Following);
		Host.StepSeconds(3.1f);
		Assert.True(follow.Following && walker.DisableWalking);
		Host.StepSeconds(2);
		Assert.False(walker.DisableWalking);

		Host.TapWorld(new Vector3(6, -1, 0));
		// With EndByDialog set, six seconds pass with follow off and the box hidden until the
		// dialogue finishes.
		Host.StepSeconds(6);
		Assert.False(follow.Following || box.active);
		talk.Finished = true;
		Host.StepSeconds(2.2f);
		Assert.True(follow.Following && box.active);
		Assert.False(walker.DisableWalking);

		Camera133End end = Cut<Camera133End>("133");
		end.MainCamera = Camera.main; end.SceneToLoad = "134";
		Host.Add<CutSceneCamera>(end.gameObject).Cinematic.Add(new CameraClass { EndTime = 99, targetZoom = 0.5f, ZoomSpeed = 2 });
		BlackBar bar = Host.Add<BlackBar>(end.gameObject);
		bar.BlackTex = Black; bar.upBar = 60; bar.downBar = 40;
		end.gameObject.SetActive(true);
		Host.Step();
		Assert.False(Camera.main.GetComponent<Inventory>().Showing);
		// The bars come out with heights 60 and -40, downBar negated, in that order.
		Assert.Equal(new[] { 60f, -40f }, Host.Gui.Where(g => g.Texture == Black).Select(g => g.Height));
		Assert.True(Host.StepUntil(() => Application.loadedLevelName == "134", 180));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// AxeChecker waits for all three pieces to be destroyed. It then fades, locks the player,
	/// swaps Axe1 to Axe3 in the inventory for one Axe, shows PlayerAxe and readies the fight.
	/// </summary>
	[Fact]
	public void TheThreeAxePiecesGoneFadeOutCombineIntoTheAxeAndGiveControlBack()
	{
		GameObject player = Level(0), axe = Off("PlayerAxe");
		Camera main = Camera.main;
		Inventory inv = main.GetComponent<Inventory>();
		FadeControl fade = main.GetComponent<FadeControl>();
		foreach (string n in new[] { "Key", "Axe1", "Axe2", "Axe3" }) inv.item.Add(new itemClass { itemName = n });
		GameObject[] pieces = { Thing("Axe1", 2), Thing("Axe2", 3), Thing("Axe3", 4) };
		AxeChecker a = Host.Add<AxeChecker>(Off("AxeCheck"));
		AddItemOnEnable add = Host.Add<AddItemOnEnable>(a.gameObject);
		add.enabled = false; add.cam = main; add.ObjectName = "Axe";
		a.Player = player; a.PlayerAxe = axe; a.Axe1 = pieces[0]; a.Axe2 = pieces[1]; a.Axe3 = pieces[2];
		a.Blocker = Thing("Asmodus", 8);
		AsmodusFight fight = Host.Add<AsmodusFight>(a.Blocker);
		a.gameObject.SetActive(true);
		// With two pieces gone and a second passed there is still no fade; destroying the third
		// starts it within a tenth of a second.
		Object.Destroy(pieces[0]); Object.Destroy(pieces[1]);
		Host.StepSeconds(1);
		Assert.False(fade.enabled);
		Object.Destroy(pieces[2]);
		Host.StepSeconds(0.1f);
		Assert.True(fade.enabled && player.GetComponent<PointGo2>().DisableWalking);
		Host.StepSeconds(5.1f);
		Assert.Equal("Key", inv.item.Single().itemName);
		Assert.True(Host.StepUntil(() => axe.active, 1200));
		Assert.Equal(new[] { "Key", "Axe" }, inv.item.Select(i => i.itemName));
		Assert.True(Host.StepUntil(() => fight.OkForFight, 300));
		Assert.False(fade.enabled || player.GetComponent<PointGo2>().DisableWalking);
		Assert.Empty(Host.Errors);
	}
}
