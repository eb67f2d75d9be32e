using System.Linq;
using UnityEngine;
using Xunit;

public class CutsceneTests : Scene
{
	static readonly Texture2D Black = Host.Texture("black");
	// The alpha of the black overlay drawn this frame, -1 if none.
	static float Fade() { Host.Drawn d = Host.Gui.LastOrDefault(g => g.Texture == Black); return d == null ? -1 : d.Color.a; }

	static GameObject Off(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }

	[Fact]
	public void ACinematicStartsAsThePlayerPassesWaitsForItsDialogueThenPutsBothAtTheirMarkersAndGivesControlBack()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject, lily = Thing("Lily", 9), door = Off("Door");
		GameObject cinema = Thing("Cinematic", 3), shots = Off("Shots");
		Host.Add<Animator>(cinema);
		Dialogue talk = Host.Add<Dialogue>(cinema);
		talk.ChangeByAnim = true;
		talk.TextStyle = Host.Style("t");
		talk.Texts.Add(new TextsClass { Text = "hello" });
		CinematicCTRL c = Host.Add<CinematicCTRL>(cinema);
		c.ComeFromLeft = true; c.Player = player; c.MainCamera = cam; c.OtherCharacter = lily; c.CinemaObjects = shots;
		c.PlayerCinema = Thing("P", 5, -1); c.OtherCinema = Thing("O", 6, -1); c.ObjToActive = door; c.AnimPosNumber = 2;
		c.fadeOutTexture = Black;

		Host.StepSeconds(1);
		Assert.True(cam.GetComponent<Camera>().enabled);
		Assert.Equal(-1, Fade());
		Host.TapWorld(new Vector3(4, 3, 0));
		Assert.True(Host.StepUntil(() => shots.active, 300));
		Host.Step();
		Assert.True(player.transform.position.x > 3);
		Assert.True(Fade() > 0.9f);
		Assert.Equal(2, cinema.GetComponent<Animator>().GetInteger("Position"));
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		Assert.False(cam.GetComponent<Camera>().enabled);
		Assert.False(cam.GetComponent<Inventory>().Showing);
		Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.True(player.transform.position.y < -90);
		Host.StepSeconds(1);
		Assert.Equal(0, Fade());

		talk.GoNextByAnim();
		Host.StepSeconds(3);
		Assert.Equal(0, Fade());
		Assert.False(cam.GetComponent<Camera>().enabled);
		talk.GoNextByAnim();
		Assert.True(Host.StepUntil(() => cam.GetComponent<Camera>().enabled, 120));
		Assert.Equal(1, Fade());
		Assert.Equal(new Vector3(5, -1, 0), player.transform.position);
		Assert.Equal(new Vector3(6, -1, 0), lily.transform.position);
		Assert.False(shots.active);
		Assert.True(door.active);
		Assert.True(cam.GetComponent<Camera>().enabled && cam.GetComponent<Inventory>().Showing && cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.False(player.GetComponent<PointGo2>().DisableWalking);
		Assert.True(cinema.active);
		Assert.True(Host.StepUntil(() => !cinema.active, 180));
		Assert.Empty(Host.Errors);
	}

	static T Cut<T>(string name) where T : Component { GameObject go = new GameObject(name); go.SetActive(false); return Host.Add<T>(go); }

	[Fact]
	public void AnEndSceneHidesTheLevelFadesOutAfterItsTimeItsDialogueOrEscapeThenGivesItBackAndSwapsItsObjects()
	{
		GameObject player = Level(0), cam = Camera.main.gameObject, tree = Thing("Tree", 2), door = Off("Door"), cam2 = Off("Cam2");
		Camera main = Camera.main;
		CameraEndScene[] ends = new CameraEndScene[3];
		for (int i = 0; i < 3; i++) {
			CameraEndScene e = ends[i] = Cut<CameraEndScene>("End" + i);
			e.Player = player; e.MainCamera = main; e.WaitTime = 3; e.fadeOutTexture = Black; e.FadeIn = true;
		}
		ends[0].ObjToDeActive = tree; ends[0].ObjToActive = door; ends[0].CameraToActive = cam2;
		ends[1].EndByDialog = true;
		Dialogue talk = Host.Add<Dialogue>(ends[1].gameObject);
		talk.ChangeByAnim = true;
		ends[2].CanPassScene = true;
		player.GetComponent<PointGo2>().cutanim = 3;

		ends[0].gameObject.SetActive(true);
		Host.Step();
		Assert.False(main.enabled || cam.GetComponent<Inventory>().Showing || cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.Equal(1, Fade(), 1);
		Host.StepSeconds(1.1f);
		Assert.Equal(0, Fade());
		Host.StepSeconds(2.9f);
		Assert.Equal(1, Fade());
		Assert.False(main.enabled);
		Assert.True(Host.StepUntil(() => main.enabled, 120));
		Assert.True(main.enabled && cam.GetComponent<Inventory>().Showing && cam.GetComponent<TouchPauseMenu>().enabled);
		Assert.Equal(0, player.GetComponent<PointGo2>().cutanim);
		Assert.False(tree.active || ends[0].gameObject.active);
		Assert.True(door.active && cam2.active);

		// The dialogue's end, not the time, closes the second; Escape is ignored without CanPassScene.
		ends[1].gameObject.SetActive(true);
		Host.Key(KeyCode.Escape);
		Host.StepSeconds(6);
		Assert.False(main.enabled);
		talk.Finished = true;
		Host.StepSeconds(2);
		Assert.True(main.enabled);
		Assert.False(ends[1].gameObject.active);

		// Escape skips the third at once.
		ends[2].gameObject.SetActive(true);
		Host.Step();
		Host.Key(KeyCode.Escape);
		Host.StepSeconds(2);
		Assert.True(main.enabled);
		Assert.False(ends[2].gameObject.active);
		Assert.Empty(Host.Errors);
	}
}
