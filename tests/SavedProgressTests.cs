/*
 * Checks that a tapped item is stored only once and later turns its picture white, that a stored
 * int is read back from the prefs file, and that the level saved on leaving is the one Continue
 * loads. Each test wakes its components with MenuScene's Built after their fields are set. It then
 * advances the host clock with Step and StepSeconds and reads the host's log, GUI draws and loaded
 * level name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavedProgressTests : MenuScene
{
	// A sprite, black until PlayerPrefItemFound finds its int stored.
	static SpriteRenderer Found(string pref, int value)
	{
		// The sprite goes on the object before PlayerPrefItemFound, so it is already there when
		// that component wakes. The single Step lets the component run a frame before the colour
		// is read.
		GameObject go = new GameObject("Found");
		Host.Add<SpriteRenderer>(go).color = Color.black;
		Built<PlayerPrefItemFound>(f => { f.PrefName = pref; f.PrefValue = value; }, go);
		Host.Step();
		return go.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Single fails the test if the "Item 3" label is missing or drawn more than once.
	/// </summary>
	static float PopUp() { return Host.Gui.Single(d => d.Text == "Item 3").Color.a; }

	[Fact]
	public void ATappedItemIsStoredOncePopsUpSoundsAndGoesAndItsPictureTurnsWhite()
	{
		MainCamera();
		GameObject flare = new GameObject("Flare");
		GameObject item = Thing("Item", 2);
		Host.Add<SpriteRenderer>(item);
		Host.Add<AudioSource>(item).clip = Sound("found", 1);
		Built<ifTouchSetPref>(p => { p.ItemNumber = 3; p.Text = "Item "; p.flare = flare; }, item);
		// The item's box sits at x 2, so this tap lands on it, and the log gets its item number
		// "3".
		Host.TapWorld(new Vector3(2, 0, 0));
		Assert.Equal(new[] { "3" }, Host.Log);
		Host.StepSeconds(0.3f);
		Assert.InRange(PopUp(), 0.1f, 0.9f);
		// A second tap on the same item must not add to the log: the Single check further down
		// expects one entry.
		Host.TapWorld(new Vector3(2, 0, 0));
		Host.StepSeconds(0.5f);
		Assert.Equal(1, PopUp());
		Assert.False(item.audio.isPlaying);
		Host.StepSeconds(0.7f);
		Assert.True(item.audio.isPlaying);
		Assert.True(flare.active);
		Host.StepSeconds(1);
		Assert.False(flare.active || item.GetComponent<SpriteRenderer>().enabled);
		Host.StepSeconds(1.7f);
		Assert.Equal(0, PopUp());
		Host.StepSeconds(0.3f);
		// A destroyed Unity object compares as false, so this passes only once the item is gone.
		Assert.False(item);
		Assert.Single(Host.Log);
		// A new PlayerPrefItemFound for "item3" with value 3 shows white, so the tap stored that
		// int under that name.
		Assert.Equal(Color.white, Found("item3", 3).color);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AStoredIntIsSavedAndOnlyAMatchTurnsThePictureWhite()
	{
		// A fresh temp file as the prefs store keeps values from other tests from matching.
		Host.PrefsFile = Path.GetTempFileName();
		Assert.Equal(Color.black, Found("done", 2).color);
		Built<PlayerPrefSetOnEnable>(p => { p.PrefName = "done"; p.PrefValue = 2; });
		Host.Reset();
		// After Reset the picture is still black. The test expects the saved value to count only
		// once the path is assigned again on the next line.
		Assert.Equal(Color.black, Found("done", 2).color);
		Host.PrefsFile = Host.PrefsFile;
		// Value 1 stays black and value 2 turns white, so only an exact match of the stored int
		// counts.
		Assert.Equal(Color.black, Found("done", 1).color);
		Assert.Equal(Color.white, Found("done", 2).color);
	}

	[Fact]
	public void TheLevelsSaveIsWhatContinueLoadsAndExitGoesToTheMenu()
	{
		// A menu with Continue at x -3 and Exit at x 3.
		Host.Scenes["02.MenuSound"] = () => {
			MainCamera();
			Host.Add<TouchToLoad>(Thing("Continue", -3)).continuee = true;
			Host.Add<TouchToLoad>(Thing("Exit", 3)).exit = true;
		};
		Host.Scenes["06.Level2"] = () => Host.Add<BtnFunction>(new GameObject("Buttons"));
		Host.Scenes["02.MenuSound"]();
		Host.TapWorld(new Vector3(-3, 0, 0));
		// Before any level has been saved, Continue loads nothing and the loaded name stays empty.
		Assert.Equal("", Loaded());
		Host.TapWorld(new Vector3(3, 0, 0));
		Assert.Equal("02.MenuSound", Loaded());
		Enter("06.Level2");
		GameObject.Find("Buttons").GetComponent<BtnFunction>().Exit();
		// Exit is expected to have reached the menu within 3.1 seconds.
		Host.StepSeconds(3.1f);
		Assert.Equal("02.MenuSound", Loaded());
		Host.TapWorld(new Vector3(-3, 0, 0));
		// Continue now loads the level that Exit was called from.
		Assert.Equal("06.Level2", Loaded());
		Assert.Empty(Host.Errors);
	}
}
