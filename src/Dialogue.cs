/*
 * Shows a list of dialogue lines in an on-screen text box, one entry of Texts at a time, with a
 * portrait and text colour chosen by the entry's speaker. Lines advance by left click, by a timer
 * (ChangeByTime), or by outside calls to GoNextByAnim (ChangeByAnim). Every advance starts
 * alphaText, which fades the text in, sets the two characters' Animator "Position" values and
 * updates DialogueNumber. Setting Finished stops drawing and, if EnableWalkAtEnd is set, turns
 * walking back on through Person1's PointGo2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Dialogue : MonoBehaviour
{
	/// <summary>
	/// Index of the shown entry; it starts at -1, so Start and alphaText read the entry about to be
	/// shown as j + 1.
	/// </summary>
	public int j = -1;

	public bool StartByTouch;

	public bool ChangeByTime;

	public bool ChangeByAnim;

	public float WaitBeforeStart = 2f;

	public Texture2D TextBg;

	public Texture2D FirstPerson;

	public Texture2D SecondPerson;

	public GameObject Person1;

	public GameObject Person2;

	public bool IsHeInRightSide;

	public bool IsSecondInRight;

	public bool NextOneIsGood;

	private string currentWord = string.Empty;

	public GUIStyle TextStyle;

	public List<TextsClass> Texts = new List<TextsClass>();

	public bool Finished;

	private bool StartShowing;

	private bool CanPassTheTexts;

	private bool once;

	private bool once2;

	private float guiAlpha;

	public int Limit;

	public int DialogueNumber;

	public bool DisableWalkAtFirst = true;

	public bool EnableWalkAtEnd;

	private string Person1CurrentAnim = string.Empty;

	private string Person2CurrentAnim = string.Empty;

	public virtual void Start()
	{
		// Start reads Texts[0], so Texts must not be empty when either person is assigned.
		if (Person1)
		{
			((Animator)Person1.GetComponent(typeof(Animator))).SetInteger("Position", Texts[j + 1].FirstPersonPos);
		}
		if (Person2)
		{
			((Animator)Person2.GetComponent(typeof(Animator))).SetInteger("Position", Texts[j + 1].SecondPersonPos);
		}
		// Touch start goes through OnMouseDown instead, and animation mode waits for GoNextByAnim.
		if (!StartByTouch && !ChangeByAnim)
		{
			StartCoroutine_Auto(Run());
		}
	}

	public virtual IEnumerator Run()
	{
		if (DisableWalkAtFirst && Person1 && Person1.GetComponent(typeof(PointGo2)))
		{
			((PointGo2)Person1.GetComponent(typeof(PointGo2))).DisableWalking = true;
		}
		yield return new WaitForSeconds(WaitBeforeStart);
		StartShowing = true;
		if (!Finished)
		{
			StartCoroutine_Auto(alphaText());
		}
		// The first entry is shown only after the wait, moving j from -1 to 0.
		j++;
		currentWord = Texts[j].Text;
		yield return new WaitForSeconds(1f);
		// Clicks are ignored until one second after the first line appears.
		CanPassTheTexts = true;
		if (ChangeByTime)
		{
			if (currentWord.Length < 30)
			{
				yield return new WaitForSeconds(3f);
			}
			else
			{
				// Integer division gives one second per nine characters: 45 characters wait 5 s,
				// while 35 characters wait only 3 s.
				yield return new WaitForSeconds(currentWord.Length / 9);
			}
			StartCoroutine_Auto(GoNextByTime());
		}
	}

	public virtual IEnumerator GoNextByTime()
	{
		while (!Finished)
		{
			guiAlpha = 0f;
			StartCoroutine_Auto(alphaText());
			if (j < Texts.Count - 1)
			{
				j++;
				currentWord = Texts[j].Text;
			}
			else
			{
				// On the last entry the loop still waits once more, then exits because Finished is
				// now true.
				Finished = true;
				if (EnableWalkAtEnd && Person1 && Person1.GetComponent(typeof(PointGo2)))
				{
					((PointGo2)Person1.GetComponent(typeof(PointGo2))).DisableWalking = false;
				}
			}
			if (currentWord.Length < 30)
			{
				yield return new WaitForSeconds(3f);
			}
			else
			{
				yield return new WaitForSeconds(currentWord.Length / 9);
			}
		}
	}

	public virtual void GoNextByAnim()
	{
		if (DisableWalkAtFirst && Person1 && Person1.GetComponent(typeof(PointGo2)))
		{
			((PointGo2)Person1.GetComponent(typeof(PointGo2))).DisableWalking = true;
		}
		if (!Finished)
		{
			// The first call moves j from -1 to 0 and shows the first entry without the
			// WaitBeforeStart delay.
			StartShowing = true;
			guiAlpha = 0f;
			StartCoroutine_Auto(alphaText());
			if (j < Texts.Count - 1)
			{
				j++;
				currentWord = Texts[j].Text;
			}
			else
			{
				Finished = true;
				if (EnableWalkAtEnd && Person1 && Person1.GetComponent(typeof(PointGo2)))
				{
					((PointGo2)Person1.GetComponent(typeof(PointGo2))).DisableWalking = false;
				}
			}
		}
	}

	public virtual void OnMouseDown()
	{
		if (StartByTouch && !once2 && !ChangeByAnim)
		{
			StartCoroutine_Auto(Run());
			once2 = true;
		}
	}

	public virtual void Update()
	{
		// Click advancing only works in plain click mode, after Run has set CanPassTheTexts.
		if (!ChangeByTime && !ChangeByAnim && Input.GetMouseButtonDown(0) && CanPassTheTexts && !Finished)
		{
			once = false;
			if (!once)
			{
				guiAlpha = 0f;
				once = true;
				if (!Finished)
				{
					StartCoroutine_Auto(alphaText());
				}
			}
			if (j < Texts.Count - 1)
			{
				j++;
				currentWord = Texts[j].Text;
			}
			else
			{
				Finished = true;
				if (((Dialogue)gameObject.GetComponent(typeof(Dialogue))).EnableWalkAtEnd && Person1 && Person1.GetComponent(typeof(PointGo2)))
				{
					((PointGo2)Person1.GetComponent(typeof(PointGo2))).DisableWalking = false;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (!Finished && StartShowing && currentWord != string.Empty)
		{
			GUI.depth = -1000;
			// Layout is written for an 800x480 screen and scaled to the real resolution.
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
			// Only the first entry fades the background in as well; later entries fade just the
			// text and portrait.
			if (j == 0)
			{
				Color firstColor = GUI.color;
				firstColor.a = guiAlpha;
				GUI.color = firstColor;
			}
			GUI.DrawTexture(new Rect(0f, 0f, 728f, 125f), TextBg, ScaleMode.ScaleToFit, true, 0f);
			Color fadeColor = GUI.color;
			fadeColor.a = guiAlpha;
			GUI.color = fadeColor;
			if (Texts[j].IsItFirstPerson)
			{
				GUI.Label(new Rect(0f, 0f, 728f, 125f), PersianFix.Persian.Fix(currentWord, Limit), TextStyle);
				// The colour set after the label takes effect on the label drawn in the next GUI
				// pass.
				TextStyle.normal.textColor = new Color32(162, 171, 171, byte.MaxValue);
				if (!IsHeInRightSide)
				{
					GUI.DrawTexture(new Rect(728f, 6f, 64f, 64f), FirstPerson, ScaleMode.ScaleToFit, true, 1f);
				}
				else
				{
					GUI.DrawTexture(new Rect(728f, 6f, 64f, 64f), FirstPerson, ScaleMode.ScaleToFit, true, -1f);
				}
			}
			if (!Texts[j].IsItFirstPerson)
			{
				GUI.Label(new Rect(0f, 0f, 728f, 125f), PersianFix.Persian.Fix(currentWord, Limit), TextStyle);
				if (!NextOneIsGood)
				{
					TextStyle.normal.textColor = new Color32(212, 160, 160, byte.MaxValue);
				}
				else
				{
					TextStyle.normal.textColor = new Color32(146, 216, 181, byte.MaxValue);
				}
				if (!IsSecondInRight)
				{
					GUI.DrawTexture(new Rect(728f, 6f, 64f, 64f), SecondPerson, ScaleMode.ScaleToFit, true, 1f);
				}
				else
				{
					GUI.DrawTexture(new Rect(728f, 6f, 64f, 64f), SecondPerson, ScaleMode.ScaleToFit, true, -1f);
				}
			}
		}
	}

	public virtual IEnumerator alphaText()
	{
		// alphaText is started before j is increased, and a started coroutine runs up to its first
		// yield at once, so j + 1 here is the entry now being shown.
		if (Person1 && j != -1 && j < Texts.Count - 1)
		{
			((Animator)Person1.GetComponent(typeof(Animator))).SetInteger("Position", Texts[j + 1].FirstPersonPos);
		}
		if (Person2 && j != -1 && j < Texts.Count - 1)
		{
			((Animator)Person2.GetComponent(typeof(Animator))).SetInteger("Position", Texts[j + 1].SecondPersonPos);
		}
		// With j still at the old index this is the one-based number of the new entry: going from
		// j = 0 to entry 1 gives 2.
		DialogueNumber = j + 2;
		yield return new WaitForSeconds(0.1f);
		while (guiAlpha < 1f)
		{
			// 25 steps of 0.04 take alpha from 0 to 1, each step waiting at least 0.01 s.
			guiAlpha += 0.04f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
