/*
 * Acts once per object on click. It stores the item number in PlayerPrefs under "item" plus that
 * number and starts fading in a GUI label. It plays a sound after 1.5 s, hides the flare and
 * sprite a second later, and destroys the object 2 s after that. Show fades the label in and out
 * by stepping guiAlpha, and OnGUI draws the label every frame with that alpha.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ifTouchSetPref : MonoBehaviour
{
    private int PrefValue;
    private bool once;
    public GameObject flare;
    public float TimeToShow;
    public float xx;
    public float yy;
    public string Text;
    public int ItemNumber;
    public GUIStyle TextStyle;
    private float guiAlpha;
    private bool once2;

    public ifTouchSetPref()
    {
        TimeToShow = 3f;
        xx = 48f;
        yy = 384f;
    }

    public virtual IEnumerator Show()
    {
        guiAlpha = 0f;
        // Alpha rises by 0.03 per wait, so it passes 1 after about 34 steps and is clamped. It
        // then holds for TimeToShow seconds and falls the same way.
        while (!once)
        {
            if (!(guiAlpha >= 1.0f))
            {
                guiAlpha += 0.03f;
            }
            else
            {
                guiAlpha = 1f;
                once = true;
            }
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(TimeToShow);
        while (once)
        {
            if (guiAlpha <= 0f)
            {
                guiAlpha = 0f;
                once = false;
            }
            else
            {
                guiAlpha -= 0.03f;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1100;
        var color = GUI.color;
        color.a = guiAlpha;
        GUI.color = color;
        // Scales the GUI from an 800 by 480 layout to the screen, so xx and yy are positions in
        // that reference space.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.Button(new Rect(xx, yy, 0f, 0f), Text + ItemNumber, TextStyle);
    }

    public virtual IEnumerator OnMouseDown()
    {
        if (!once2)
        {
            once2 = true;
            PlayerPrefs.SetInt("item" + ItemNumber, ItemNumber);
            PlayerPrefs.Save();
            Debug.Log(PlayerPrefs.GetInt("item" + ItemNumber));
            StartCoroutine_Auto(Show());
            yield return new WaitForSeconds(1.5f);
            audio.Play();
            yield return new WaitForSeconds(1f);
            if (flare)
            {
                flare.SetActive(false);
            }
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = false;
            yield return new WaitForSeconds(2f);
            Destroy(gameObject);
        }
    }
}
