/*
 * Shows one line of text after WaitToShow seconds, fades it in, keeps it for TimeToShow seconds,
 * fades it out and then destroys its GameObject. once marks that the fade in has finished and
 * drives the fade-out loop.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

public class TextPrompt : MonoBehaviour
{
    public float WaitToShow;
    public float TimeToShow;
    public float xx;
    public float yy;
    public string Text;

    public GUIStyle TextStyle;
    private float guiAlpha;
    private bool once;

    /// <summary>
    /// Defaults: wait 2 s, show 3 s, position 48, 384 in the 800×480 layout.
    /// </summary>
    public TextPrompt()
    {
        WaitToShow = 2;
        TimeToShow = 3;
        xx = 48;
        yy = 384;
    }

    public virtual IEnumerator Start()
    {
        guiAlpha = 0;
        yield return new WaitForSeconds(WaitToShow);
        while (!once)
        {
            if (guiAlpha < 1)
            {
                // Steps of 0.01 per wait take about a hundred steps, so the text needs at least
                // about a second to appear fully.
                guiAlpha += 0.01f;
            }
            else
            {
                guiAlpha = 1;
                once = true;
            }

            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(TimeToShow);
        while (once)
        {
            if (guiAlpha > 0)
            {
                guiAlpha -= 0.01f;
            }
            else
            {
                guiAlpha = 0;
                once = false;
                Destroy(gameObject);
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
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.Button(new Rect(xx, yy, 0, 0), Text, TextStyle);
    }
}
