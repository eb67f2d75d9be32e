/*
 * Checks the animation helper scripts by their effect on a character's clips and animator values:
 * each test attaches helpers with Host.Add, advances the scene with Host.Step or StepSeconds,
 * sends animation-event messages with SendMessage, asserts what results and ends by requiring an
 * empty Host.Errors.
 */
using UnityEngine;
using Xunit;

public class AnimationHelperTests : Scene
{
	[Fact]
	public void AnimationEventsSwitchLoopAndSpeedTheCharactersClips()
	{
		GameObject sina = new GameObject("Sina");
		Animation anim = Host.Add<Animation>(sina);
		anim.AddClip(Host.Clip("Idle", 1, WrapMode.Loop), "Idle");
		anim.AddClip(Host.Clip("SinaDlook", 2, WrapMode.Loop), "SinaDlook");
		anim.clip = Host.Clip("Idle", 1, WrapMode.Loop);
		anim.Play();
		ChangeAnimByAnim change = Host.Add<ChangeAnimByAnim>(sina);
		change.MinTimes = change.MaxTimes = 2;
		Host.Add<KeepLoop>(sina);
		ChangeAnimationSpeedByEvent speed = Host.Add<ChangeAnimationSpeedByEvent>(sina);
		speed.MinSpeed = 0.5f; speed.MaxSpeed = 0.7f;
		Host.Add<AnimPos>(sina);
		Host.Step();

		sina.SendMessage("AnimationSpeed", 2f);
		Assert.Equal(2, anim["Idle"].speed);
		// AnimationSpeed is expected to set the current clip's speed to the value sent, and
		// RandomSpeed to draw one between MinSpeed and MaxSpeed, here 0.5 to 0.7.
		sina.SendMessage("RandomSpeed", 0f);
		Assert.InRange(anim["Idle"].speed, 0.5f, 0.7f);
		sina.SendMessage("ChangeAnimToLoop", "SinaDlook");
		Assert.True(anim.IsPlaying("SinaDlook"));
		Host.StepSeconds(1.5f);
		sina.SendMessage("Loop", 8);
		// Sent 1.5 s into the 2 s looping SinaDlook, Loop is expected to leave that state's time
		// at 0.5.
		Assert.Equal(0.5f, anim["SinaDlook"].time);
		Host.StepSeconds(1);
		Assert.True(anim.IsPlaying("SinaDlook"));
		// With MinTimes and MaxTimes both 2, the first two ChangeAnimaToOnce messages are expected
		// only to count, Times 1 then 2, and the third to play Wave and reset Times, so Times
		// follows i % 3: 1, 2, 0.
		for (int i = 1; i <= 3; i++) {
			Assert.False(anim.IsPlaying("Wave"));
			sina.SendMessage("ChangeAnimaToOnce", "Wave");
			Assert.Equal(i % 3, change.Times);
		}
		Assert.True(anim.IsPlaying("Wave"));
		sina.SendMessage("myyy", 3);
		Assert.Equal(3, sina.GetComponent<AnimPos>().Positionn);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnimatorsTakeTheirPositionAndStatesFromTheirHelpers()
	{
		GameObject[] all = SoundTests.Asleep("Fonos", "Ghost", "Door", "Lever", "Cat");
		Animator fonos = Host.Add<Animator>(all[0]), ghost = Host.Add<Animator>(all[1]), door = Host.Add<Animator>(all[2]);
		all[0].transform.position = new Vector3(3, 0, 0);
		Host.Add<ControlFonos1>(all[0]);
		Host.Add<PlayAnimator>(all[1]).PosNumber = 2;
		Host.Add<AnimPositionSetter>(all[2]).AnimPosNumber = 5;
		AnimPositionSetter lever = Host.Add<AnimPositionSetter>(all[3]);
		lever.AnimPosNumber = 7; lever.TargetObject = all[1];
		Animation cat = Host.Add<Animation>(all[4]);
		PlayObjectAnimation play = Host.Add<PlayObjectAnimation>(all[3]);
		play.Objectt = all[4]; play.AnimName = "Jump";
		SoundTests.Wake(all);
		Assert.True(cat.IsPlaying("Jump"));
		Host.Step();
		// The ghost's own PlayAnimator asks for 2, but the lever's setter targets the ghost and
		// its 7 is expected; the door keeps its setter's 5, and Fonos at x = 3 reads 4.
		Assert.Equal(new[] { 4, 7, 5 }, new[] { fonos.GetInteger("Position"), ghost.GetInteger("Position"), door.GetInteger("Position") });
		Host.StepSeconds(1);
		Assert.False(cat.IsPlaying("Jump"));
		play.enabled = false;
		play.enabled = true;
		Assert.True(cat.IsPlaying("Jump"));

		all[0].transform.position = new Vector3(1.2f, 0, 0);
		Host.Step();
		Assert.Equal(0, fonos.GetInteger("Position"));
		fonos.SetInteger("Position", 4);
		Host.Step();
		Assert.Equal(4, fonos.GetInteger("Position"));

		ChangeAnimByAnimator change = Host.Add<ChangeAnimByAnimator>(all[1]);
		change.MinTimes = change.MaxTimes = 1;
		all[1].SendMessage("ChangeAnimaToOnce", "Scream");
		Assert.Equal(1, change.Times);
		all[1].SendMessage("ChangeAnimaToOnce", "Scream");
		// A second Scream, with the count fixed at 1, is expected to leave Times at 0, the ghost
		// in Scream and its normalized time at 0.5.
		Assert.Equal((0, "Scream", 0.5f), (change.Times, Host.State(ghost), ghost.GetCurrentAnimatorStateInfo(0).normalizedTime));
		all[1].SendMessage("ChangeAnimToLoop", "Float");
		Assert.Equal("Float", Host.State(ghost));
		Assert.Empty(Host.Errors);
	}
}
