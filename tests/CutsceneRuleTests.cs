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
}
