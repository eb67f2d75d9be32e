// Replaces the save-game library's LevelSerializer (outside code, not in this repo): a save keeps
// the name of the level it was made in, in PlayerPrefs, and resuming loads that level again.
using UnityEngine;

public static class LevelSerializer
{
	const string Latest = "LevelSerializer.Resume";
	const string Saved = "LevelSerializer.Save.";

	// Whether a save is stored to resume.
	public static bool CanResume { get { return PlayerPrefs.HasKey(Latest) && PlayerPrefs.HasKey(Saved + PlayerPrefs.GetString(Latest)); } }

	// Stores the loaded level under this save's name and makes it the one to resume.
	public static void SaveGame(string name)
	{
		PlayerPrefs.SetString(Saved + name, Application.loadedLevelName);
		PlayerPrefs.SetString(Latest, name);
		PlayerPrefs.Save();
	}

	// Loads the level of the save to resume.
	public static void Resume()
	{
		if (CanResume) Application.LoadLevel(PlayerPrefs.GetString(Saved + PlayerPrefs.GetString(Latest)));
	}
}
