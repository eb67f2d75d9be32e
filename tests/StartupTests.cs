/*
 * Tests the startup flow. A logo and a fade lead to the episodes room on a first start, and to the
 * attention screen once "Ep1" holds "Dl", then on to the presents scene. The fade's timing and the
 * attention screen's exits are tested on their own.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu scenes' tests: a scene object is built inactive and woken once its fields are set, as a
// loaded scene wakes its objects.
public abstract class MenuScene : Scene
{
	/// <summary>
	/// Deactivating first holds back Awake and OnEnable until set has run. When an existing go is
	/// passed in, the components already on it also get OnEnable again when it is woken.
	/// </summary>
	public static T Built<T>(Action<T> set, GameObject go = null) where T : Component
	{
		go = go ?? new GameObject(typeof(T).Name);
		go.SetActive(false);
		T c = Host.Add<T>(go);
		set(c);
		go.SetActive(true);
		return c;
	}

	// Taps a GUI point (y down from the top of the 800 x 480 screen).
	public static void TapGui(float x, float y) { Host.Tap(x, 480 - y); }

	// A key goes down in a frame of its own, after a frame that lets a new object start.
	public static void Press(KeyCode key)
	{
		Host.Step();
		Host.Key(key);
		Host.Step();
	}

	// Enters a level as the back key's EscToScene does.
	public static void Enter(string level)
	{
		Host.Add<EscToScene>(new GameObject("Enter")).LevelToGo = level;
		Press(KeyCode.Escape);
	}

	public static string Loaded() { return Application.loadedLevelName; }
}

public class StartupTests : MenuScene
{
	/// <summary>
	/// The test expects this check to load 00.Attention directly when "Ep1" already holds "Dl".
	/// </summary>
	static void Boot() { Built<PlayerPrefsCheck>(p => { p.PrefName = "Ep1"; p.PrefValue = "Dl"; }); }

	// A FadeInOut whose CheckEp1Dl on the same object picks its level.
	static FadeInOut Fade(Action<FadeInOut> set)
	{
		GameObject go = new GameObject("Fade");
		// The object is inactive so FadeInOut's fields are set before it wakes. Built then adds
		// CheckEp1Dl to the same object and wakes both together.
		go.SetActive(false);
		set(Host.Add<FadeInOut>(go));
		Built<CheckEp1Dl>(c => { c.PrefName = "Ep1"; c.PrefValue = "Dl"; c.EpisodeDlRoom = "00-0.Episodes"; c.AttentionRoom = "00.Attention"; }, go);
		return go.GetComponent<FadeInOut>();
	}

	[Fact]
	public void TheFirstStartFadesToTheEpisodesWhichStoreTheDownloadAndTheNextStartShowsTheAttention()
	{
		Host.Scenes["00-0.Episodes"] = () => Built<PlayerPrefsSet>(p => { p.PrefName = "Ep1"; p.PrefValue = "Dl"; });
		Host.Scenes["00.Attention"] = () => Built<Attention>(a => { a.LevelToGo = "01.Present"; a.EndTime = 9; });
		Host.Scenes["01.Present"] = () => Host.Add<presentsText>(new GameObject("Text"));
		Host.Add<Logo>(new GameObject("Logo")).yourtexture = Host.Texture("logo");
		Fade(f => { f.WaitTime = 1; f.FadeInSpeed = f.FadeOutSpeed = 2; });
		Host.Step();
		Host.Drawn logo = Host.Gui.First(d => d.Texture != null && d.Texture.name == "logo");
		// The logo is drawn over the whole 800 x 480 screen.
		Assert.Equal((0f, 0f, 800f, 480f), (logo.X, logo.Y, logo.Width, logo.Height));
		// With nothing stored, the fade ends on the episodes room, and that scene stores "Ep1" =
		// "Dl".
		Assert.True(Host.StepUntil(() => Loaded() == "00-0.Episodes", 300));

		Boot();
		Host.Step();
		Assert.Equal("00.Attention", Loaded());
		TapGui(400, 240);
		Assert.Equal("01.Present", Loaded());
		// The presents label spans more than one line.
		Assert.Contains("\n", Host.Gui.Single(d => d.Kind == "Label").Text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheRoutingGoesToTheAttentionOnlyWhenTheStoredStringMatches()
	{
		// null stores nothing, and "dl" shows that the match is case-sensitive.
		foreach (string stored in new[] { null, "dl", "Dl" }) {
			Host.Reset();
			if (stored != null) Built<PlayerPrefsSet>(p => { p.PrefName = "Ep1"; p.PrefValue = stored; });
			Boot();
			FadeInOut fade = Fade(f => { });
			Host.Step();
			Assert.Equal(stored == "Dl" ? "00.Attention" : "00-0.Episodes", Loaded());
			// CheckEp1Dl writes its choice into the fade's LevelToGo, and that level is what
			// loads.
			Assert.Equal(Loaded(), fade.LevelToGo);
		}
	}

	[Fact]
	public void TheFadeClearsWaitsThenCoversPastFullBeforeItLoads()
	{
		Built<FadeInOut>(f => {
			f.FadeTexture = Host.Texture("black"); f.RedOut = 1; f.WaitTime = 2;
			f.FadeInSpeed = 1; f.FadeOutSpeed = 1; f.LevelToGo = "Next";
		});
		Host.Step();
		Host.Drawn d = Host.Gui.Single();
		// The cover starts above full alpha with red 0. It has nearly cleared by 1.5 s, and after
		// the wait it is drawn with red 1.
		Assert.Equal((0f, 0f, 800f, 480f, 0f), (d.X, d.Y, d.Width, d.Height, d.Color.r));
		Assert.True(d.Color.a > 1);
		Host.StepSeconds(1.5f);
		Assert.True(Host.Gui.Single().Color.a < 0.05f);
		Host.StepSeconds(1);
		Assert.Equal(1, Host.Gui.Single().Color.r);
		float last = 0;
		// Each frame's alpha is kept until the load. The last one kept is at most 1.3 and the
		// current one is above it, so the level loads as the cover passes 1.3.
		Assert.True(Host.StepUntil(() => Loaded() == "Next" || (last = Host.Gui.Single().Color.a) < -1, 200));
		Assert.True(last <= 1.3f && Host.Gui.Single().Color.a > 1.3f);
	}

	[Fact]
	public void TheAttentionLeavesOnATapOnEscapeOrAfterItsTimeAndATimedSceneAfterItsTime()
	{
		Built<Attention>(a => { a.LevelToGo = "Tap"; a.EndTime = 2; });
		// Any tap leaves the attention screen. GUI (10, 470) is near the bottom-left corner.
		TapGui(10, 470);
		Assert.Equal("Tap", Loaded());
		Built<Attention>(a => { a.LevelToGo = "Esc"; a.EndTime = 2; });
		Press(KeyCode.Escape);
		Assert.Equal("Esc", Loaded());
		Built<Attention>(a => { a.LevelToGo = "Time"; a.EndTime = 2; });
		// EndTime 2 leaves between 1.9 and 2.1 s. NextLevelAfterTime's 3 is checked the same way,
		// at 2.9 and 3.1 s.
		Host.StepSeconds(1.9f);
		Assert.Equal("Esc", Loaded());
		Host.StepSeconds(0.2f);
		Assert.Equal("Time", Loaded());
		Built<NextLevelAfterTime>(n => { n.LevelToGo = "Later"; n.TimeToGoNextLevel = 3; });
		Host.StepSeconds(2.9f);
		Assert.Equal("Time", Loaded());
		Host.StepSeconds(0.2f);
		Assert.Equal("Later", Loaded());
		Assert.Empty(Host.Errors);
	}
}
