/*
 * Checks components that move, zoom, rotate or light up objects by stepping frames and comparing
 * positions. At formats positions with two decimals, so each string comparison checks to the
 * nearest hundredth. Add places a new object with a sprite at a given point before adding the
 * component under test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MovingTests : Scene
{
	static T Add<T>(string name, float x, float y = 0) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		Host.Add<SpriteRenderer>(go);
		return Host.Add<T>(go);
	}

	static float X(Component c) { return c.transform.position.x; }
	static float Y(Component c) { return c.transform.position.y; }
	static string At(params float[] v) { return string.Join(" ", v.Select(f => f.ToString("0.00"))); }

	[Fact]
	public void TappingAThingZoomsTheCameraInUntilTheNextLevelLoads()
	{
		Level();
		Thing("Door", 3);
		Host.Add<touchToLevel>(new GameObject("Zoom"));
		// A tap at (0, 3) misses the door at x 3 and leaves the orthographic size at 5.
		Host.TapWorld(new Vector3(0, 3, 0));
		Assert.Equal(5, Camera.main.orthographicSize);
		Host.TapWorld(new Vector3(3, 0, 0));
		// 348 frames after the door tap the size is down to 1.5, and level 'tt' must load within
		// the next 51 frames, 399 frames in all.
		Host.Step(348);
		Assert.Equal(1.5f, Camera.main.orthographicSize, 3);
		Assert.InRange(Camera.main.GetComponent<CameraFollow>().Height, 0, 0.6f);
		Assert.True(Host.StepUntil(() => Application.loadedLevelName == "tt", 51));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ThingsInViewMoveLightUpAndMirrorThePlayerAndOutOfViewGoDarkAndStill()
	{
		GameObject cam = MainCamera(-30);
		GameObject player = Thing("Player", 20);
		MoveBackAndForth sway = Add<MoveBackAndForth>("Sway", 20);
		sway.LeftLimit = 19.75f; sway.RightLimit = 20.25f; sway.Speed = 6;
		MoveUpDown bob = Add<MoveUpDown>("Bob", 20);
		bob.UpLimit = 0.25f; bob.DownLimit = -0.25f; bob.UpSpeed = bob.DownSpeed = 10;
		InMirror mirror = Add<InMirror>("Mirror", 22);
		mirror.Player = player;
		LightActive lamp = Add<LightActive>("Lamp", 20);
		lamp.ToActive = new GameObject("Glow");
		lamp.ToActive.SetActive(false);
		Insect insect = Add<Insect>("Insect", 20);
		// With the camera at x -30, the objects at x 20 are out of view, and five frames change
		// nothing.
		Host.Step(5);
		Assert.Equal("20.00 0.00 22.00", At(X(sway), Y(bob), X(mirror)));
		Assert.False(lamp.ToActive.active);

		cam.transform.position = new Vector3(20, 0, -10);
		Host.Step(4);
		// Back in view, sway and bob pass their limits by 0.05 before turning: 19.70 against
		// 19.75, and -0.30 against -0.25.
		Assert.Equal("19.70 -0.30 19.80", At(X(sway), Y(bob), X(mirror)));
		Host.Step(4);
		Assert.Equal("20.10 0.10 19.80", At(X(sway), Y(bob), X(mirror)));
		Assert.True(lamp.ToActive.active && insect.enabled);
		Assert.InRange(Mathf.Abs(insect.transform.position.x - 20), 1e-6f, 0.1f);

		cam.transform.position = new Vector3(-30, 0, -10);
		player.transform.position = new Vector3(25, 0, 0);
		Host.Step(4);
		// Out of view again, the mirror stays at 19.8 even though the player has moved to x 25.
		Assert.Equal(19.8f, mirror.transform.position.x, 4);
		Assert.False(lamp.ToActive.active || insect.enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheCupCameraFollowsTheTargetItsAnimationPicksThenZoomsFadesShakesOnceAndShowsTheCup()
	{
		AudioController audio = Audio("crack");
		GameObject player = new GameObject("Player");
		Host.Add<AnimPos>(player);
		opacity face = Add<opacity>("Sar", 0);
		face.increase = true;
		GameObject cup = new GameObject("Cup");
		cup.SetActive(false);
		GameObject cam = MainCamera();
		ShakyMove shake = Host.Add<ShakyMove>(cam);
		shake.enabled = false;
		CameraCupController cups = Host.Add<CameraCupController>(cam);
		cups.Player = player; cups.Sar = face.gameObject; cups.CupActive = cup; cups.AudioName = "crack";
		cups.CamSpeed = 120; cups.Height = 1;
		// Entries 2 and 3 are null; myyy 2 and 3 are still sent below, and no errors are expected.
		cups.target = new[] { Thing("A", 2).transform, Thing("B", 4, 1).transform, null, null };
		Host.Step(60);
		// Following A at (2, 0) with Height 1 puts the camera at (2, 1); myyy 1 then moves it to B
		// at (4, 1), plus 1 in y.
		Assert.Equal("2.00 1.00", At(X(cam.transform), Y(cam.transform)));
		Assert.Equal(4.98f, cam.camera.orthographicSize, 4);
		player.SendMessage("myyy", 1);
		Host.Step();
		Assert.Equal("4.00 2.00", At(X(cam.transform), Y(cam.transform)));
		Assert.False(face.increase);
		Assert.Equal(5, face.speed);
		player.SendMessage("myyy", 2);
		Host.Step(3);
		Assert.True(shake.enabled);
		// Exactly one crack audio object is expected, and the cup stays hidden until myyy 3.
		Assert.Single(audio.GetComponentsInChildren<AudioSource>());
		Assert.False(cup.active);
		player.SendMessage("myyy", 3);
		Host.Step();
		Assert.True(cup.active);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FollowersZoomsScrollsAndSettersMoveTheirObjects()
	{
		Audio("frame");
		GameObject cam = MainCamera();
		Host.Add<ZoomInPic>(cam).ZoomSpeed = 1;
		Transform a = Thing("A", 1).transform, b = Thing("B", 3, 2).transform;
		FollowObject eye = Host.Add<FollowObject>(cam);
		eye.CamSpeed = 120; eye.target = new[] { a, b }; eye.WhichOne = 1; eye.Height = 0.5f;
		Follower bird = Add<Follower>("Bird", 0);
		bird.Target = a; bird.dampTime = 120; bird.Height = 1;
		MoveAlong shadow = Add<MoveAlong>("Shadow", 0);
		shadow.ObjectToMoveWith = b.gameObject;
		move car = Add<move>("Car", 0);
		ScrollCamera scroll = Add<ScrollCamera>("Scroll", 0);
		scroll.destinition = 0.5f; scroll.MoveSpeed = 1; scroll.RotSpeed = 10;
		ShakyMove lamp = Add<ShakyMove>("Lamp", 0);
		RotateInTime frame = Add<RotateInTime>("Frame", 0);
		frame.transform.eulerAngles = new Vector3(0, 0, 270);
		frame.RotStartTime = 1;
		GameObject picture = new GameObject("Picture");
		picture.SetActive(false);
		Host.Add<Camera>(picture);
		shakyZoom zoom = Host.Add<shakyZoom>(picture);
		zoom.ShakyAmount = 0.5f;
		ObjectPositionSetter setter = Host.Add<ObjectPositionSetter>(picture);
		setter.Obj = picture; setter.xx = 7; setter.yy = 8;
		picture.SetActive(true);
		float far = 0, zoomFar = 0;	// each shakes around where it began, however often it is enabled
		for (int i = 0; i < 30; i++) {
			// Thirty rounds of two frames make 60 frames in all, so the positions asserted below
			// are the ones after 60 frames.
			lamp.enabled = zoom.enabled = false; lamp.enabled = zoom.enabled = true; Host.Step(2);
			far = System.Math.Max(far, Mathf.Abs(Y(lamp))); zoomFar = System.Math.Max(zoomFar, Mathf.Abs(picture.camera.orthographicSize - 5));
		}
		// The camera sits 0.5 above its target B at (3, 2), chosen by WhichOne 1, while the bird
		// ends 1 below A at (1, 0).
		Assert.Equal("3.00 2.50 1.00 -1.00", At(X(cam.transform), Y(cam.transform), X(bird), Y(bird)));
		Assert.Equal("3.00 2.00 0.60 0.50", At(X(shadow), Y(shadow), X(car), X(scroll)));
		// ZoomInPic with ZoomSpeed 1 takes the main camera from size 5 to 4 over those frames, and
		// ScrollCamera stops at its destinition 0.5 with a z rotation of 355.
		Assert.Equal(4, Camera.main.orthographicSize, 3);
		Assert.Equal(355, scroll.transform.eulerAngles.z, 1);
		Assert.InRange(far, 1e-6f, 1);
		// The picture camera's size moves by at most 0.5, its ShakyAmount, and it is not left at
		// exactly 5.
		Assert.InRange(zoomFar, 1e-6f, 0.5f);
		Assert.NotEqual(5, picture.camera.orthographicSize);
		Assert.Equal("7.00 8.00", At(X(picture.transform), Y(picture.transform)));
		picture.transform.position = Vector3.zero;
		// Re-enabling the setter moves the picture back from the origin to (7, 8).
		setter.enabled = false;
		setter.enabled = true;
		Assert.Equal("7.00 8.00", At(X(picture.transform), Y(picture.transform)));
		// At one second, which is RotStartTime, the frame has not turned; 0.7 s later it is
		// between 181 and 269 degrees, and it settles at 180.
		Assert.Equal(270, frame.transform.eulerAngles.z);
		Host.StepSeconds(0.7f);
		Assert.InRange(frame.transform.eulerAngles.z, 181, 269);
		Host.StepSeconds(2);
		Assert.Equal(180, frame.transform.eulerAngles.z);
		Assert.Empty(Host.Errors);
	}
}
