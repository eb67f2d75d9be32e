/*
 * Tests the menu scripts and other GUI-driven scripts on a MenuScene. Extras builds an ExtraMenu
 * whose button rectangles come from its spacing fields. TapGui clicks GUI coordinates, Loaded
 * reports the current scene, and Host.Urls collects opened links. Together they check that each
 * button plays its click first and acts only after a delay, that the back and menu keys change
 * scene or quit, and that TextStatic and ifTouch3dText respond to taps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExtrasTests : MenuScene
{
	// The extras menu: its four buttons at GUI x 300..500, y 100, 180, 260 and 340, 60 high.
	static ExtraMenu Extras()
	{
		// FaseleUp 100 plus the FaseleDokme2 to 4 offsets of 80, 160 and 240 gives button tops of
		// 100, 180, 260 and 340. FaseleLeft 300 plus TulDokme 200 gives the right edge of 500.
		return Built<ExtraMenu>(m => {
			m.SoundClip = Sound("click", 0.5f); m.MizaneSeda = 0.7f; m.aTexture = Host.Texture("logo");
			m.FaseleLeft = 300; m.FaseleUp = 100; m.FaseleDokme2 = 80; m.FaseleDokme3 = 160; m.FaseleDokme4 = 240;
			m.TulDokme = 200; m.ErtefaDokme = 60; m.Dokme1 = "Help"; m.Dokme2 = "Credits"; m.Dokme3 = "About"; m.Dokme4 = "More";
		});
	}

	[Fact]
	public void TheCreditsButtonClicksThenTheCreditsScrollUpAndReturnToTheExtras()
	{
		// Registering a builder for 06.Credit makes loading that scene create a Credit with Speed
		// 2 and CreditExit 3.
		Host.Scenes["06.Credit"] = () => Built<Credit>(c => { c.Speed = 2; c.CreditExit = 3; });
		AudioSource click = Extras().GetComponent<AudioSource>();
		// y 210 lies within the second button (180 to 240), Credits, and the click plays at
		// MizaneSeda 0.7.
		TapGui(400, 210);
		Assert.True(click.isPlaying);
		Assert.Equal(0.7f, click.volume);
		Assert.True(Host.StepUntil(() => Loaded() == "06.Credit", 60));
		Host.Step();
		Transform credits = GameObject.Find("Credit").transform;
		Host.StepSeconds(1);
		// After one second at Speed 2 the credits sit near y 2, and within 40 more steps the scene
		// returns to 04.Extra.
		Assert.Equal(2, credits.position.y, 1);
		Assert.True(Host.StepUntil(() => Loaded() == "04.Extra", 40));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EachExtrasButtonActsAfterItsClickAndEscapeGoesBackToTheMainMenu()
	{
		string[] done = { "05.Help", "06.Credit", "07.About", "bazaar://collection?slug=by_author&aid=sampledev" };
		for (int i = 0; i < 4; i++) {
			AudioSource click = Extras().GetComponent<AudioSource>();
			// 130 + 80i is 30 below each button top: 130, 210, 290 and 370.
			TapGui(400, 130 + 80 * i);
			Assert.True(click.isPlaying);
			Host.StepSeconds(0.5f);
			// Appending the loaded scene to the opened URLs lets one check cover both scene loads
			// and links. Nothing has happened at 0.5 s, and the action has happened by 0.7 s.
			Assert.DoesNotContain(done[i], Host.Urls.Append(Loaded()));
			Host.StepSeconds(0.2f);
			Assert.Contains(done[i], Host.Urls.Append(Loaded()));
		}
		Extras();
		Press(KeyCode.Escape);
		Assert.Equal("03.MainMenu", Loaded());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheBackKeysLeaveTheCreditsAndScenesQuitOrReloadWithTheMenuKey()
	{
		Built<Credit>(c => { c.Speed = 1; c.CreditExit = 30; });
		Press(KeyCode.Escape);
		Assert.Equal("04.Extra", Loaded());
		// builds counts how often scene B's builder runs, so a reload of B shows up as a second
		// build.
		int builds = 0;
		Host.Levels.AddRange(new[] { "A", "B" });
		Host.Scenes["B"] = () => { builds++; Host.Add<EscToExit>(new GameObject("Exit")); };
		Host.Add<EscToScene>(new GameObject("Esc")).LevelToGo = "B";
		Press(KeyCode.Escape);
		// Escape on EscToScene loads B once. A second Escape hits B's EscToExit and quits without
		// leaving B. The menu key then builds B again.
		Assert.Equal(("B", 1, 0), (Loaded(), builds, Host.Quits));
		Press(KeyCode.Escape);
		Assert.Equal(("B", 1, 1), (Loaded(), builds, Host.Quits));
		Press(KeyCode.Menu);
		Assert.Equal(("B", 2), (Loaded(), builds));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheTextShowsPersianPlainAndLinkEntriesAndATappedLinkOpens()
	{
		Host.Add<TextStatic>(new GameObject("Text")).Textt.AddRange(new[] {
			new TextClass { Text = "سلام دنیا", LineLength = 5, IsPersian = true, xx = 10, yy = 10 },
			new TextClass { Text = "Plain", yy = 100 },
			new TextClass { Text = "Site", IsLink = true, Link = "http://site", yy = 200 },
		});
		Host.Step();
		// The Persian entry is expected as PersianFix.Persian.Fix applied with its LineLength of
		// 5, and the newline check below shows the text came out wrapped.
		Assert.Equal(new[] { ("Label", PersianFix.Persian.Fix("سلام دنیا", 5)), ("Label", "Plain"), ("Button", "Site") },
			Host.Gui.Select(d => (d.Kind, d.Text)));
		Assert.Contains("\n", Host.Gui[0].Text);
		// A tap at y 150 lands on the plain label and opens nothing; a tap at y 230 hits the Site
		// button and opens its Link.
		TapGui(50, 150);
		Assert.Empty(Host.Urls);
		TapGui(50, 230);
		Assert.Equal(new[] { "http://site" }, Host.Urls);
	}

	[Fact]
	public void A3dTextActsAfterItsClickOnALinkAnExitAnObjectAndAScene()
	{
		MainCamera();
		GameObject target = new GameObject("Target");
		// Each case pairs a setup with a done check that must still be false 0.6 s after the tap
		// and true by 0.8 s.
		var cases = new (Action<ifTouch3dText> set, Func<bool> done)[] {
			(t => { t.Link = true; t.Adress = "http://site"; }, () => Host.Urls.Contains("http://site")),
			(t => t.Exit = true, () => Host.Quits == 1),
			(t => { t.DeactiveObj = true; t.ObjToDeactive = target; }, () => !GameObject.Find("Target")),
			(t => { t.ActiveObj = true; t.ObjToActive = target; }, () => GameObject.Find("Target")),
			(t => { t.Scene = true; t.SceneName = "05.Help"; }, () => Loaded() == "05.Help"),
		};
		for (int i = 0; i < cases.Length; i++) {
			// Texts are spaced 3 apart from x -6, so each tap reaches only the text made in that
			// iteration.
			GameObject text = Thing("Text" + i, 3 * i - 6);
			Built<ifTouch3dText>(t => { t.audio.clip = Sound("click", 0.5f); cases[i].set(t); }, text);
			Host.TapWorld(text.transform.position);
			// The tap plays the click at once and shrinks the text's x scale below 1.
			Assert.True(text.audio.isPlaying && text.transform.localScale.x < 1);
			Host.StepSeconds(0.6f);
			Assert.False(cases[i].done());
			Host.StepSeconds(0.2f);
			Assert.True(cases[i].done());
		}
		Assert.Empty(Host.Errors);
	}
}
