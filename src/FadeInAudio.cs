/*
 * Mutes the audio listener on Awake, then after the delay raises it toward full volume. Volume
 * mirrors the level before each step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FadeInAudio : MonoBehaviour
{
	public float delay;

	public float FadeSpeed;

	public float Volume;

	public virtual void Awake()
	{
		AudioListener.volume = 0f;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		while (!(AudioListener.volume >= 1f))
		{
			Volume = AudioListener.volume;
			// The step is scaled by the current frame time but taken every 0.1 s: FadeSpeed 100 at
			// 0.02 s per frame adds 0.02 per step, about 5 s in all.
			AudioListener.volume += FadeSpeed / 100f * Time.deltaTime;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual void Main()
	{
	}
}
