/*
 * Exercises Dialogue advanced by taps, by time and by animation events, or started by a touch,
 * along with the scripts that start a dialogue or act on its end. Talk builds each dialogue with a
 * fixed speaker and pose pattern. Line, Face and Pos read back the text, the portrait and the
 * Animator Position a frame produced, so each step can be checked line by line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogueTests : Scene
{
	// A Dialogue (on or off) on this object; the player says the lines "1", "3", ..., the other
	// person the rest. Each line's poses are its number for the player and twice it for the other.
	static Dialogue Talk(GameObject go, bool on, params string[] lines)
	{
		// For the lines Hello, Hi and Bye this gives speakers first, second, first and pose pairs
		// (1, 2), (2, 4), (3, 6), which the first test reads back.
		return InventoryTests.Make<Dialogue>(go, d => {
			d.enabled = on; d.Limit = 50; d.TextStyle = Host.Style("talk");
			d.FirstPerson = Host.Texture("me"); d.SecondPerson = Host.Texture("him");
			for (int i = 0; i < lines.Length; i++)
				d.Texts.Add(new TextsClass { Text = lines[i], IsItFirstPerson = i % 2 == 0, FirstPersonPos = i + 1, SecondPersonPos = 2 * i + 2 });
		});
	}

	/// <summary>
	/// Returns null when no talk-styled text was drawn this frame, meaning no line is shown.
	/// </summary>
	static string Line() { return Host.Gui.FirstOrDefault(d => d.Style == "talk")?.Text; }
	/// <summary>
	/// The last texture drawn is the portrait, named me or him.
	/// </summary>
	static string Face() { return Host.Gui.LastOrDefault(d => d.Kind == "DrawTexture")?.Texture.name; }
	static int Pos(GameObject go) { return go.GetComponent<Animator>().GetInteger("Position"); }
	static void Tap() { Host.Tap(400, 300); }

	/// <summary>
	/// Three lines between the player and npc. A tap too soon after a line is ignored, the portrait
	/// and text colour follow the speaker, and the last tap finishes the dialogue and frees the
	/// walker.
	/// </summary>
	[Fact]
	public void TapsPassTheLinesWithPortraitsColoursAndPoses()
	{
		GameObject player = Level(0);
		GameObject npc = Thing("Npc", 1);
		Host.Add<Animator>(npc);
		Dialogue talk = Talk(new GameObject("Talk"), true, "Hello", "Hi", "Bye");
		talk.Person1 = player; talk.Person2 = npc; talk.EnableWalkAtEnd = true;
		CameraDialogue shot = Host.Add<CameraDialogue>(new GameObject("Talk Camera"));
		shot.CinematicD.Add(new CameraClassD { MoveSpeed = 0.05f });
		Host.Step();
		Assert.Equal((1, 2), (Pos(player), Pos(npc)));
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		Host.StepSeconds(2.5f);
		Assert.Equal(new Vector3(2, 2, -2), shot.transform.position);
		Assert.Equal(("Hello", "me"), (Line(), Face()));
		Tap();
		// A tap right after the line appears does not advance it; one 0.6 seconds later does.
		Assert.Equal("Hello", Line());
		Host.StepSeconds(0.6f);
		Tap();
		Assert.Equal(("Hi", "him"), (Line(), Face()));
		Assert.Equal((2, 4), (Pos(player), Pos(npc)));
		// Second-person lines take the colour (212, 160, 160) and first-person lines (162, 171,
		// 171).
		Assert.Equal((Color)new Color32(212, 160, 160, 255), talk.TextStyle.normal.textColor);
		Tap();
		Assert.Equal("Bye", Line());
		Assert.Equal((Color)new Color32(162, 171, 171, 255), talk.TextStyle.normal.textColor);
		Assert.False(talk.Finished);
		Tap();
		Assert.True(talk.Finished);
		Assert.Null(Line());
		Assert.False(player.GetComponent<PointGo2>().DisableWalking);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ByTimeByAnimationEventsOrStartedByOneTouch()
	{
		GameObject player = Level(0);
		Dialogue timed = Talk(new GameObject("Timed"), true, "short", new string('x', 45));
		timed.WaitBeforeStart = 0; timed.ChangeByTime = true;
		// A timed dialogue ignores taps. The asserted value moves from 0 to 1 between 3.9 and 4.1
		// seconds, and the 45-character line ends between 8.9 and 9.1.
		Host.StepSeconds(3.9f);
		Tap();
		Assert.Equal(0, timed.j);
		Host.StepSeconds(0.2f);
		Assert.Equal(1, timed.j);
		Host.StepSeconds(4.8f);
		Assert.False(timed.Finished);
		Host.StepSeconds(0.2f);
		Assert.True(timed.Finished);

		GameObject cut = new GameObject("Cut");
		Dialogue anim = Talk(cut, true, "one", "two");
		anim.ChangeByAnim = true; anim.Person1 = player;
		Host.StepSeconds(4);
		// ChangeByAnim shows nothing until the first GoNextByAnim; after the two lines, a third
		// call finishes the dialogue.
		Assert.Null(Line());
		cut.SendMessage("GoNextByAnim", null);
		Host.Step();
		Assert.Equal("one", Line());
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		cut.SendMessage("GoNextByAnim", null);
		cut.SendMessage("GoNextByAnim", null);
		Assert.True(anim.Finished);

		Dialogue touch = Talk(Thing("Sign", 2), true, "a", "b");
		touch.StartByTouch = true;
		Host.StepSeconds(3);
		// StartByTouch keeps the value at -1 until the sign is tapped; two taps and 2.5 seconds
		// bring it to 0.
		Assert.Equal(-1, touch.j);
		Host.TapWorld(new Vector3(2, 0, 0));
		Host.TapWorld(new Vector3(2, 0, 0));
		Host.StepSeconds(2.5f);
		Assert.Equal(0, touch.j);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PassingStartsADialogueAndItsEndLetsTheSceneGoOn()
	{
		GameObject player = Level(0);
		CameraFollow follow = Camera.main.GetComponent<CameraFollow>();
		GameObject pass = Thing("Pass", 0.5f, -1), next = new GameObject("Next");
		next.SetActive(false);
		Dialogue talk = Talk(pass, false, "Hey");
		ActiveDialogIfPass passing = Host.Add<ActiveDialogIfPass>(pass);
		passing.Player = player; passing.ComeFromLeft = true; passing.ActiveNextDialog = next;
		Host.TapWorld(new Vector3(1, 1.2f, 0));
		Host.StepSeconds(1);
		Assert.True(talk.enabled);
		// While the pass dialogue runs the follow distance is -0.34. It returns to 0 once the
		// dialogue finishes, when the next dialogue object turns on and the pass object turns off.
		Assert.Equal(-0.34f, follow.Distance);
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		talk.Finished = true;
		Host.StepSeconds(0.4f);
		Assert.Equal(0, follow.Distance);
		Assert.False(player.GetComponent<PointGo2>().DisableWalking);
		Assert.True(next.active);
		Assert.False(pass.active);

		GameObject flare = new GameObject("Flare");
		flare.SetActive(false);
		GameObject telrador = Thing("Telrador", -1);
		Dialogue told = Talk(telrador, false, "Go");
		Host.Add<TelradorFuckingCode>(telrador).FlareObject = flare;
		Host.TapWorld(new Vector3(-1, 0, 0));
		// Tapping the character enables its dialogue and the flare together.
		Assert.True(told.enabled && flare.active);

		GameObject sword = InventoryTests.Seen("Sword", 1), after = new GameObject("After");
		Host.Box(sword, 1, 1, true);
		Dialogue second = Talk(sword, false, "Take it");
		ActiveDialogIfPass later = Host.Add<ActiveDialogIfPass>(after);
		later.Player = player; later.enabled = false;
		SwordSceneStarter starter = Host.Add<SwordSceneStarter>(sword);
		starter.Player = player; starter.GaluDialog = telrador; starter.DialogAfter = after;
		SinaStandUp sina = Host.Add<SinaStandUp>(new GameObject("Sina"));
		sina.Player = player; sina.CinemaObj = telrador;
		// Finishing the first dialogue lets SwordSceneStarter lock the player with pose 7, and the
		// pose is back to 0 five seconds later. The tapped sword then enables its own dialogue and
		// the next ActiveDialogIfPass, and empties its first description.
		told.Finished = true;
		Host.StepSeconds(1.1f);
		Assert.Equal(7, Pos(player));
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		Assert.True(starter.StartOk);
		Host.StepSeconds(5);
		Assert.Equal(0, Pos(player));
		Host.TapWorld(new Vector3(1, 0, 0));
		Host.StepSeconds(1.5f);
		Assert.True(second.enabled);
		Assert.True(later.enabled);
		Assert.Equal("", sword.GetComponent<ObjectSimple>().objectDescription[0].itemDesc);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// A tap sets off AsmodusFirstScene, which moves the player to a fixed x, shows Asmodus, sets
	/// pose 5 and enables the end scene. Its dialogue comes after 15 seconds, and the dialogue's
	/// end gives Asmodus pose 1.
	/// </summary>
	[Fact]
	public void AsmodusPinsThePlayerAndTalksAfter15Seconds()
	{
		GameObject player = Level(0), asmodus = new GameObject("Asmodus");
		PointGo2 walker = player.GetComponent<PointGo2>();
		Host.Add<Animator>(asmodus);
		asmodus.SetActive(false);
		GameObject scene = new GameObject("Scene");
		scene.transform.position = new Vector3(0.5f, 0, 0);
		Dialogue talk = Talk(scene, false, "I am");
		Host.Add<CameraEndScene>(scene).enabled = false;
		scene.GetComponent<CameraEndScene>().Player = player;
		scene.GetComponent<CameraEndScene>().EndByDialog = true;
		AsmodusFirstScene first = Host.Add<AsmodusFirstScene>(scene);
		first.Player = player; first.Asmodus = asmodus;
		Host.TapWorld(new Vector3(1, 1.2f, 0));
		Host.StepSeconds(1);
		Assert.Equal(72.18f, player.transform.position.x);
		Assert.True(walker.DisableWalking && asmodus.active);
		Assert.Equal(5, Pos(player));
		Assert.True(scene.GetComponent<CameraEndScene>().enabled);
		Host.StepSeconds(15);
		Assert.True(talk.enabled);
		talk.Finished = true;
		Host.Step(2);
		Assert.Equal(1, Pos(asmodus));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// AmadoGunStore plays the store animations as the player moves and takes the order dialogue.
	/// Once that dialogue ends it lowers the gun, zooms in and loads 03.SunChurch.
	/// </summary>
	[Fact]
	public void AmadoTalksThenOpensTheStoreAndAfterTheOrderGoesToTheChurch()
	{
		GameObject player = Level(0);
		PointGo2 walker = player.GetComponent<PointGo2>();
		GameObject store = Thing("Store", -0.5f), doors = new GameObject("Doors"), scar = new GameObject("Scar"), wait = new GameObject("Wait");
		wait.SetActive(false);
		Animation played = Host.Add<Animation>(doors);
		Dialogue order = Talk(store, false, "Order");
		Host.Add<Camera>(store).orthographicSize = 1.5f;
		Host.Add<FadeOutAudio>(store).enabled = false;
		store.GetComponent<FadeOutAudio>().FadeSpeed = 100;
		AmadoGunStore gun = InventoryTests.Make<AmadoGunStore>(store, g => { g.Player = player; g.Scar = scar; g.Doors = doors; g.wait = wait; });
		Host.Add<Animation>(store);
		Host.Add<AmadoTakeOrder>(store).DialogObject = store;
		Host.Step();
		Assert.True(played.IsPlaying("AmadoInStore"));
		player.transform.position = new Vector3(-1, 0, 0);
		Host.Step(2);
		Assert.True(order.enabled);
		player.transform.position = new Vector3(0.5f, 0, 0);
		Host.StepSeconds(2.1f);
		Assert.True(walker.DisableWalking && wait.active);
		Assert.True(played.IsPlaying("GunDoorOpen"));
		Host.StepSeconds(30);
		Assert.False(scar.active);
		Assert.True(walker.FacingRight);
		player.transform.position = new Vector3(-108, 0, 0);
		Host.Step(2);
		// Placed at -108, the player is moved to -107.53, given pose 14 and the hurt animation
		// plays.
		Assert.Equal(-107.53f, player.transform.position.x);
		Assert.True(played.IsPlaying("AmadoGetHurt"));
		Assert.Equal(14, Pos(player));

		order.Finished = true;
		Host.Step();
		Assert.True(store.GetComponent<Animation>().IsPlaying("AmadoGunDown"));
		Host.StepSeconds(6);
		// Six seconds after the gun goes down, orthographicSize is 1.5 - 0.035 × 6 = 1.29, checked
		// to two places.
		Assert.Equal(1.5f - 0.035f * 6, store.GetComponent<Camera>().orthographicSize, 2);
		Assert.True(Host.StepUntil(() => Application.loadedLevelName == "03.SunChurch", 15 * 60));
		Assert.Empty(Host.Errors);
	}
}
