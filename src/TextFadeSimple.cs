/*
 * Fades the Text strings in and out one after another as soon as the component starts, then
 * removes itself. Each string fades in at FadeSpeed per second, stays for PauseForSeconds and
 * fades out. text then calls Start again for the next string, and an empty currentWord marks the
 * gap between strings.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

public class TextFadeSimple : MonoBehaviour
{
    int h;
    private string currentWord = string.Empty;
    int j = -1;
    public float xx;
    public float yy;
    public string[] Text;
    public float PauseForSeconds;
    private float textAlpha;
    public float FadeSpeed = 0.1f;
    private bool once = true;
    private int numbers;
    public GUIStyle TextStyle;

    public virtual void Start()
    {
        for (var i = 0; i < Text.Length; i++)
        {
            // With non-empty strings only the first pass finds currentWord empty, so each call to
            // Start begins one string, at index j+1.
            if (currentWord == string.Empty)
            {
                j++;
                currentWord =
                    ((TextFadeSimple) gameObject.GetComponent(typeof(TextFadeSimple))).Text[j];
                StartCoroutine(text());
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -990;
        var color = GUI.color;
        color.a = textAlpha;
        GUI.color = color;
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.Label(new Rect(xx, yy, 800f, 50f), Persian.Fix(currentWord, 99), TextStyle);
    }

    public virtual IEnumerator text()
    {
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
        if (numbers < Text.Length)
        {
            currentWord = string.Empty;
            Start();
        }

        // After the last string, numbers equals Text.Length and the component destroys itself, so
        // its label stops being drawn.
        if (numbers > Text.Length - 1)
        {
            Destroy(this);
        }
    }

}
