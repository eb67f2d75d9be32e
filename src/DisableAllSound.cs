/*
 * Draws a two-button sound menu on an 800x480 layout scaled to the screen. The first button plays
 * SoundClip, waits the clip's length, sets the listener volume to full and loads scene
 * "01.Present". The second button waits one second, mutes the listener and loads the same scene.
 * The menu coroutine is started from every OnGUI pass. Escape quits the application.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DisableAllSound : MonoBehaviour
{
	public GUISkin DefaultGUISkin;

	public int MainBoxUp;

	public int MainBoxLeft;

	public int SubBoxUp;

	public int SubBoxLeft;

	public int ButtonUp;

	public int ButtonUp2;

	public int ButtonLeft;

	public int ButtonWidth;

	public int ButtonHeight;

	public string Subject;

	public string Subtitle;

	public AudioClip SoundClip;

	private AudioSource SoundSource;

	public GUIStyle SubjectStyle;

	public GUIStyle SubtitleStyle;

	public virtual void Awake()
	{
		// The component adds its own AudioSource, so none needs to be placed on the object.
		SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		SoundSource.loop = false;
	}

	public virtual IEnumerator theSoundMenu()
	{
		GUI.Label(new Rect(MainBoxLeft, MainBoxUp, 0f, 0f), PersianFix.Persian.Fix(Subject, 99), SubjectStyle);
		GUI.Label(new Rect(SubBoxLeft, SubBoxUp, 0f, 0f), PersianFix.Persian.Fix(Subtitle, 99), SubtitleStyle);
		if (GUI.Button(new Rect(ButtonLeft, ButtonUp, ButtonWidth, ButtonHeight), PersianFix.Persian.Fix("روشن", 99)))
		{
			// Repeated presses do not restart a clip that is already playing.
			if (!SoundSource.isPlaying)
			{
				SoundSource.clip = SoundClip;
				SoundSource.Play();
			}
			// The button is nudged down 3 units for 0.1 s as press feedback.
			ButtonUp += 3;
			yield return new WaitForSeconds(0.1f);
			ButtonUp -= 3;
			yield return new WaitForSeconds(SoundSource.clip.length);
			// AudioListener.volume runs from 0 to 1; the sound goes on at full volume.
			AudioListener.volume = 1f;
			Application.LoadLevel("01.Present");
			yield break;
		}
		if (GUI.Button(new Rect(ButtonLeft, ButtonUp2, ButtonWidth, ButtonHeight), PersianFix.Persian.Fix("خاموش", 99)))
		{
			ButtonUp2 += 3;
			yield return new WaitForSeconds(0.1f);
			ButtonUp2 -= 3;
			yield return new WaitForSeconds(1f);
			AudioListener.volume = 0f;
			Application.LoadLevel("01.Present");
		}
	}

	public virtual void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
		GUI.skin = DefaultGUISkin;
		StartCoroutine_Auto(theSoundMenu());
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void Main()
	{
	}
}
