/*
 * Checks the device helper scripts through the host: screen resolution and sleep, the device info
 * button, the FPS label and its colours, vibration on enable, a screenshot taken on a tap,
 * graphics level messages and the collider check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests : Scene
{
	[Fact]
	public void TheDevicePanelShowsResolutionMemoryAndFpsAndATapSavesAScreenshot()
	{
		MainCamera();
		Host.Resolutions(Host.Resolution(640, 360), Host.Resolution(1280, 720));
		GameObject panel = new GameObject("Panel");
		Host.Add<CheckOpenGl>(panel);
		Host.Add<fpsCounter>(panel);
		Host.Add<KeepScreenLight>(panel);
		Host.Add<VibrateOnEnable>(panel);
		Host.Add<CaptureScreenshot>(Thing("Camera", 3, 3));
		Host.Add<ifTouchDoSomething>(Thing("Button", -3, -3));
		Host.StepSeconds(1);
		// Of the two resolutions offered, 640x360 is applied, while the button reports 1280x720. A
		// sleepTimeout of -1 is Unity's never-sleep value.
		Assert.Equal((640, 360, -1), (Screen.width, Screen.height, Screen.sleepTimeout));
		string shown = Host.Gui.Single(d => d.Kind == "Button").Text;
		Assert.StartsWith("Res:1280x720  GraphicRam:512  FPS:", shown);
		// The prefix before the FPS value is 34 characters long, so Substring(34) leaves only the
		// number, which is expected to be near 60.
		Assert.Equal(60, float.Parse(shown.Substring(34)), 3);
		Host.Drawn fps = Drawn("60.0 FPS");
		Assert.Equal((Color.green, "label"), (fps.Color, fps.Style));
		Assert.True(Vibration.Vibrating);

		Host.TapWorld(new Vector3(3, 3, 0));
		Host.TapWorld(new Vector3(-3, -3, 0));
		// Skip(1) drops the first log entry; the two taps then add the screenshot line and the
		// button line in tap order.
		Assert.Equal(new[] { "Screenshot taken", "test" }, Host.Log.Skip(1));
		byte[] png = File.ReadAllBytes("Screenshot.png");
		File.Delete("Screenshot.png");
		Assert.Equal(new byte[] { 0, 0, 10, 0, 0, 0, 5, 160 }, png.Skip(16).Take(8));
		panel.SetActive(false);
		Assert.False(Vibration.Vibrating);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FpsTakesItsColourVibrationEndsAndOnlyStoppersAreChecked()
	{
		Host.Add<fpsCounter>(new GameObject("Fps"));
		Host.Step();
		Assert.Equal(Color.yellow, Drawn("0.0 FPS").Color);
		// Fixed steps of 1/20, 1/8 and 1/40 give 20, 8 and 40 FPS, coloured red, yellow and green.
		// The first frame's 0.0 is yellow.
		foreach ((float step, string text, Color color) in new[] { (1 / 20f, "20.0 FPS", Color.red), (1 / 8f, "8.0 FPS", Color.yellow), (1 / 40f, "40.0 FPS", Color.green) }) {
			Host.FixedStep = step;
			Host.StepSeconds(1.2f);
			Assert.Equal(color, Drawn(text).Color);
		}
		Host.FixedStep = 1 / 60f;

		GameObject[] phone = SoundTests.Asleep("Phone");
		Host.Add<VibrateOnEnable>(phone[0]).VibratMiliSec = 500;
		SoundTests.Wake(phone);
		// A 500 ms vibration is still on at 0.45 seconds and off by 0.55.
		Host.StepSeconds(0.45f);
		Assert.True(Vibration.Vibrating);
		Host.StepSeconds(0.1f);
		Assert.False(Vibration.Vibrating);

		GameObject graphics = new GameObject("Graphics");
		Host.Add<GraphicToggle>(graphics);
		foreach (string level in new[] { "Low", "Mid", "High" }) graphics.SendMessage(level, null);
		Host.Add<ColliderCheck>(Thing("Wall", 0));
		Host.Box(Thing("Stopper", 0), 1, 1, true).gameObject.tag = "stopper";
		Host.Box(Thing("Crate", 0), 1, 1, true);
		Host.Step(3);
		Assert.Equal(new[] { "low", "Mid", "high", "check", "check" }, Host.Log);
		Assert.Empty(Host.Errors);
	}
}
