/*
 * Sets the attached Animator's speed, either to a given value or to a random one, and copies that
 * speed to the audio pitch when an audio component is present.
 */
using System;
using UnityEngine;

[Serializable]
public class changeAnimatorSpeed : MonoBehaviour
{
	public float MinSpeed;
	public float MaxSpeed;

	public virtual void AnimationSpeed(float AnimSpeed)
	{
		((Animator)GetComponent(typeof(Animator))).speed = AnimSpeed;
		if (audio) audio.pitch = ((Animator)GetComponent(typeof(Animator))).speed;
	}

	public virtual void RandomSpeed(float RndPutZero)
	{
		((Animator)GetComponent(typeof(Animator))).speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
		if (audio) audio.pitch = ((Animator)GetComponent(typeof(Animator))).speed;
	}
}
