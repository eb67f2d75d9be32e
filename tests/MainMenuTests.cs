/*
 * Drives the main menu that MainMenuScene builds, finding each button by its order among the GUI
 * draws and tapping it at its centre. Each choice is judged by the level that loads, the audio
 * volume, the fade overlay and the quit count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu as the example builds it: touchMenu, FadeOut, FadeOutAudioMenu and Vinteg on the camera.
public class MainMenuTests : Scene
{
	static touchMenu Menu()
	{
		touchMenu menu = MainMenuScene.Build("01.SunChurch");
		// Two frames let the menu draw its buttons before Button reads them.
		Host.Step(2);
		return menu;
	}

	static Host.Drawn Button(int index) { return Host.Gui.Where(d => d.Kind == "Button").ElementAt(index); }

	static void Tap(Host.Drawn button)
	{
		Vector2 at = MainMenuScene.Centre(button);
		Host.Tap(at.x, at.y);
	}

	/// <summary>
	/// Steps up to 600 frames until any level has loaded, and reports whether one did.
	/// </summary>
	static bool Leaves() { return Host.StepUntil(() => Application.loadedLevelName != "", 600); }

	[Fact]
	public void NewGamePlaysItsSoundFadesMusicAndScreenAndLoadsTheFirstLevel()
	{
		touchMenu menu = Menu();
		Tap(Button(1));
		AudioSource start = menu.GetComponentsInChildren<AudioSource>()[1];
		Assert.True(start.isPlaying);
		Assert.Equal("start", start.clip.name);
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		Assert.True(Host.StepUntil(() => AudioListener.volume < 0.5f, 600));
		// Partway through the fade no level has loaded yet; the load comes only after the black
		// overlay has risen and the volume has fallen.
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(Host.Gui.First(d => d.Texture && d.Texture.name == "black").Color.a > 0.5f);
		Assert.True(Leaves());
		Assert.Equal("01.SunChurch", Application.loadedLevelName);
		Assert.Equal(0, AudioListener.volume);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OptionsLoadsExtrasAndResumeNeedsASave()
	{
		Menu();
		// Without a save, the resume button is drawn in the 'disable' style, and a tap on it loads
		// nothing for five seconds.
		Assert.Equal("disable", Button(0).Style);
		Tap(Button(0));
		Host.StepSeconds(5);
		Assert.Equal("", Application.loadedLevelName);
		Tap(Button(2));
		Assert.True(Leaves());
		Assert.Equal("04.Extra", Application.loadedLevelName);

		Host.Reset();
		Application.LoadLevel("02.OpeningLastDoor");
		Host.Step();
		// A save made from 02.OpeningLastDoor turns the resume button to 'menustyle' and makes it
		// load that level.
		LevelSerializer.SaveGame("Game");
		Application.LoadLevel("03.MainMenu");
		Host.Step();
		Menu();
		Assert.Equal("menustyle", Button(0).Style);
		Tap(Button(0));
		Assert.True(Host.StepUntil(() => Application.loadedLevelName != "03.MainMenu", 600));
		Assert.Equal("02.OpeningLastDoor", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeAsksBeforeQuittingAndNoGoesBackToTheMenu()
	{
		Menu();
		Host.Key(KeyCode.Escape);
		Host.Step(2);
		// Escape replaces the menu with an 'exit' label and four buttons, none in 'menustyle';
		// button 1 brings the menu back without quitting, and button 0 quits.
		Assert.Equal("exit", Host.Gui.Single(d => d.Kind == "Label").Style);
		Assert.Equal(4, Host.Gui.Count(d => d.Kind == "Button"));
		Assert.DoesNotContain(Host.Gui, d => d.Style == "menustyle");
		Tap(Button(1));
		Host.StepSeconds(1);
		Assert.Contains(Host.Gui, d => d.Style == "menustyle");
		Assert.Equal(0, Host.Quits);

		Host.Key(KeyCode.Escape);
		Host.Step(2);
		Tap(Button(0));
		Host.StepSeconds(1);
		Assert.Equal(1, Host.Quits);

		Host.Reset();
		Menu();
		Tap(Button(3));
		Assert.Equal(1, Host.Quits);
	}
}
