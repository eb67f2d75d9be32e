using UnityEngine;

// The main menu scene ("03.MainMenu"), built in code from the game's own components as the engine's
// scene would hold them: the main camera carries touchMenu with its skin, button labels and
// sounds, and FadeOut, FadeOutAudioMenu and Vinteg beside it. The art is blank placeholders.
public static class MainMenuScene
{
	public const string Name = "03.MainMenu";

	public static touchMenu Build(string firstLevel)
	{
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		Host.Add<Camera>(cam);
		touchMenu menu = (touchMenu)cam.AddComponent(typeof(touchMenu));
		menu.newSkin = Host.Skin("menustyle", "disable", "exit", "rate");
		menu.Dokme1 = "ادامه بازی";
		menu.Dokme2 = "بازی جدید";
		menu.Dokme3 = "تنظیمات";
		menu.Dokme4 = "Exit";
		menu.FaseleLeft = 300;
		menu.FaseleUp = 150;
		menu.FaseleDokme2 = 60;
		menu.FaseleDokme3 = 120;
		menu.FaseleDokme4 = 180;
		menu.TulDokme = 200;
		menu.ErtefaDokme = 50;
		menu.yesx = 250; menu.nox = 450; menu.ratex = 350;
		menu.yesy = 300; menu.noy = 300; menu.RateHeight = 360; menu.SocialHeight = 420;
		menu.SoundClip = AudioClip.Create("click", 22050, 1, 44100, false);
		menu.SoundStart = AudioClip.Create("start", 88200, 1, 44100, false);
		menu.EffectPrefab = Host.Prefab("Effect").transform;
		FadeOut fade = (FadeOut)cam.AddComponent(typeof(FadeOut));
		fade.FadeTexture = Host.Texture("black");
		fade.FadeSpeed = 1;
		fade.FadeSpeedStart = 0.5f;
		fade.LevelToGo = firstLevel;
		cam.AddComponent(typeof(FadeOutAudioMenu));
		((Vinteg)cam.AddComponent(typeof(Vinteg))).VintegTexture = Host.Texture("vignette");
		return menu;
	}

	// The screen point at the middle of a button drawn this frame (mouse y runs up).
	public static Vector2 Centre(Host.Drawn button)
	{
		return new Vector2(button.X + button.Width / 2, Screen.height - (button.Y + button.Height / 2));
	}
}
