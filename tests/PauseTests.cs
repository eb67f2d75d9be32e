/*
 * Checks the touch pause menu of a level, the keyboard PauseMenu and the level buttons of
 * BtnFunction by pressing keys, tapping GUI points and stepping time. Each check then reads the
 * pause state, timeScale, the drawn buttons and which scene has loaded. Paused lays out the touch
 * menu with fixed offsets so the taps below can be aimed at its rows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : MenuScene
{
	// A level whose pause menu has five buttons at GUI x 20..220, left of the player,, y 100, 180, 260 and 340 (two).
	static TouchPauseMenu Paused()
	{
		Level();
		TouchPauseMenu menu = Camera.main.GetComponent<TouchPauseMenu>();
		menu.SoundClip = Sound("click", 0.5f);
		menu.FaseleLeft = 20; menu.FaseleUp = 100; menu.FaseleDokme2 = 80; menu.FaseleDokme3 = 160; menu.FaseleDokme4 = 240;
		menu.TulDokme = 200; menu.ErtefaDokme = 60;
		menu.Dokme1 = "Resume"; menu.Dokme2 = "Restart"; menu.Dokme3 = "Help"; menu.Dokme41 = "Sound"; menu.Dokme42 = "Mute";
		return menu;
	}

	/// <summary>
	/// Texts of the buttons drawn in the current frame; the list is empty once the menu is closed.
	/// </summary>
	static string[] Buttons() { return Host.Gui.Where(d => d.Kind == "Button" && d.Text != null).Select(d => d.Text).ToArray(); }

	[Fact]
	public void TheBackKeyPausesTheLevelWithItsMenuWhoseButtonsClickAndResumes()
	{
		TouchPauseMenu menu = Paused();
		Press(KeyCode.Escape);
		Assert.True(menu.isPaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Resume", "Restart", "Help", "Sound", "Mute" }, Buttons());
		AudioSource click = menu.GetComponent<AudioSource>();
		// Row tops are FaseleUp 100 plus 0, 80, 160 and 240. Each tap lands 30 below a row's top,
		// for example 290 = 100 + 160 + 30 for the third row, and must play the click.
		foreach (float y in new[] { 130, 210, 290, 370 }) {
			click.Stop();
			TapGui(100, y);
			Assert.True(click.isPlaying);
		}
		Press(KeyCode.Escape);
		Assert.False(menu.isPaused);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Buttons());
		Host.StepSeconds(1);
		Assert.Equal(0, GameObject.Find("Player").transform.position.x);	// the taps on the menu were no walk
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PausingHidesTheDescriptionAndTheSwapButtonAndACutsceneTurnsThePauseMenuOff()
	{
		TouchPauseMenu menu = Paused();
		GameObject player = GameObject.Find("Player");
		Host.Add<ObjectSimple>(Thing("Chair", 1)).objectDescription.Add(new objectDescriptClass { itemDesc = "Old chair" });
		KhMove kh = Host.Add<KhMove>(new GameObject("Kh"));
		kh.Player = player.transform; kh.ChangeAbility = true; kh.KhIcon = Host.Texture("kh");
		Host.TapWorld(new Vector3(1, 0, 0));
		Host.StepSeconds(1);
		Assert.NotNull(Drawn("Old chair"));
		Assert.Contains(Host.Gui, d => d.Texture == kh.KhIcon && d.X == 12 && d.Y == 410);
		Press(KeyCode.Escape);
		Host.Step();
		Assert.Null(Drawn("Old chair"));
		Assert.DoesNotContain(Host.Gui, d => d.Texture == kh.KhIcon);

		Press(KeyCode.Escape);
		// Adding DisablePauseMenu is expected to hide the inventory at once and to make Escape do
		// nothing.
		Host.Add<DisablePauseMenu>(new GameObject("Cutscene"));
		Assert.False(Camera.main.GetComponent<Inventory>().Showing);
		Press(KeyCode.Escape);
		Assert.False(menu.enabled || menu.isPaused);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheKeyboardPauseMenuMovesItsSelectionWithWrapAndReturnPicks()
	{
		PauseMenu menu = Built<PauseMenu>(m => { });
		Press(KeyCode.Escape);
		Assert.Equal((true, 0f), (menu.isPaused, Time.timeScale));
		// W at index 0 wraps to 3 and S at 3 wraps to 0, so the menu has four entries; UpArrow and
		// DownArrow move like W and S.
		foreach ((KeyCode key, int index) in new[] { (KeyCode.W, 3), (KeyCode.UpArrow, 2), (KeyCode.DownArrow, 3), (KeyCode.S, 0), (KeyCode.S, 1) }) {
			Press(key);
			Assert.Equal(index, menu.selectedIndex);
		}
		// Return on index 1 resumes and restores timeScale 1.
		Press(KeyCode.Return);
		Assert.Equal((false, 1f), (menu.isPaused, Time.timeScale));
		Press(KeyCode.Escape);
		Press(KeyCode.S);
		Press(KeyCode.S);
		Press(KeyCode.Return);
		Assert.Equal(("05.Level1", 1f), (Loaded(), Time.timeScale));
		menu = Built<PauseMenu>(m => { });
		Press(KeyCode.Escape);
		Press(KeyCode.W);
		Press(KeyCode.Return);
		Assert.Equal("03.MainMenu", Loaded());
		menu = Built<PauseMenu>(m => { });
		// Keys pressed before any pause must leave the menu untouched, so Escape still pauses it
		// afterwards.
		Press(KeyCode.W);
		Press(KeyCode.Return);	// in play, before the pause
		Press(KeyCode.Escape);
		Host.Step(2);
		Assert.True(menu && menu.isPaused);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheLevelButtonsRestartAfterTheirSoundOrSaveAndLeaveOnce()
	{
		int builds = 0;
		Host.Scenes["05.Level1"] = () => {
			builds++;
			Paused();
			Audio("btn");
			Host.Add<BtnFunction>(new GameObject("Buttons")).AudioName = "btn";
		};
		Enter("05.Level1");
		Press(KeyCode.Escape);
		// Reset is expected to put timeScale back to 1 and start the btn sound; the level is
		// rebuilt only between 2.9 and 3.1 s later.
		GameObject.Find("Buttons").GetComponent<BtnFunction>().Reset();
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("AudioObject btn"));
		Host.StepSeconds(2.9f);
		Assert.Equal(1, builds);
		Host.StepSeconds(0.2f);
		Assert.Equal(("05.Level1", 2), (Loaded(), builds));

		BtnFunction buttons = GameObject.Find("Buttons").GetComponent<BtnFunction>();
		buttons.Exit();
		Host.StepSeconds(1);
		// The second Exit, one second after the first, does not push the load back: 02.MenuSound
		// still loads 2.9 to 3.1 s after the first call, and no btn audio object is present.
		buttons.Exit();
		Assert.Null(GameObject.Find("AudioObject btn"));
		Host.StepSeconds(1.9f);
		Assert.Equal("05.Level1", Loaded());
		Host.StepSeconds(0.2f);
		Assert.Equal("02.MenuSound", Loaded());

		Assert.Empty(Host.Errors);
	}
}
