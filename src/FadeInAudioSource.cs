/*
 * Fades this object's AudioSource in from silence or out to silence after WaitSecBefore, depending
 * on FadeInn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FadeInAudioSource : MonoBehaviour
{
	public bool FadeInn;

	public float WaitSecBefore;

	public float FadeSpeed;

	public virtual void Start()
	{
		if (FadeInn)
		{
			StartCoroutine_Auto(FadeIn());
		}
		else
		{
			StartCoroutine_Auto(FadeOut());
		}
	}

	public virtual IEnumerator FadeIn()
	{
		// The fade-in always starts from zero, whatever volume the source was set to.
		audio.volume = 0f;
		yield return new WaitForSeconds(WaitSecBefore);
		while (!(audio.volume >= 1f))
		{
			// Each step adds FadeSpeed/100 and waits at least 0.01 s, so FadeSpeed 1 needs 100
			// steps to reach full volume.
			audio.volume += FadeSpeed / 100f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(WaitSecBefore);
		// The fade-out starts from the source's current volume.
		while (audio.volume > 0f)
		{
			audio.volume -= FadeSpeed / 100f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
