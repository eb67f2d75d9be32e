/*
 * Tests the first screen's two sound buttons and the intro scene that follows. After its click,
 * "on" sets the listener volume to 1. "off" leaves it silent once the intro loads. Either choice
 * reaches the intro, whose movie plays only when sound is on. Escape on this screen quits.
 */
using UnityEngine;
using Xunit;

public class SoundChoiceTests : MenuScene
{
	// The sound choice ("on" at GUI y 200..260, "off" at 300..360), then the intro movie scene.
	static DisableAllSound Choice(string afterMovie)
	{
		// A load of "01.Present" builds a PlayMovie that leads to afterMovie.
		Host.Scenes["01.Present"] = () => Built<PlayMovie>(m => { m.MovieName = "intro.mp4"; m.LevelToGo = afterMovie; });
		return Built<DisableAllSound>(d => {
			d.SoundClip = Sound("click", 0.5f);
			// Both buttons span x 300..500, so x 400 hits either one. GUI y 230 hits "on" and 330
			// hits "off".
			d.ButtonLeft = 300; d.ButtonUp = 200; d.ButtonUp2 = 300; d.ButtonWidth = 200; d.ButtonHeight = 60;
		});
	}

	[Fact]
	public void SoundOnClicksThenTurnsTheVolumeFullAndTheIntroPlaysItsMovieBeforeTheMenu()
	{
		AudioSource click = Choice("02.MenuSound").GetComponent<AudioSource>();
		TapGui(400, 230);
		Assert.True(click.isPlaying);
		Assert.Equal("click", click.clip.name);
		Host.StepSeconds(0.4f);
		// By 0.4 s the volume is already 1, but no level has loaded yet.
		Assert.Equal((1f, ""), (AudioListener.volume, Loaded()));
		Assert.True(Host.StepUntil(() => Loaded() == "01.Present", 30));
		Assert.Equal(1, AudioListener.volume);
		Host.Step();
		Assert.Equal(new[] { "intro.mp4" }, Host.Movies);
		Host.StepSeconds(0.4f);
		Assert.Equal("01.Present", Loaded());
		Host.StepSeconds(0.2f);
		Assert.Equal("02.MenuSound", Loaded());

		Built<PlayMovie>(m => m.LevelToGo = "Skipped");
		Press(KeyCode.Escape);
		Assert.Equal("Skipped", Loaded());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundOffSilencesAndSkipsTheMovieAndEscapeQuits()
	{
		DisableAllSound choice = Choice("02.MenuSound");
		Press(KeyCode.Escape);
		Assert.Equal(1, Host.Quits);
		TapGui(400, 330);
		Assert.False(choice.GetComponent<AudioSource>().isPlaying);
		Host.StepSeconds(1);
		Assert.Equal((1f, ""), (AudioListener.volume, Loaded()));
		Assert.True(Host.StepUntil(() => Loaded() == "01.Present", 30));
		// The volume reads 1 until the intro loads, and only then drops to 0 for the off choice.
		Assert.Equal(0, AudioListener.volume);
		Host.Step();
		Assert.Equal("02.MenuSound", Loaded());
		Assert.Empty(Host.Movies);
		Assert.Empty(Host.Errors);
	}
}
