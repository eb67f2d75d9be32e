/*
 * Fades a full-screen coloured overlay from opaque to clear at FadeSpeed per second, then disables
 * itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FadeIn : MonoBehaviour
{
	public Texture FadeTexture;

	public float FadeSpeed;

	public float Red;

	public float Green;

	public float Blue;

	public int FadeDepth = -400;

	/// <summary>
	/// The opacity starts above 1, so the screen stays fully covered briefly: FadeSpeed 0.5 takes
	/// 0.2 s before any change shows and about 2.2 s in all.
	/// </summary>
	private float FadeOpacity = 1.1f;

	public virtual IEnumerator Start()
	{
		while (FadeOpacity > 0f)
		{
			FadeOpacity -= FadeSpeed * Time.deltaTime;
			yield return null;
		}
		// Runs once the opacity reaches zero or below, snapping it to 0 and disabling the
		// component.
		while (!(FadeOpacity > 0.01f))
		{
			FadeOpacity = 0f;
			enabled = false;
			yield return null;
		}
	}

	public virtual void OnGUI()
	{
		GUI.depth = FadeDepth;
		GUI.color = new Color(Red, Green, Blue, FadeOpacity);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), FadeTexture);
	}

	public virtual void Main()
	{
	}
}
