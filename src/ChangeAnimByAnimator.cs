/*
 * Does the same as the Animation-based version, but through an Animator. CrossFade uses layer -1
 * and starts the new state halfway through, at normalized time 0.5.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeAnimByAnimator : MonoBehaviour
{
    public int Times;

    public int MinTimes;

    public int MaxTimes;

    public int AfterTimes;

    //  called before Start
    public ChangeAnimByAnimator()
    {
        MinTimes = 1;

        MaxTimes = 5;
    }

    public virtual void  ChangeAnimaToOnce(string AnimationName)
    {
        Times++;

        // The threshold is 1 to 4 with the defaults, because the integer Random.Range leaves out
        // its maximum. It is drawn again on each call.
        AfterTimes = UnityEngine.Random.Range(MinTimes, MaxTimes);

        if (Times > AfterTimes)
        {
            ((Animator)GetComponent(typeof(Animator))).CrossFade(AnimationName, 0.5f, -1, 0.5f);

            Times = 0;
        }
    }

    /// <summary>
    /// The transition lasts 0.9 seconds here, compared with 0.5 in the one-shot version.
    /// </summary>
    public virtual void ChangeAnimToLoop(string AnimationName)
    {
        ((Animator)GetComponent(typeof(Animator))).CrossFade(AnimationName, 0.9f, -1, 0.5f);
    }


    public virtual void Main()
    {
    }
}
