/*
 * Animation-event handlers that set the playback speed of the Animation's default clip, either to
 * a given value or to a random float between MinSpeed and MaxSpeed inclusive.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeAnimationSpeedByEvent : MonoBehaviour
{
    public float MinSpeed;

    public float MaxSpeed;


    public virtual void AnimationSpeed(float AnimSpeed)
    {
        animation[animation.clip.name].speed = AnimSpeed;
    }

    public virtual void RandomSpeed(float RndPutZero)
    {
        animation[animation.clip.name].speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
    }


    public virtual void Main()
    {
    }
}
