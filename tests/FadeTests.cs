/*
 * Tests the fade scripts by reading what they draw rather than their fields. Cover returns the
 * alpha of the first DrawTexture call at a GUI depth, or null when nothing is drawn there, so an
 * alpha of 0 and no cover at all can be told apart. Each test steps time and checks that alpha
 * rises, holds and falls, and whether the script disables itself at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FadeTests : Scene
{
	static readonly Texture2D Black = Host.Texture("black");

	/// <summary>
	/// The default depth -1000 is the one read for FadeControl, the cinematic fade and
	/// FadeOutGoLevel; the FadeIn checks read -400 and -450.
	/// </summary>
	static float? Cover(int depth = -1000) { return Host.Gui.FirstOrDefault(d => d.Depth == depth && d.Kind == "DrawTexture")?.Color.a; }

	[Fact]
	public void ADoorFadeDarkensTheScreenHoldsThenClearsAndTurnsFadeControlOff()
	{
		Level();
		FadeControl fade = Camera.main.GetComponent<FadeControl>();
		fade.fadeOutTexture = Black;
		fade.enabled = true;
		// The cover is half dark at 0.5 s and black at 1 s. It holds, is back to half at 2.4 s,
		// and by 3 s FadeControl is off with alpha 0 and nothing drawn.
		fade.StartCoroutine(fade.fadeOut());
		Host.StepSeconds(0.5f);
		Assert.Equal(0.5f, Cover().Value, 1);
		Host.StepSeconds(0.5f);
		Assert.Equal(1, Cover());
		Host.StepSeconds(1.4f);
		Assert.Equal(0.5f, Cover().Value, 1);
		Host.StepSeconds(0.6f);
		Assert.False(fade.enabled);
		Assert.Equal(0, fade.alpha);
		Assert.Null(Cover());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FadeControlHoldsBlackWithoutTimeClearsOnFadeInAndAnAnimationPicksItsWayOnEnable()
	{
		Level();
		FadeControl fade = Camera.main.GetComponent<FadeControl>();
		fade.enabled = true;
		fade.fadeSpeed = 2;
		// fadeOutNoTime keeps the cover black through 3 s, and fadeIn clears it and disables the
		// script within 0.6 s.
		fade.fadeOutNoTime();
		Host.StepSeconds(3);
		Assert.Equal(1, Cover());
		fade.fadeIn();
		Host.StepSeconds(0.6f);
		Assert.False(fade.enabled);

		// With IsItAnimation set, enabling the script fades alpha up to 1. With IsItFadeIn also
		// set, enabling fades alpha to 0 and turns the script off.
		fade.IsItAnimation = true;
		fade.enabled = true;
		Host.StepSeconds(0.6f);
		Assert.Equal(1, fade.alpha);
		fade.enabled = false;
		fade.IsItFadeIn = true;
		fade.enabled = true;
		Host.StepSeconds(0.6f);
		Assert.False(fade.enabled);
		Assert.Equal(0, fade.alpha);
	}

	[Fact]
	public void FadeInsClearTheirCoverAndTheCinematicFadeHoldsUntilToldAndStaysOn()
	{
		GameObject screen = new GameObject("Screen");
		FadeIn fadeIn = Host.Add<FadeIn>(screen);
		fadeIn.FadeSpeed = 2; fadeIn.Red = 1;
		Host.Add<FadeIn400>(screen).FadeSpeed = 1;
		FadeInOutCinematic cinematic = Host.Add<FadeInOutCinematic>(screen);
		cinematic.fadeSpeed = 2;
		Host.StepSeconds(0.25f);
		// After 0.25 s the -400 cover is at 0.6 with a red channel of 1 from Red, and the -450
		// cover is at 0.85. One second later the FadeIn has disabled itself and draws nothing.
		Assert.Equal(0.6f, Cover(-400).Value, 2);
		Assert.Equal(1, Host.Gui.First(d => d.Depth == -400).Color.r);
		Assert.Equal(0.85f, Cover(-450).Value, 2);
		Host.StepSeconds(1);
		Assert.False(fadeIn.enabled);
		Assert.Null(Cover(-400));
		Assert.Equal(1, Cover());

		// The cinematic fade clears on fadeIn. On fadeOut it reaches black in 0.5 s, is clear
		// again 2 s later, and stays enabled throughout.
		cinematic.fadeIn();
		Host.StepSeconds(0.6f);
		Assert.Equal(0, Cover());
		cinematic.StartCoroutine(cinematic.fadeOut());
		Host.StepSeconds(0.5f);
		Assert.Equal(1, Cover());
		Host.StepSeconds(2);
		Assert.Equal(0, Cover());
		Assert.True(cinematic.enabled);
	}

	[Fact]
	public void FadeOutGoLevelTakesPictureAndSoundDownThenLoadsItsLevelAndOpacityFadesASprite()
	{
		GameObject end = new GameObject("End");
		FadeOutGoLevel go = Host.Add<FadeOutGoLevel>(end);
		go.fadeSpeed = 5;
		go.LevelToGo = "Menu";
		// The listener volume starts at 0.2 and is 0.375 after one second, while the cover is half
		// dark.
		AudioListener.volume = 0.2f;
		SpriteRenderer sprite = Host.Add<SpriteRenderer>(new GameObject("Ghost"));
		sprite.color = new Color(1, 1, 1, 0);
		opacity rise = Host.Add<opacity>(sprite.gameObject);
		// opacity waits one second, then raises the sprite's alpha at speed 1 up to OpacityLimit
		// 0.5. Once increase is cleared, it lowers alpha back to 0.
		rise.wait = 1; rise.increase = true; rise.speed = 1; rise.OpacityLimit = 0.5f;
		Host.StepSeconds(1);
		Assert.Equal(0.5f, Cover().Value, 1);
		Assert.Equal(0.375f, AudioListener.volume, 0.01f);
		Assert.Equal(0, sprite.color.a);
		Host.StepSeconds(1);
		Assert.Equal(1, Cover());
		Assert.Equal(0.5f, sprite.color.a, 1);
		rise.increase = false;
		Host.StepSeconds(0.5f);
		Assert.Equal(0, sprite.color.a, 1);
		// The level is still unloaded 2.5 s in, and Menu is loaded one second later.
		Assert.Equal(string.Empty, Application.loadedLevelName);
		Host.StepSeconds(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}
}
