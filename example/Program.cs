using System;
using System.Linq;
using UnityEngine;

// Plays the main menu on the engine stand-in: prints the menu as drawn, taps "new game" (or, with
// the argument "resume", makes a save first and taps "resume"), steps until the level changes and
// prints the level the menu led to.
public static class Program
{
	const string FirstLevel = "01.SunChurch";
	const string SavedLevel = "02.OpeningLastDoor";

	public static int Main(string[] args)
	{
		bool resume = args.Length > 0 && args[0] == "resume";
		Host.Reset();
		Host.Scenes[MainMenuScene.Name] = () => MainMenuScene.Build(FirstLevel);
		if (resume) {
			Application.LoadLevel(SavedLevel);
			Host.Step();
			LevelSerializer.SaveGame("Game");
			Console.WriteLine("Saved the game in " + Application.loadedLevelName + ".");
		}
		Application.LoadLevel(MainMenuScene.Name);
		Host.Step(2);
		Console.WriteLine("Level " + Application.loadedLevelName + ", the screen shows:");
		foreach (Host.Drawn d in Host.Gui.OrderByDescending(d => d.Depth)) {
			string what = d.Text ?? (d.Texture ? d.Texture.name : "");
			Console.WriteLine("  " + d.Kind + " \"" + what + "\"" + (d.Style != "" ? " (" + d.Style + ")" : "") + " at " + d.X + "," + d.Y + " size " + d.Width + "x" + d.Height);
		}
		Host.Drawn button = Host.Gui.Where(d => d.Kind == "Button").ElementAt(resume ? 0 : 1);
		Console.WriteLine("Tapping \"" + button.Text + "\"" + (button.Style == "disable" ? " (drawn disabled: no save)" : "") + "...");
		Vector2 at = MainMenuScene.Centre(button);
		Host.Tap(at.x, at.y);
		bool moved = Host.StepUntil(() => Application.loadedLevelName != MainMenuScene.Name, 60 * 30);
		foreach (Exception e in Host.Errors) Console.WriteLine("Script error: " + e.Message);
		Console.WriteLine(moved ? "The menu led to level " + Application.loadedLevelName + " after " + Time.time.ToString("0.0") + " s." : "The menu stayed on " + Application.loadedLevelName + ".");
		return moved && Host.Errors.Count == 0 ? 0 : 1;
	}
}
