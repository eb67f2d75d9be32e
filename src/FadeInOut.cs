/*
 * Fades a full-screen overlay in using the In colour, then, after WaitTime, fades it out with the
 * Out colour and loads LevelToGo. FadeCheck 0 means fading in and 1 means fading out. Start sets
 * chekReady after the wait, and Update turns that into FadeCheck.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FadeInOut : MonoBehaviour
{
	public Texture FadeTexture;

	public float RedIn;

	public float GreenIn;

	public float BlueIn;

	public float RedOut;

	public float GreenOut;

	public float BlueOut;

	public float WaitTime;

	public float FadeInSpeed;

	public float FadeOutSpeed;

	public string LevelToGo;

	private float FadeOpacity;

	private float FadeCheck;

	private float chekReady;

	public virtual IEnumerator Start()
	{
		// Starting above 1 keeps the screen fully covered for a moment before the fade-in shows.
		FadeOpacity = 1.1f;
		FadeCheck = 0f;
		yield return new WaitForSeconds(WaitTime);
		chekReady = 1f;
	}

	public virtual void Update()
	{
		if (!(FadeOpacity <= 0f) && FadeCheck == 0f)
		{
			FadeOpacity -= FadeInSpeed * Time.deltaTime;
		}
		// The fade-out continues from wherever the fade-in reached, even if WaitTime ended it
		// early.
		if (!(FadeOpacity >= 1.3f) && FadeCheck == 1f)
		{
			FadeOpacity += FadeOutSpeed * Time.deltaTime;
		}
		if (chekReady == 1f)
		{
			FadeCheck = 1f;
		}
		// The scene loads only after the opacity passes 1.3: from 0 at FadeOutSpeed 1 that takes
		// 1.3 s.
		if (!(FadeOpacity <= 1.3f) && FadeCheck == 1f)
		{
			Application.LoadLevel(LevelToGo);
		}
	}

	public virtual void OnGUI()
	{
		GUI.depth = -400;
		// The overlay colour follows the current phase, so the In and Out colours can differ.
		if (FadeCheck == 0f)
		{
			GUI.color = new Color(RedIn, GreenIn, BlueIn, FadeOpacity);
		}
		if (FadeCheck == 1f)
		{
			GUI.color = new Color(RedOut, GreenOut, BlueOut, FadeOpacity);
		}
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), FadeTexture);
	}

	public virtual void Main()
	{
	}
}
