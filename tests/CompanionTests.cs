/*
 * Checks the companion Kh, its flying form, the zone that takes control back and the tilt
 * calibration: each test sets the level and Kh up through the Kh helper, drives taps, keys, tilt
 * and fade, and reads back position and facing with At, the icon with Button and the camera's
 * target.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CompanionTests : Scene
{
	// The level with the companion Kh at (x, -3), following the player 3 below; a full fade makes
	// it land on its spot at once.
	static KhMove Kh(float x, float fade = 1)
	{
		GameObject player = Level(60);
		player.GetComponent<PointGo2>().DisableWalking = true;
		Camera.main.GetComponent<FadeControl>().alpha = fade;
		GameObject kh = new GameObject("Kh");
		kh.transform.position = new Vector3(x, -3, 0);
		KhMove move = Host.Add<KhMove>(kh);
		move.Player = player.transform;
		move.Height = 3;
		move.ChangeAbility = true;
		move.KhIcon = Host.Texture("kh");
		move.SinaIcon = Host.Texture("sina");
		return move;
	}

	/// <summary>
	/// The first non-null texture among Host.Gui's drawn items, taken as Kh's swap button; null
	/// when none is drawn.
	/// </summary>
	static Texture Button() { return Host.Gui.Select(d => d.Texture).FirstOrDefault(t => t != null); }

	static string At(Transform t) { return t.position.x.ToString("0.00") + " " + t.position.y.ToString("0.00") + " " + t.localScale.x; }

	[Fact]
	public void KhFollowsThePlayerAndItsButtonSwapsControlToItsKeysAndTiltAndBack()
	{
		KhMove kh = Kh(63);
		Host.Step();
		// With full fade Kh lands on its spot at once, 0.5 off the player at x = 60 with a
		// negative x scale, then on the other side with a positive one.
		Assert.Equal("60.50 -3.00 -0.14", At(kh.transform));
		Host.Step();
		Assert.Equal("59.50 -3.00 0.14", At(kh.transform));
		Assert.Equal(kh.KhIcon, Button());

		Host.Device = DeviceType.Desktop;
		Host.Tap(44, 38);
		Assert.True(kh.MainPlayerIsKh);
		Assert.Equal(kh.transform, Camera.main.GetComponent<CameraFollow>().target);
		Assert.Equal(kh.SinaIcon, Button());
		Host.Hold(KeyCode.RightArrow, true);
		Host.Step(6);
		Assert.Equal("60.50 -3.00 0.14", At(kh.transform));
		Host.Hold(KeyCode.RightArrow, false);
		Host.Device = DeviceType.Handheld;
		Host.Acceleration = new Vector3(-0.6f, 0, -0.6f);
		Host.Step(6);
		Assert.Equal("59.90 -3.00 -0.14", At(kh.transform));

		Host.Tap(44, 38);
		Assert.False(kh.MainPlayerIsKh);
		Assert.Equal(kh.Player, Camera.main.GetComponent<CameraFollow>().target);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KhEasesToItsSideShowsItsButtonOnlyWhenCloseAndFreeAndIsKeptInItsBoxWithTheSliderTilt()
	{
		KhMove kh = Kh(50, 0);
		Host.Step();
		// With no fade Kh eases instead of landing: one step moves it only 0.05, from 50 to 50.05,
		// and no button shows while it is that far.
		Assert.Equal("50.05 -3.00 0.14", At(kh.transform));
		Assert.Null(Button());
		Camera.main.GetComponent<FadeControl>().alpha = 1;
		kh.Player.GetComponent<PointGo2>().FacingRight = true;
		Host.Step(2);
		Assert.Equal("60.50 -3.00 -0.14", At(kh.transform));
		Assert.NotNull(Button());
		Camera.main.GetComponent<TouchPauseMenu>().isPaused = true;
		Host.Step();
		Assert.Null(Button());
		Camera.main.GetComponent<TouchPauseMenu>().isPaused = false;
		kh.ChangeAbility = false;
		Host.Step();
		Assert.Null(Button());

		GameObject slider = new GameObject("Slider");
		Host.Add<UnityEngine.UI.Slider>(slider).value = 0;
		KhCalibre calibre = Host.Add<KhCalibre>(slider);
		calibre.Kh = kh.gameObject;
		calibre.SliderCalibre();
		Assert.Equal(0, kh.KhYPos);
		kh.ChangeAbility = kh.MainPlayerIsKh = kh.testOnMob = true;
		Host.Device = DeviceType.Desktop;
		kh.transform.position = new Vector3(200, 0, 0);
		Host.Step();
		// With slider rest 0 and Kh in control, Kh is expected to be pulled back into its box:
		// from x = 200 to 177.70, y -2.10, and from (40, -5) to (56.00, -3.72).
		Assert.Equal("177.70 -2.10 -0.14", At(kh.transform));
		kh.transform.position = new Vector3(40, -5, 0);
		Host.Step();
		Assert.Equal("56.00 -3.72 -0.14", At(kh.transform));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheFlyingKhKeepsToTheFacingSideAndAZoneTakesControlBackFromKh()
	{
		KhMove kh = Kh(60);
		Transform player = kh.Player;
		GameObject bird = new GameObject("KhFly");
		KhFly fly = Host.Add<KhFly>(bird);
		fly.Player = player;
		fly.Height = -1;
		Host.Step();
		// Height -1 puts the bird 1 above the player, y = 0 − (−1) = 1, as Height 3 keeps Kh 3
		// below at -3; it sits 0.5 on the side the player faces.
		Assert.Equal("59.50 1.00 0.14", At(bird.transform));
		player.GetComponent<PointGo2>().FacingRight = true;
		Host.Step();
		Assert.Equal("60.50 1.00 -0.14", At(bird.transform));
		fly.Following = false;

		GameObject zone = new GameObject("Zone");
		zone.transform.position = new Vector3(70, 0, 0);
		Host.Box(zone, 2, 2, true);
		ChangePlayerDisable taker = Host.Add<ChangePlayerDisable>(zone);
		taker.Kh = kh.gameObject;
		taker.Player = player;
		kh.MainPlayerIsKh = true;
		Camera.main.GetComponent<CameraFollow>().target = kh.transform;
		foreach (float y in new[] { 0f, -5f }) {
			player.position = new Vector3(70, 0, 0);
			Host.Step();
			Assert.False(kh.ChangeAbility || kh.MainPlayerIsKh);
			Assert.Equal(player, Camera.main.GetComponent<CameraFollow>().target);
			player.position = new Vector3(80, y, 0);
			Host.Step();
			// Entering the zone takes control and the camera back from Kh; leaving is expected to
			// give the swap ability back only when the player leaves below, at y = -5 but not 0.
			Assert.Equal(y < 0, kh.ChangeAbility);
		}
		Assert.Equal("60.50 1.00 -0.14", At(bird.transform));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CalibratingTakesTheTiltAsRestAndTheBodyIsPushedByTiltBeyondIt()
	{
		MainCamera();
		GameObject ball = new GameObject("Ball");
		Host.Add<Rigidbody>(ball);
		Host.Add<CallibrateAccl>(ball);
		Host.Acceleration = new Vector3(0, -0.6f, -0.8f);
		Host.Step(10);
		Assert.Equal(0, ball.transform.position.sqrMagnitude, 6);
		Assert.NotNull(Drawn("Tilt to desired view angle"));
		Host.Tap(245, 215);
		Host.Step(10);
		Assert.Equal(0, ball.transform.position.sqrMagnitude, 6);
		Host.Acceleration = new Vector3(0.6f, -0.48f, -0.64f);
		Host.Step(60);
		Assert.Equal(0, ball.transform.position.x, 4);
		// Both readings have length 1; the second keeps the rest reading at 0.8 of its size and
		// adds 0.6 along x, yet the body is expected to move along z while x stays 0.
		Assert.True(ball.transform.position.z > 0.2f);
		Assert.Empty(Host.Errors);
	}
}
