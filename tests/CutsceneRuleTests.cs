using System.Linq;
using UnityEngine;
using Xunit;

public partial class CutsceneTests
{
	static void At(GameObject go, float x, float seconds = 0.1f) { go.transform.position = new Vector3(x, 0, 0); Host.StepSeconds(seconds); }

	[Fact]
	public void TheFallAndTheEnemyTakeTheLevelOverAsThePlayerComesNear()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject;
		Camera main = Camera.main;
		PointGo2 walker = player.GetComponent<PointGo2>();
		CameraEndScene end = Cut<CameraEndScene>("Fall Cam");
		GameObject second = end.gameObject;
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
		Host.StepSeconds(13.6f);
		Assert.Equal(0, walker.cutanim);
		Host.StepSeconds(8);
		Assert.False(main.enabled);
		talk.Finished = true;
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
		At(player, 19, 1);
		Assert.False(blood.active);
		At(player, 19.6f);
		Assert.True(cam3.active && blood.active && scream.active);
		Host.StepSeconds(1);
		Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(bite.IsPlaying("Bite"));
		Host.StepSeconds(2.8f);
		Assert.Equal(0, Fade());
		Assert.True(Host.StepUntil(() => Application.loadedLevelName == "01.SunChurch", 180));
		Assert.Empty(Host.Errors);
	}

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
		Host.TapWorld(new Vector3(2, 0, 0));
		Assert.True(open.FoundPass && check.BoolOk && cams[1].gameObject.active);
		Assert.False(main.enabled);
		main.enabled = true;
		Host.StepSeconds(3);
		Assert.True(on.active && cams[0].gameObject.active);
		Assert.False(main.enabled || objs.Any(o => o.GetComponent<Objects>()) || check);

		main.enabled = true;
		At(player, 16, 1.1f);
		Assert.True(wire && lc.chekedDoor1);
		At(player, -3, 1.1f);
		Assert.False(wire || main.enabled);
		Assert.True(stone.active && card.active && cams[2].gameObject.active);

		main.enabled = true;
		At(player, 21);
		Assert.False(main.enabled || ache);
		Assert.Equal(1, player.GetComponent<PointGo2>().cutanim);
		Assert.Equal(1, main.orthographicSize);
		Assert.True(cams[3].gameObject.active);

		main.enabled = true;
		Host.StepSeconds(1);
		Assert.True(jin);
		jin.CupUsed = true;
		Host.StepSeconds(0.1f);
		Assert.False(main.enabled || jin);
		Assert.Equal(5, player.GetComponent<PointGo2>().cutanim);
		Assert.Equal("suslast", music.AudioName);
		Assert.True(cams[4].gameObject.active);
		Assert.Empty(Host.Errors);
	}
}
