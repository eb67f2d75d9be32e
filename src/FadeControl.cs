/*
 * Draws a full-screen black overlay whose alpha moves each GUI pass by fadeDir times fadeSpeed per
 * second. fadeDir is -1 to fade in, 1 to fade out and 0 to hold. The direction comes from OnEnable
 * when IsItAnimation is set, or from the public fade methods.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FadeControl : MonoBehaviour
{
	public Texture2D fadeOutTexture;

	public float fadeSpeed = 1f;

	public int drawDepth = -1000;

	public float alpha;

	private int fadeDir;

	private bool once;

	public bool IsItFadeIn;

	public bool IsItAnimation;

	public virtual void OnEnable()
	{
		if (IsItAnimation)
		{
			if (IsItFadeIn)
			{
				fadeDir = -1;
			}
			if (!IsItFadeIn)
			{
				fadeDir = 1;
			}
		}
	}

	public virtual void OnGUI()
	{
		// With fadeSpeed 1, alpha goes from 0 past 0.9 in about 0.9 s, and is then snapped to 1.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(0f, 0f, 0f, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), fadeOutTexture);
		if (!(alpha <= 0.9f) && fadeDir == 1)
		{
			alpha = 1f;
		}
		// A finished fade-in clears the overlay and disables the component, which stops OnGUI
		// until it is enabled again.
		if (!(alpha >= 0.02f) && fadeDir == -1)
		{
			alpha = 0f;
			enabled = false;
		}
	}

	public virtual void fadeIn()
	{
		fadeDir = -1;
	}

	public virtual IEnumerator fadeOut()
	{
		fadeDir = 1;
		// Darkens for 1.9 s, then reverses into a fade-in.
		yield return new WaitForSeconds(1.9f);
		fadeIn();
	}

	public virtual void fadeOutNoTime()
	{
		fadeDir = 1;
	}

	public virtual void Main()
	{
	}
}
