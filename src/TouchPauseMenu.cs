/*
 * Pauses and resumes the game with the back key and, while paused, draws a menu of buttons in an
 * 800×480 layout scaled to the screen. isPaused is the shared state: Update flips it and sets
 * Time.timeScale, and OnGUI starts thePauseMenu on every GUI pass while it is true. A click plays
 * SoundClip on the AudioSource added in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

public class TouchPauseMenu : MonoBehaviour
{
    public bool isPaused;

    public GUISkin newSkin;

    public int FaseleLeft;

    public int FaseleUp;

    public int FaseleDokme1;

    public int FaseleDokme2;

    public int FaseleDokme3;

    public int FaseleDokme4;

    public int ErtefaDokme;

    public int TulDokme;

    public string Dokme1;

    public string Dokme2;

    public string Dokme3;

    public string Dokme41;

    public string Dokme42;

    public string HelpText;

    public float HelpHeight;

    public GUIStyle HelpStyle;

    public AudioClip SoundClip;

    private AudioSource SoundSource;

    public virtual void Awake()
    {
        SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
    }

    // The phone's back key arrives as Escape and pauses or resumes the game.
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPaused = !isPaused;
            // Resuming always sets 1, not any earlier scale set by TimeScale.
            Time.timeScale = isPaused ? 0 : 1;
        }
    }

	/// <summary>
	/// A coroutine runs synchronously up to its first yield, so the buttons are drawn inside the
	/// OnGUI call that started it. A click then plays the sound unless it is already playing, and
	/// waits.
	/// </summary>
	public virtual IEnumerator thePauseMenu ()
	{
        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme1 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme1, 99),
            string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 this wait ends only
            // after the game resumes.
            yield return new WaitForSeconds(0.1f);
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme2 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme2, 99),
            string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            yield return new WaitForSeconds(0.1f);
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme3 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme3, 99),
            string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            yield return new WaitForSeconds(0.1f);
            yield break;
        }

        // The last two buttons share the FaseleDokme4 row and differ only in their text, Dokme41
        // or Dokme42.
        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme4 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme41, 99),
            string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            yield return new WaitForSeconds(SoundSource.clip.length);
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme4 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme42, 99),
            string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            yield return new WaitForSeconds(SoundSource.clip.length);
        }
	}

    public virtual void OnGUI()
    {
        if (isPaused)
        {
            // Depth -1100 puts the menu in front of GUI drawn with a higher depth, such as the
            // -990 text labels.
            GUI.depth = -1100;
            GUI.skin = newSkin;
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
            StartCoroutine(thePauseMenu());
        }
    }
}
