/*
 * Sets up the devil-and-ghost mini game, its spawn makers, the starter object and the bomb counter
 * from prefabs and fresh objects, then drives them with taps and stepped time. Tappable gives each
 * spawnable a sprite, a box to hit and its script. Playing lists the names of the audio objects
 * under the AudioController, which is how the tests see which sounds are playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : Scene
{
	// A tappable prefab: its sprite, its box and the script that picks a sprite in Awake.
	static T Tappable<T>(string name) where T : MonoBehaviour
	{
		GameObject go = Host.Prefab(name);
		Host.Add<SpriteRenderer>(go);
		Host.Box(go, 0.5f, 0.5f);
		return Host.Add<T>(go);
	}

	static string[] Playing(AudioController c) { return c.GetComponentsInChildren<AudioSource>().Select(s => s.name).ToArray(); }

	[Fact]
	public void DevilsAndGhostsSpawnTapsKillThemAndGhostsHurtUntilTheGameIsOver()
	{
		GameObject cam = MainCamera();
		// The camera's audio, blur and shake are added while the camera is inactive, and
		// ShakyAmount is zeroed, so the later values 0.04 and 0.01 come from the ghost hit and the
		// game over.
		cam.SetActive(false);
		AudioSource camAudio = Host.Add<AudioSource>(cam);
		MotionBlur blur = Host.Add<MotionBlur>(cam);
		ShakyMove shake = Host.Add<ShakyMove>(cam);
		shake.ShakyAmount = 0;
		cam.SetActive(true);
		AudioController audio = Audio("appear", "death", "boo", "poof");
		ifTouchScaryJin jin = Tappable<ifTouchScaryJin>("Jin");
		jin.JinSprite = new[] { Host.Sprite("devil") };
		jin.JinDead = Host.Prefab("JinDead").transform;
		jin.AppearSound = "appear"; jin.DeathSound = "death";
		ifTouchGoodGhost ghost = Tappable<ifTouchGoodGhost>("Ghost");
		ghost.GhostSprite = new[] { Host.Sprite("ghost") };
		ghost.GhostDead = Host.Prefab("GhostDead").transform;
		ghost.AppearSound = "boo"; ghost.DeathSound = "poof"; ghost.HurtAmount = 60;

		GameObject makers = new GameObject("JinMaker");
		JinMaker jm = Host.Add<JinMaker>(makers);
		jm.Jin = jin.transform; jm.Fog = Host.Prefab("Fog").transform; jm.MainCamera = cam.camera;
		jm.MaxDelay = 20; jm.MinDelay = 20;
		GhostMaker gm = Host.Add<GhostMaker>(makers);
		gm.Ghost = ghost.transform; gm.OtherObj = Host.Prefab("Mist").transform;
		gm.waitBeforeStart = 2; gm.MaxDelay = 20; gm.MinDelay = 20;
		GameObject over = new GameObject("GameOver");
		over.SetActive(false);
		GameObject player = new GameObject("Player") { tag = "Player" };
		HealthController health = Host.Add<HealthController>(player);
		health.MainCamera = cam.camera; health.GameOver = over; health.JinMaker = makers;
		GameObject score = new GameObject("Score");
		Host.Add<TextMesh>(score);
		Host.Add<MiniGameScore>(score).HealthObj = player;

		Host.Step(3);
		GameObject devil = GameObject.Find("Jin(Clone)");
		Assert.Equal("devil", devil.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.001f, cam.camera.backgroundColor.r, 5);
		Assert.Equal(1.005f, camAudio.pitch, 5);
		// A devil at x gives the camera's audio a pan of x / 2; for example, a devil at x 1 gives
		// a pan of 0.5.
		Assert.Equal(devil.transform.position.x / 2, camAudio.pan);
		Assert.Contains("AudioObject appear", Playing(audio));
		Host.TapWorld(devil.transform.position);
		Assert.False(devil);
		Assert.Equal(1, health.JinKilled);
		Assert.NotNull(GameObject.Find("JinDead(Clone)"));
		// After the kill the appear sound is gone, and death is the only audio object left.
		Assert.Equal(new[] { "AudioObject death" }, Playing(audio));
		Assert.Equal("You killed 1 Devil", score.GetComponent<TextMesh>().text);

		Host.StepUntil(() => GameObject.Find("Ghost(Clone)"));
		Host.TapWorld(GameObject.Find("Ghost(Clone)").transform.position);
		Assert.Equal(60, health.Health);
		Assert.Equal(1, health.GhostKilled);
		Assert.Equal(0.3f, blur.blurAmount, 5);
		Assert.Equal(0.04f, shake.ShakyAmount, 5);
		Host.Add<JinMiniGame>(new GameObject("Attacker")).SendMessage("Hurt", 50);
		Host.Step();
		// A Hurt of 50, sent through JinMiniGame while health is 60, ends the game: GameOver is
		// activated, the makers object is deactivated and the shake is left at 0.01.
		Assert.True(over.active);
		Assert.False(makers.active);
		Assert.Equal(0.01f, shake.ShakyAmount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SpawnDelaysShrinkToTheirFloorsTheScoreCountsDevilsAndFullHealthChangesNothing()
	{
		GameObject go = new GameObject("Makers");
		JinMaker jm = Host.Add<JinMaker>(go);
		GhostMaker gm = Host.Add<GhostMaker>(go);
		// A wait of 99 seconds keeps both makers from spawning, so only their delays change during
		// the five seconds stepped.
		jm.waitBeforeStart = gm.waitBeforeStart = 99;
		jm.MaxDelay = gm.MaxDelay = 4; jm.MinDelay = gm.MinDelay = 3;
		jm.IcreaseSpeed = gm.IcreaseSpeed = 1;
		GameObject player = new GameObject("Player");
		HealthController health = Host.Add<HealthController>(player);
		health.Health = 100; health.JinKilled = 2;
		GameObject score = new GameObject("Score");
		Host.Add<TextMesh>(score);
		Host.Add<MiniGameScore>(score).HealthObj = player;
		Host.StepSeconds(2);
		// xUnit's precision 1 compares both values rounded to one decimal, so JinDelayMax must be
		// about 2 after two seconds, down from MaxDelay 4.
		Assert.Equal(2, jm.JinDelayMax, 1);
		Host.StepSeconds(3);
		// The two makers got equal settings and must end at the same pair, 4 and 2.5, after
		// rounding to one decimal.
		Assert.Equal(new[] { 4f, 2.5f, 4f, 2.5f }, new[] { jm.JinDelayMax, jm.JinDelayMin, gm.GhostDelayMax, gm.GhostDelayMin }.Select(f => (float)System.Math.Round(f, 1)));
		// JinKilled 2 gives the plural 'Devils', where the single kill in the test above gave
		// 'Devil'.
		Assert.Equal("You killed 2 Devils", score.GetComponent<TextMesh>().text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheStarterSlowsTimeAndATapSquashesItPlaysItsSoundAndSwapsItsObjects()
	{
		MainCamera();
		GameObject go = new GameObject("Start");
		ifTouchStartMiniGame starter = Host.Add<ifTouchStartMiniGame>(go);
		AudioSource sound = go.GetComponent<AudioSource>();
		sound.clip = Sound("scream", 1);
		starter.ObjToActive = new GameObject("Game");
		starter.ObjToActive.SetActive(false);
		starter.ObjToDeactive = new GameObject("Room");
		Host.Step();
		// One step after Start the starter raises timeScale to 3; sixty frames later it has
		// dropped to 0.4, and the tap restores it to 1.
		Assert.Equal(3, Time.timeScale);
		Host.Step(60);
		Assert.Equal(0.4f, Time.timeScale);
		Host.TapWorld(Vector3.zero);
		Assert.Equal(1, Time.timeScale);
		Assert.True(sound.isPlaying);
		// Scales are compared as strings, so only the digits that Vector3.ToString prints have to
		// match.
		Assert.Equal(new Vector3(0.99f, 0.995f, 1).ToString(), go.transform.localScale.ToString());
		Host.StepSeconds(0.2f);
		Assert.Equal(new Vector3(1, 1, 1).ToString(), go.transform.localScale.ToString());
		// The squash is over by 0.2 s, but the objects swap only within the following second.
		Assert.False(starter.ObjToActive.active);
		Host.StepSeconds(1);
		Assert.True(starter.ObjToActive.active);
		Assert.False(starter.ObjToDeactive.active);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheBombCounterTicksEachSecondAndOnceStartedCountsDownFromSixty()
	{
		AudioController audio = Audio();
		audio.items.Add(new AudioItem { name = "tick", clip = Sound("tick", 9) });
		GameObject go = new GameObject("Bomb");
		UnityEngine.UI.Text text = Host.Add<UnityEngine.UI.Text>(go);
		BombCounter bomb = Host.Add<BombCounter>(go);
		bomb.AudioName = "tick";
		Host.StepSeconds(3.5f);
		// Over 3.5 s the counter starts one tick sound each second from the start, four in all,
		// while the text stays empty until StartTimer is set.
		Assert.Equal(4, Playing(audio).Length);
		Assert.Equal("", text.text);
		bomb.StartTimer = true;
		Host.Step();
		Assert.Equal("04:60", text.text);
		Host.StepSeconds(51.5f);
		// From 60, another 51.5 s leaves 8.5, shown as 08; ten seconds later the count holds at 00
		// instead of going below.
		Assert.Equal("04:08", text.text);
		Host.StepSeconds(10);
		Assert.Equal("04:00", text.text);
	}
}
