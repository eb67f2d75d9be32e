/*
 * Types the Text strings one per left click, adding each letter after letterPause, and clears each
 * string 20 seconds after its click. A click counts only while currentWord is empty.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

using System;
public class TextTypeClick : MonoBehaviour
{
    public float xx;
    public float yy;
    private float letterPause;
    private string word;
    private string currentWord;
    public GUIStyle TextStyle;
    public string[] Text;
    int i;
    int j = -1;

    public TextTypeClick()
    {
        currentWord = string.Empty;
    }

    public virtual void Update()
    {
        for (i = 0; i < Text.Length; i++)
        {
            if (currentWord == string.Empty)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // j stops at the last index, so clicks after the end retype the last string.
                    if (j < Text.Length - 1)
                    {
                        j++;
                    }

                    word = Text[j];
                    // StartCoroutine runs TypeText up to its first wait, so currentWord already
                    // holds a letter and the rest of this loop starts nothing more.
                    StartCoroutine(TypeText(word));
                    StartCoroutine(Timer());
                }
            }
        }
    }

    private IEnumerator TypeText(string compareWord)
    {
        currentWord = string.Empty;
        foreach (var letter in word)
        {
            if (word != compareWord)
            {
                break;
            }

            currentWord += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1000;
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        GUI.Label(new Rect(xx, yy, 800f, 50f), Persian.Fix(currentWord, 99), TextStyle);
    }

    public virtual IEnumerator Timer()
    {
        yield return new WaitForSeconds(20);
        currentWord = string.Empty;
    }

    
}
