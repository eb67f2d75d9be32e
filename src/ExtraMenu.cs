/*
 * Draws a logo and four text buttons in an 800×480 layout that is scaled to the screen, and moves
 * to another scene when a button is pressed. OnGUI runs on each GUI pass and starts theFirstMenu
 * as a coroutine. A coroutine runs synchronously up to its first yield, so the button calls happen
 * inside OnGUI. A pressed button plays SoundClip on the AudioSource added in Awake and nudges
 * itself down for a tenth of a second. It then waits for the clip to finish and loads the help,
 * credit or about scene, or opens an external link.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

public class ExtraMenu : MonoBehaviour
{
    public GUISkin newSkin;

    public int FaseleLeft;

    public int FaseleUp;

    /// <summary>
    /// Vertical offset of button 1, added to FaseleUp; the press effect shifts it by 3 and back.
    /// </summary>
    public int FaseleDokme1;

    public int FaseleDokme2;

    public int FaseleDokme3;

    public int FaseleDokme4;

    public int ErtefaDokme;

    public int TulDokme;

    public string Dokme1;

    public string Dokme2;

    public string Dokme3;

    public string Dokme4;

    public Texture aTexture;

    public int FaseleLeftLogo;

    public int FaseleUpLogo;

    public int ErtefaLogo;

    public int TulLogo;

    public AudioClip SoundClip;

    private AudioSource SoundSource;

    public float MizaneSeda;

    public void Awake()
    {
        // Adds a new AudioSource for the click sound; it does not loop, so one click plays the
        // clip once.
        SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        gameObject.audio.volume = MizaneSeda;
        SoundSource.loop = false;
    }

    public IEnumerator theFirstMenu()
    {
        // GUI.Button returns true only on the GUI event that completes a click, so each branch
        // runs once per click. Example: FaseleUp 100 and FaseleDokme1 50 put the button at y 150
        // of the 800×480 layout.
        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme1 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme1, 99), string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            // Moving the button down by 3 for 0.1 s gives it a pressed look, and the offset is
            // restored before waiting for the clip.
            FaseleDokme1 += 3;
            yield return new WaitForSeconds(0.1f);
            FaseleDokme1 -= 3;
            yield return new WaitForSeconds(SoundSource.clip.length);
            Application.LoadLevel("05.Help");
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme2 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme2, 99), string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            FaseleDokme2 += 3;
            yield return new WaitForSeconds(0.1f);
            FaseleDokme2 -= 3;
            yield return new WaitForSeconds(SoundSource.clip.length);
            Application.LoadLevel("06.Credit");
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme3 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme3, 99), string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            FaseleDokme3 += 3;
            yield return new WaitForSeconds(0.1f);
            FaseleDokme3 -= 3;
            yield return new WaitForSeconds(SoundSource.clip.length);
            Application.LoadLevel("07.About");
            yield break;
        }

        if (GUI.Button(new Rect(FaseleLeft, FaseleDokme4 + FaseleUp, TulDokme, ErtefaDokme), Persian.Fix(Dokme4, 99), string.Empty))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.clip = SoundClip;
                SoundSource.Play();
            }

            FaseleDokme4 += 3;
            yield return new WaitForSeconds(0.1f);
            FaseleDokme4 -= 3;
            yield return new WaitForSeconds(SoundSource.clip.length);
            Application.OpenURL("bazaar://collection?slug=by_author&aid=sampledev");
        }
    }

    public void OnGUI()
    {
        GUI.skin = newSkin;
        // Maps the 800×480 layout to the screen: on a 1600×960 screen the scale is 2, so x 100 is
        // drawn at 200.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.DrawTexture(new Rect(FaseleLeftLogo, FaseleUpLogo, TulLogo, ErtefaLogo), aTexture, ScaleMode.StretchToFill, true, 10f);
        StartCoroutine(theFirstMenu());
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("03.MainMenu");
        }
    }
}
