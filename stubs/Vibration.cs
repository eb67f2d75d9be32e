// Stand-in for the phone's vibration plugin (a device, not rebuilt): it keeps whether the phone is
// asked to vibrate and until when, for a run to read.
using UnityEngine;

public static class Vibration
{
	// The device clock (Time.realtimeSinceStartup) at which the vibration ends.
	public static float Until { get; private set; }

	public static bool Vibrating { get { return Time.realtimeSinceStartup < Until; } }

	public static void Vibrate(long milliseconds) { Until = Time.realtimeSinceStartup + milliseconds / 1000f; }

	public static void Cancel() { Until = 0; }
}
