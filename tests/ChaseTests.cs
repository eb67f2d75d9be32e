/*
 * Checks the Jin scripts of the chase: each test builds a Jin with its clips, attaches a walker, a
 * cinematic mover or a trapped helper, steps the scene, and asserts position, playing clip,
 * sounds, level loads and hand-overs.
 */
using UnityEngine;
using Xunit;

public class ChaseTests : Scene
{
	// A Jin at x with the clips its chase plays: (name, length, looping).
	static GameObject Jin(float x, params (string name, float length, bool loop)[] clips)
	{
		GameObject go = Thing("Jin", x);
		go.SetActive(false);
		Animation anim = Host.Add<Animation>(go);
		foreach (var c in clips) anim.AddClip(Host.Clip(c.name, c.length, c.loop ? WrapMode.Loop : WrapMode.Once), c.name);
		return go;
	}

	[Fact]
	public void TheJinRunsLeftSavesYellsJumpsAheadAndCatchingThePlayerEndsTheGame()
	{
		Application.LoadLevel("07.Chase");
		Host.Step();
		GameObject player = Level(-60);
		Audio("yell");
		GameObject jin = Jin(-30, ("JinRun", 1, true), ("JinGetSinaA", 1, false));
		JinWalker walker = Host.Add<JinWalker>(jin);
		walker.speed = 0.1f; walker.Player = player;
		jin.SetActive(true);
		Host.Step(2);
		Assert.True(jin.animation.IsPlaying("JinRun"));
		// At speed 0.1 two steps move the Jin from -30 to -30.2, 0.1 to the left each step.
		Assert.Equal(-30.2f, jin.transform.position.x, 4);
		Assert.NotNull(GameObject.Find("AudioObject yell"));
		Assert.False(Camera.main.GetComponent<TouchPauseMenu>().enabled);
		Host.StepSeconds(1);
		Assert.True(LevelSerializer.CanResume);
		Assert.True(Host.StepUntil(() => jin.transform.position.x < -41, 200));
		// Once past x = -41 the Jin is expected at -52.34501 in that same step: a jump ahead, not
		// a 0.1 step.
		Assert.Equal(-52.34501f, jin.transform.position.x, 4);
		Assert.True(Host.StepUntil(() => !player.GetComponent<PointGo2>().enabled, 200));
		Assert.True(jin.transform.position.x < -59.5f);
		Assert.True(jin.animation.IsPlaying("JinGetSinaA"));
		Host.StepSeconds(0.35f);
		Assert.Equal("07.Chase", Application.loadedLevelName);
		Host.StepSeconds(0.05f);
		// The game-over level is expected between 0.35 s and 0.4 s after the catch, not before.
		Assert.Equal("08.GameOver", Application.loadedLevelName);
		Host.Step();
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheJinMovesOnlyWhileItsRunPlaysAndYellsAgainAfterSevenToTwelveSeconds()
	{
		Audio().items.Add(new AudioItem { name = "yell", clip = Sound("yell", 30) });
		GameObject jin = Jin(0, ("JinRun", 0.5f, false));
		JinWalker walker = Host.Add<JinWalker>(jin);
		walker.speed = 0.01f; walker.Player = Thing("Player", -90);
		jin.SetActive(true);
		Host.StepSeconds(6.9f);
		// -0.29 is 29 moves of 0.01: the Jin stops once its 0.5 s run, which does not loop, has
		// ended.
		Assert.Equal(-0.29f, jin.transform.position.x, 3);
		Assert.Single(jin.GetComponentsInChildren<AudioSource>());
		Host.StepSeconds(5.2f);
		// One yell comes at the start and a second between 6.9 s and 12.1 s, giving two sources.
		Assert.Equal(2, jin.GetComponentsInChildren<AudioSource>().Length);
	}

	[Fact]
	public void TheCinematicJinPlaysItsClipsInTurnRunsToItsMarkAndHandsOverWhileTheTrappedJinPlaysItsTrap()
	{
		GameObject jin = Jin(6, ("JinGoUp", 1, false), ("JinCinematicA", 1, false), ("JinRun", 1, true));
		JinAnimat animat = Host.Add<JinAnimat>(jin);
		animat.speed = 0.1f;
		animat.JinMain = new GameObject("JinMain");
		animat.JinMain.SetActive(false);
		GameObject trapped = Jin(0, ("JinRun", 1, true), ("JinInTrap", 1, false));
		Host.Add<JinWillDie>(trapped);
		jin.SetActive(true);
		trapped.SetActive(true);
		Host.Step();
		Assert.True(jin.animation.IsPlaying("JinGoUp"));
		Assert.True(trapped.animation.IsPlaying("JinInTrap"));
		Assert.False(trapped.animation.IsPlaying("JinRun"));
		Host.StepSeconds(1.5f);
		Assert.True(jin.animation.IsPlaying("JinCinematicA"));
		Assert.Equal(6, jin.transform.position.x);
		Host.StepSeconds(1);
		Assert.True(jin.transform.position.x < 6);
		Host.StepSeconds(2);
		// The cinematic Jin holds at x = 6 through its first two clips, then runs left and is
		// expected to stop on its mark at 3.2 with JinMain still inactive.
		Assert.Equal(3.2f, jin.transform.position.x, 4);
		Assert.True(jin);
		Assert.False(animat.JinMain.active);
		Host.StepSeconds(3.1f);
		// About 7.6 s in, the cinematic Jin is expected to be gone and JinMain active, handing the
		// chase over.
		Assert.False(jin);
		Assert.True(animat.JinMain.active);
		Assert.Empty(Host.Errors);
	}
}
