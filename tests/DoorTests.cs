/*
 * Drives the door scripts through the simulated host: each test builds a level, taps world
 * positions or steps time, then checks where the player and camera end up, which objects are
 * active and which level is loaded. Enter is the shared harness for scripts that end in a level
 * load. It resets the host, places a door carrying an AudioSource and the script under test, and
 * lets the caller wire that script to the player. It can also add a knife that refers to the door,
 * then returns the loaded level name two seconds after the taps.
 */
using UnityEngine;
using Xunit;

public class DoorTests : Scene
{
	/// <summary>
	/// Taps the same world point n times with no step in between, so a script counting quick taps
	/// sees all n in one frame.
	/// </summary>
	static void Taps(int n) { for (int i = 0; i < n; i++) Host.TapWorld(new Vector3(1.4f, 0, 0)); }

	// A new level with this script on a door at x 1; taps the door (after the knife at -1 if
	// asked) and says which level is loaded 2 s later.
	static string Enter<T>(System.Action<T, GameObject> set, bool knife = false) where T : Component
	{
		// Enter runs several times within one test, so each run starts by resetting the host
		// before building its own level and door.
		Host.Reset();
		GameObject player = Level(0);
		GameObject door = InventoryTests.Seen("Door", 1);
		Host.Add<AudioSource>(door);
		set(Host.Add<T>(door), player);
		// The knife's Door133 points at this door, which is what separates the two ifTouch133
		// outcomes: DeadEnd without the knife, EndFightScene with it.
		if (knife) Host.Add<ifTouchKnife>(Thing("Knife", -1)).Door133 = door;
		// One step before any tap lets the new components run a frame before input arrives.
		Host.Step();
		// The knife is tapped before the door, so its effect is already in place when the door is
		// reached.
		if (knife) Host.TapWorld(new Vector3(-1, 0, 0));
		Host.TapWorld(new Vector3(1, 0, 0));
		Host.StepSeconds(2);
		// Checking errors inside the helper covers every Enter run, not only the last one in a
		// test.
		Assert.Empty(Host.Errors);
		return Application.loadedLevelName;
	}

	[Fact]
	public void ATappedDoorFadesAndMovesThePlayerAndCameraToItsPartner()
	{
		GameObject player = Level(0);
		Objects a = LookTests.Obj("HallA", 2);
		Objects b = LookTests.Obj("HallB", 30);
		b.transform.position = new Vector3(30, 1, 0);
		// Both halls are open doors, so tapping HallA at x 2 sends the player to HallB at x 30
		// shifted by DoorPlayerPosX -1, which gives the x 29 waited for below.
		a.IsOpenDoor = b.IsOpenDoor = true;
		b.DoorPlayerPosX = -1;
		FadeControl fade = Camera.main.GetComponent<FadeControl>();
		Host.TapWorld(new Vector3(2, 0, 0));
		Assert.True(Host.StepUntil(() => player.transform.position.x == 29, 70));
		// The fade is already on when the player lands; one second later it is fully black, and
		// 2.5 s after that it has turned itself off.
		Assert.True(fade.enabled);
		Assert.Equal(new Vector3(29, 1.738905f, 0), player.transform.position);
		Assert.Equal(new Vector2(29, 2.258905f), (Vector2)Camera.main.transform.position);
		Host.StepSeconds(1);
		Assert.Equal(1, fade.alpha);
		Host.StepSeconds(2.5f);
		Assert.False(fade.enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DoorScriptsMoveOpenOrLoadOnceThePlayerComes()
	{
		// other is reassigned inside each lambda, so the assertion after each Enter reads the
		// object made in that run.
		GameObject player = Level(0), other = null;
		Doors doors = Host.Add<Doors>(Thing("Door", 1));
		doors.Player = player; doors.OtherDoor = Thing("Other", 9);
		Host.TapWorld(new Vector3(1, 0, 0));
		// Doors moves the player to OtherDoor at x 9; the extra second confirms the player stays
		// there.
		Assert.True(Host.StepUntil(() => player.transform.position.x == 9, 60));
		Host.StepSeconds(1);
		Assert.Equal(9, player.transform.position.x);
		Assert.Empty(Host.Errors);
		// Of the three key and walking combinations, only the one with both set is expected to
		// activate HomeDoorOpen.
		foreach ((bool key, bool walk) in new[] { (false, true), (true, false), (true, true) }) {
			Enter<ifTouchHomeDoor>((d, p) => { d.Player = p; d.FoundKey = key; p.GetComponent<PointGo2>().DisableWalking = !walk; d.HomeDoorOpen = other = new GameObject("Open"); other.SetActive(false); });
			Assert.Equal(key && walk, other.active);	// the key opens it once the player is there
		}
		Assert.Null(GameObject.Find("Door"));
		Assert.False(Camera.main.GetComponent<Type>().ShowText);

		// Without FoundPass, Open666 loads nothing and the level name stays empty; with it, the
		// door loads 02.OpeningLastDoor.
		Assert.Equal("", Enter<Open666>((d, p) => { d.Player = p; Host.Add<Objects>(d.gameObject); }));
		Assert.Equal("02.OpeningLastDoor", Enter<Open666>((d, p) => { d.Player = p; d.FoundPass = true; Host.Add<Objects>(d.gameObject); }));
		Assert.Equal("DeadEnd", Enter<ifTouch133>((d, p) => d.Player = p));
		Assert.Equal("EndFightScene", Enter<ifTouch133>((d, p) => d.Player = p, true));
		// IfTouchGoScene loads whatever level LevelToGo names.
		Assert.Equal("Hall", Enter<IfTouchGoScene>((d, p) => d.LevelToGo = "Hall"));
	}

	[Fact]
	public void MaxQuickTapsTakeThePlayerDownOrUpUnlessOneMoreComes()
	{
		GameObject player = Level(0);
		Camera cam = Camera.main;
		GameObject hidden = Thing("Door", 1);
		Host.Add<AudioSource>(hidden);
		Host.Add<Animation>(hidden);
		HiddenItemTap hid = Host.Add<HiddenItemTap>(hidden);
		hid.MaxTaps = 2; hid.AnimName = "open"; hid.ObjectToActive = new GameObject("Item");
		hid.ObjectToActive.SetActive(false);
		// Two taps reach MaxTaps 2; after 1.1 s the item is active and the open animation plays.
		Taps(2);
		Host.StepSeconds(1.1f);
		Assert.True(hid.ObjectToActive.active);
		Assert.True(hidden.GetComponent<Animation>().IsPlaying("open"));
		// The hidden item is removed so the following taps at x 1.4 reach only the well.
		Object.Destroy(hidden);
		Host.Step();

		CountTaps count = Host.Add<CountTaps>(Thing("Well", 1));
		count.MaxTaps = 3; count.Player = player; count.MainCamera = cam;
		Taps(3);
		Host.StepSeconds(0.5f);
		// A fourth tap within half a second of the first three exceeds MaxTaps, and the player's y
		// stays 0.
		Taps(1);
		Host.StepSeconds(3);
		Assert.Equal(0, player.transform.position.y);
		// Three taps with nothing after them move the player down, set cutanim to 6, hide the
		// inventory and turn off the pause menu. After another 1.1 s cutanim is back to 0 and
		// timeScale is 0.8.
		Taps(3);
		Host.StepSeconds(1.1f);
		Assert.Equal(new Vector3(-12.41f, -16.55938f, 0), player.transform.position);
		Assert.Equal(6, player.GetComponent<PointGo2>().cutanim);
		Assert.False(cam.GetComponent<Inventory>().Showing);
		Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
		Host.StepSeconds(1.1f);
		Assert.Equal(0, player.GetComponent<PointGo2>().cutanim);
		Assert.Equal(0.8f, Time.timeScale);
		Host.StepSeconds(1.5f);
		Assert.False(count);	// the well, reached with no description, is gone, and Type is not left to throw

		// A well one unit right of the camera with MaxTaps 1 takes the player up on a single tap.
		// Afterwards timeScale is back to 1 and the main camera is disabled.
		count = Host.Add<CountTaps>(Thing("Well", cam.transform.position.x + 1, cam.transform.position.y));
		count.MaxTaps = 1; count.Player = player; count.MainCamera = cam;
		Host.TapWorld(count.transform.position);
		Host.StepSeconds(1.5f);
		Assert.Equal(new Vector2(-12.66799f, -0.0285027f), (Vector2)player.transform.position);
		Assert.Equal(1, Time.timeScale);
		Assert.False(cam.enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StoneDoorsWalkThePlayerToTheirMiddleFadeAndLoadTheNextLevel()
	{
		// The first pass runs StoneDoor on level 0 with the door at x -1; the second runs
		// StoneDoor2 on level 2 with the door at x 1.
		foreach (bool first in new[] { true, false }) {
			GameObject player = Level(first ? 0 : 2);
			GameObject door = Thing("Stone", first ? -1 : 1);
			// FadeSpeed 100 with the component disabled lets the test see the door turn
			// FadeOutAudio on itself.
			Host.Add<FadeOutAudio>(door).FadeSpeed = 100;
			door.GetComponent<FadeOutAudio>().enabled = false;
			GameObject dust = new GameObject("Dust");
			ParticleEmitter emitter = Host.Add<ParticleEmitter>(dust);
			if (first) { StoneDoor s = Host.Add<StoneDoor>(door); s.Player = player; s.Dust = dust; }
			else { StoneDoor2 s = Host.Add<StoneDoor2>(door); s.Player = player; s.Dust = dust; Host.TapWorld(new Vector3(0.3f, 0, 0)); }	// a walk past the door
			Host.StepSeconds(1.5f);
			// The player's x must match the door's to one decimal place, with walking disabled and
			// the mid-animation flag set.
			Assert.Equal(door.transform.position.x, player.transform.position.x, 1);
			Assert.True(player.GetComponent<PointGo2>().DisableWalking);
			Assert.True(player.GetComponent<PointGo2>().MidAnimation);
			// StoneDoor goes on only after a Do message and needs 2.1 s after it; StoneDoor2 needs
			// no message and one second.
			if (first) door.SendMessage("Do", null);
			Host.StepSeconds(first ? 2.1f : 1);
			Assert.False(emitter.emit);
			Assert.True(door.GetComponent<FadeOutAudio>().enabled);
			// The first pass expects Episode03-03 and the second Episode02-13, each within 600
			// steps.
			Assert.True(Host.StepUntil(() => Application.loadedLevelName == (first ? "Episode03-03" : "Episode02-13"), 600));
		}
		Assert.Empty(Host.Errors);
	}
}
