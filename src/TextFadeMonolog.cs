/*
 * Shows the AutoText lines one after another when the object is clicked, fading each in, holding
 * it PauseForSeconds and fading it out before starting the next. An empty currentWord marks that
 * nothing is showing, j indexes the line shown and numbers counts finished lines. While an
 * attached ZoomIfTouchDresser has its once flag set, text2 resets this state on every GUI pass.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

using System;
public class TextFadeMonolog : MonoBehaviour
{
    int h;
    private string currentWord = string.Empty;
    int j = -1;
    public float xx;
    public float yy;
    public float PauseForSeconds;
    private float textAlpha;
    public float FadeSpeed = 0.1f;
    private bool once = true;
    private int numbers;
    public GUIStyle TextStyle;
    public List<texttClass2> AutoText = new List<texttClass2>();

    public virtual void OnMouseDown()
    {
        for (var i = 0; i < AutoText.Count; i++)
        {
            // With non-empty lines, currentWord stops being empty once a line is set, so a click
            // starts at most one line and clicks during a line are ignored.
            if (currentWord == string.Empty)
            {
                j++;
                currentWord =
                    ((TextFadeMonolog) gameObject.GetComponent(typeof(TextFadeMonolog))).AutoText[j].Text;
                StartCoroutine(text());
            }
        }
    }

    public virtual void OnGUI()
    {
        if (GetComponent(typeof(ZoomIfTouchDresser)))
        {
            if (((ZoomIfTouchDresser) GetComponent(typeof(ZoomIfTouchDresser))).once)
            {
                text2();
            }
        }

        GUI.depth = -990;
        var color = GUI.color;
        color.a = textAlpha;
        GUI.color = color;
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.Label(new Rect(xx, yy, 800f, 50f), Persian.Fix(currentWord, 99), TextStyle);
    }

    public virtual IEnumerator text()
    {
        // Alpha grows by FadeSpeed per second of frame time, so with FadeSpeed 0.1 a fade in takes
        // about 10 seconds.
        while (textAlpha < 1)
        {
            textAlpha += FadeSpeed * Time.deltaTime;
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(PauseForSeconds);
        while (textAlpha > 0)
        {
            textAlpha -= FadeSpeed * Time.deltaTime;
            yield return new WaitForSeconds(0.01f);
        }

        numbers++;
        if (numbers < AutoText.Count)
        {
            currentWord = string.Empty;
            OnMouseDown();
        }
    }

    public virtual void text2()
    {
        currentWord = string.Empty;
        numbers = 0;
        j = -1;
    }

    
}
