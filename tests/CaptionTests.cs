/*
 * Checks the caption scripts by what they draw: each test attaches fading, typed or prompted text
 * to game objects, advances the scene in steps or seconds, stands in taps for touches, and looks
 * up the drawn caption with Drawn to test its presence and alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CaptionTests : Scene
{
	static GUIStyle Style() { return Host.Style("caption"); }

	[Fact]
	public void TappingTheDresserZoomsInAndItsMonologFadesEachLineInAndOutInTurn()
	{
		Level();
		GameObject dresser = Thing("Dresser", 3);
		ZoomIfTouchDresser zoom = Host.Add<ZoomIfTouchDresser>(dresser);
		zoom.Cam = Camera.main; zoom.TargetZoom = 2; zoom.ZoomInSpeed = 1; zoom.MoveSpeed = 1;
		GameObject hidden = new GameObject("Hidden");
		hidden.SetActive(false);
		zoom.ObjectsToDisable.Add(new objClass { Obj2Disable = hidden });
		TextFadeMonolog monolog = Host.Add<TextFadeMonolog>(dresser);
		monolog.FadeSpeed = 4; monolog.PauseForSeconds = 0.5f; monolog.TextStyle = Style();
		monolog.AutoText.Add(new texttClass2 { Text = "Dusty" });
		monolog.AutoText.Add(new texttClass2 { Text = "Locked" });
		Host.StepSeconds(1);
		Assert.Null(Drawn("Dusty"));

		Host.TapWorld(new Vector3(3, 0, 0));
		Host.StepSeconds(0.1f);
		// 0.1 s after the tap the fade is expected to be partway, between 0.2 and 0.8; the next
		// check, with precision 1, wants it full to one decimal place.
		Assert.InRange(Drawn("Dusty").Color.a, 0.2f, 0.8f);
		Host.StepSeconds(0.5f);
		Assert.Equal(1, Drawn("Dusty").Color.a, 1);
		Host.StepSeconds(1);
		Assert.NotNull(Drawn("Locked"));
		Assert.True(Camera.main.orthographicSize < 3);
		Assert.True(Camera.main.transform.position.y > 1);

		Object.Destroy(dresser);
		Host.Step();
		// The hidden object was made inactive by the test itself, yet destroying the dresser is
		// expected to set the zoom script's listed objects active.
		Assert.True(hidden.activeInHierarchy);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TextFadeSimpleRunsItsLinesFromStartThenGoesAndAPromptShowsLateFadesAndGoes()
	{
		GameObject title = new GameObject("Title");
		TextFadeSimple simple = Host.Add<TextFadeSimple>(title);
		simple.Text = new[] { "One", "Two" };
		simple.FadeSpeed = 4; simple.PauseForSeconds = 0.25f; simple.TextStyle = Style();
		GameObject hint = new GameObject("Hint");
		TextPrompt prompt = Host.Add<TextPrompt>(hint);
		prompt.Text = "Tap"; prompt.WaitToShow = 0.5f; prompt.TimeToShow = 0.5f;

		Host.StepSeconds(0.4f);
		Assert.Equal(1, Drawn("One").Color.a, 1);
		Assert.Equal(0, Drawn("Tap").Color.a);
		Host.StepSeconds(0.6f);
		Assert.NotNull(Drawn("Two"));
		Host.StepSeconds(1.3f);
		// After its two lines the TextFadeSimple is expected to have removed its own component, so
		// GetComponent gives null.
		Assert.Null(title.GetComponent<TextFadeSimple>());
		Assert.Equal(1, Drawn("Tap").Color.a);
		Host.StepSeconds(2.2f);
		// Assert.False on a destroyed object holds because Object's bool conversion treats a
		// destroyed object as null; by 4.5 s the prompt's object is expected to be gone.
		Assert.False(hint);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TypedCaptionsTakeTheNextLineOnTheirTickOrTapAndAreClearedAfterTheirTime()
	{
		TextTypeAutoFade auto = Host.Add<TextTypeAutoFade>(new GameObject("Auto"));
		auto.CleanTime = 0.5f; auto.letterPause = 0.1f; auto.TextStyle = Style();
		auto.AutoText.Add(new texttClass2 { TextTime = 2, Text = "Hi" });
		auto.AutoText.Add(new texttClass2 { TextTime = 4, Text = "Z" });
		Host.StepSeconds(1.02f);
		Assert.NotNull(Drawn("H"));
		Host.StepSeconds(0.2f);
		Assert.NotNull(Drawn("Hi"));
		Host.StepSeconds(0.4f);
		Assert.Null(Drawn("Hi"));
		Host.StepSeconds(0.5f);
		Assert.NotNull(Drawn("Z"));
		Host.StepSeconds(1);
		Assert.False(auto);
		auto = Host.Add<TextTypeAutoFade>(new GameObject("Auto"));
		auto.CleanTime = 0.1f; auto.TextStyle = Style();
		auto.AutoText.Add(new texttClass2 { TextTime = 1, Text = "A" });
		auto.AutoText.Add(new texttClass2 { TextTime = 9, Text = "B" });
		Host.StepSeconds(0.9f);
		Assert.Null(Drawn("B"));	// a line cleared within its tick starts no other

		TextTypeClick click = Host.Add<TextTypeClick>(new GameObject("Click"));
		click.Text = new[] { "One", "Two" };
		Host.Tap(400, 240);
		Host.Step(3);
		Assert.NotNull(Drawn("One"));
		Host.Tap(400, 240);
		Assert.NotNull(Drawn("One"));
		// Left 20 s without a tap, the click caption is expected to be drawn as an empty string,
		// and only the next tap brings Two.
		Host.StepSeconds(20);
		Assert.NotNull(Drawn(""));
		Host.Tap(400, 240);
		Host.Step(3);
		Assert.NotNull(Drawn("Two"));

		const string word = "\u0633\u0644\u0627\u0645";
		Text ui = Host.Add<Text>(new GameObject("Label"));
		ui.text = word;
		Host.Add<PersianUiText>(ui.gameObject);
		Host.Step();
		// PersianUiText is expected to replace the label's text with PersianFix.Persian.Fix of it,
		// which must differ from the raw word.
		Assert.Equal(PersianFix.Persian.Fix(word, 999), ui.text);
		Assert.NotEqual(word, ui.text);
		Assert.Empty(Host.Errors);
	}
}
