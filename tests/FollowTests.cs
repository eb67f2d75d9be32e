/*
 * Tests camera following and footstep sounds. Foot registers the four audio names and adds
 * PlayerFoot to the player. The tests tap to walk, step time, and check the camera's position and
 * orthographic size and which audio names the triggers set on the foot.
 */
using UnityEngine;
using Xunit;

public class FollowTests : Scene
{
	static PlayerFoot Foot(GameObject player)
	{
		Audio("walk", "run", "walkwater", "runwater");
		PlayerFoot foot = Host.Add<PlayerFoot>(player);
		// PlayerFoot is disabled while its names are set and then re-enabled, so its enable code
		// runs with walk and run in place; the AudioObject walk lookup depends on that.
		foot.enabled = false;
		foot.AudioWalk = "walk"; foot.AudioRun = "run";
		foot.enabled = true;
		return foot;
	}

	[Fact]
	public void TheCameraFollowsThePlayerAtHeightAndZoomsInWhileRunning()
	{
		GameObject player = Level(0);
		PlayerFoot foot = Foot(player);
		Assert.NotNull(GameObject.Find("AudioObject walk"));
		CameraFollow follow = Camera.main.GetComponent<CameraFollow>();
		follow.Height = 0.5f;
		Host.TapWorld(new Vector3(2, 1.2f, 0));
		Host.StepSeconds(20);
		Assert.Equal(2, player.transform.position.x, 1);
		Assert.Equal(2, Camera.main.transform.position.x, 1);
		Assert.Equal(0.5, Camera.main.transform.position.y, 1);
		// After 20 s the camera is over the player at x 2, at Height 0.5, with size 1.75.
		Assert.Equal(1.75f, Camera.main.orthographicSize);

		foot.Run = true;
		// Toggling enabled makes the foot restart with the run sound. Running zooms the camera to
		// about 1.6, and stopping returns it to 1.75.
		foot.enabled = false; foot.enabled = true;
		Assert.NotNull(GameObject.Find("AudioObject run"));
		Host.StepSeconds(1);
		Assert.Equal(1.6f, Camera.main.orthographicSize, 1);
		foot.Run = false;
		Host.StepSeconds(1);
		Assert.Equal(1.75f, Camera.main.orthographicSize);

		follow.Distance = 0.1f;   // the target at 60% of the screen width
		Host.StepSeconds(20);
		// Distance 0.1 offsets the camera by 0.2 of the half-width. That is 0.2 × 1.75 × 800/480 ≈
		// 0.58 units left of the player.
		Assert.Equal(player.transform.position.x - 0.2f * 1.75f * 800 / 480, Camera.main.transform.position.x, 0.05);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TriggersSwitchFootstepsAndCameraAndTheHeightFollowsX()
	{
		GameObject player = Level(0);
		PlayerFoot foot = Foot(player);
		CameraFollow follow = Camera.main.GetComponent<CameraFollow>();
		// Walking to x 2 crosses the water trigger at x 1: after 0.5 s the foot uses the water
		// sounds, and after leaving it uses walk and run again.
		GameObject water = Thing("Water", 1, 0, 0.4f, 1);
		Host.Box(water, 0.4f, 1, true);
		Host.Add<FootSound>(water).Player = player;
		GameObject zone = Thing("Zone", -1.5f, 0, 0.4f, 1);
		Host.Box(zone, 0.4f, 1, true);
		CameraControlOncollision control = Host.Add<CameraControlOncollision>(zone);
		control.Player = player; control.NewHeight = 1; control.NewZoom = 1.5f; control.NewZoomSpeed = 2;
		Host.Step();
		Host.TapWorld(new Vector3(2, 1.2f, 0));
		Host.StepSeconds(0.5f);
		Assert.Equal(("walkwater", "runwater"), (foot.AudioWalk, foot.AudioRun));
		Host.StepSeconds(1);
		Assert.Equal(("walk", "run"), (foot.AudioWalk, foot.AudioRun));

		Host.TapWorld(new Vector3(-1.5f, 1.2f, 0));
		Host.StepSeconds(2);
		// Entering the zone at x -1.5 sets Height 1, MaxZoom 1.5 and ZoomSpeed 2. Walking on past
		// it to x -2.2 gives Height 0, MaxZoom 1.75 and ZoomSpeed 0.2.
		Assert.Equal((1f, 1.5f, 2f), (follow.Height, follow.MaxZoom, follow.ZoomSpeed));
		Assert.Equal(1.5f, Camera.main.orthographicSize);
		Host.TapWorld(new Vector3(-2.2f, 1.2f, 0));
		Host.StepSeconds(1);
		Assert.Equal((0f, 1.75f), (follow.Height, follow.MaxZoom));
		Assert.Equal(1.75f, Camera.main.orthographicSize);
		Assert.Equal(0.2f, follow.ZoomSpeed);

		GameObject cut = new GameObject("Cut");
		// The object is inactive while DisableWalk is added, so activating it runs the script's
		// enable code. Disabling the script restores walking.
		cut.SetActive(false);
		DisableWalk disable = Host.Add<DisableWalk>(cut);
		disable.Player = player;
		cut.SetActive(true);
		Assert.True(player.GetComponent<PointGo2>().DisableWalking);
		disable.enabled = false;
		Assert.False(player.GetComponent<PointGo2>().DisableWalking);

		// ChangeYCamera with PositionX -10 sets Height to 0.1 after one step.
		Host.Add<ChangeYCamera>(Camera.main.gameObject).PositionX = -10;
		Host.Step();
		Assert.Equal(0.1f, follow.Height);
		Object.Destroy(Camera.main.GetComponent<ChangeYCamera>());
		// ControlHeightFollow sets Height to 0.52. With the camera moved to x 20, Height is back
		// to 0.1 after 0.6 s.
		Host.Add<ControlHeightFollow>(cut);
		Host.Step();
		Assert.Equal(0.52f, follow.Height);
		Camera.main.transform.position = new Vector3(20, 0, -10);
		Host.StepSeconds(0.6f);
		Assert.Equal(0.1f, follow.Height);
		Assert.Empty(Host.Errors);
	}
}
