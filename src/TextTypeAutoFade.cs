/*
 * Types out the AutoText lines letter by letter at the times set by each entry's TextTime, then
 * removes itself. Update counts Timer in half seconds from Start and begins a line when its time
 * comes and nothing is showing. Timerr clears the text after CleanTime seconds, which lets the
 * next line start.
 */
using System.Collections;
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

using System;
public class TextTypeAutoFade : MonoBehaviour
{
    public List<texttClass2> AutoText = new List<texttClass2>();
    int h;
    private string word;
    private string currentWord;
    int i;
    int j = -1;
    float startTime;
    public GUIStyle TextStyle;
    public int Timer;
    public float xx;
    public float yy;
    public float letterPause;
    public float CleanTime;
    public float textAlpha;

    public TextTypeAutoFade()
    {
        currentWord = string.Empty;
    }

    public virtual void Start()
    {
        startTime = Time.time;
    }

    public virtual void Update()
    {
        // Timer counts half seconds: 3.7 s after Start it is 7.
        Timer = (int) ((Time.time - startTime) * 2);
        for (i = 0; i < AutoText.Count; i++)
        {
            // This runs once per entry per frame, so with 4 entries alpha rises by 0.4 per second.
            textAlpha += 0.1f * Time.deltaTime;
            // A line starts only if no text is showing, its TextTime matches the current Timer and no
            // line has started for this entry yet.
            if (currentWord == string.Empty && AutoText[i].TextTime == Timer && j < i)
            {
                if (j < AutoText.Count - 1)
                {
                    j++;
                }

                word = AutoText[j].Text;
                StartCoroutine(TypeText(word));
                StartCoroutine(Timerr());
            }
        }

        // AutoText must not be empty. Example: a last TextTime of 20 and CleanTime 2 end the
        // component once Timer passes 26, at 13.5 s.
        if (Timer > AutoText[AutoText.Count - 1].TextTime + CleanTime * 3)
        {
            Destroy(this);
        }
    }

    private IEnumerator TypeText(string compareWord)
    {
        currentWord = string.Empty;
        foreach (var letter in word)
        {
            // A newer TypeText call changes word, which stops this older loop, so two lines never
            // interleave.
            if (word != compareWord)
            {
                break;
            }

            currentWord += letter;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0, letterPause));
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

    public virtual IEnumerator Timerr()
    {
        textAlpha = 0;
        yield return new WaitForSeconds(CleanTime);
        currentWord = string.Empty;
    }

    
}
