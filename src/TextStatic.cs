/*
 * Draws every Textt entry on each GUI pass at its own position in an 800×480 layout scaled to the
 * screen.
 */
using System.Collections.Generic;
using PersianFix;
using UnityEngine;

public class TextStatic : MonoBehaviour
{
    public List<TextClass> Textt = new List<TextClass>();

    public GUIStyle TextStyle;

    // Use this for initialization
	public virtual void Start ()
	{
	}

    public virtual void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
        for (var i = 0; i < Textt.Count; i++)
        {
            // Persian entries go through Persian.Fix with their LineLength; other non-link entries
            // are drawn as given.
            if (Textt[i].IsPersian && !Textt[i].IsLink)
            {
                GUI.Label(new Rect(Textt[i].xx, Textt[i].yy, 800f, 480f), Persian.Fix(Textt[i].Text, Textt[i].LineLength),
                    TextStyle);
            }

            if (!Textt[i].IsPersian && !Textt[i].IsLink)
            {
                GUI.Label(new Rect(Textt[i].xx, Textt[i].yy, 800f, 480f), Textt[i].Text, TextStyle);
            }

            // IsLink wins over IsPersian: a link is drawn as a button without Persian.Fix and
            // opens Link when clicked.
            if (Textt[i].IsLink)
            {
                if (GUI.Button(new Rect(Textt[i].xx, Textt[i].yy, 800f, 60f), Textt[i].Text, TextStyle))
                {
                    Application.OpenURL(Textt[i].Link);
                }
            }
        }
    }
}
