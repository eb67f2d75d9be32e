/*
 * Animation-event handlers for the legacy Animation component. ChangeAnimToLoop crossfades at
 * once, while ChangeAnimaToOnce crossfades only after a random number of calls.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeAnimByAnim : MonoBehaviour
{
    public int Times;

    public int MinTimes;

    public int MaxTimes;

    public int AfterTimes;

    //  called before Start
    public ChangeAnimByAnim()
    {
        MinTimes = 1;

        MaxTimes = 5;
    }

    public virtual void  ChangeAnimaToOnce(string AnimationName)
    {
        Times++;

        // The integer Random.Range leaves out its maximum, so with 1 and 5 the threshold is 1 to
        // 4. It is drawn again on each call, and by the fifth call Times is always above it.
        AfterTimes = UnityEngine.Random.Range(MinTimes, MaxTimes);

        if (Times > AfterTimes)
        {
            animation.CrossFade(AnimationName, 0.5f);

            Times = 0;
        }
    }

    public virtual void ChangeAnimToLoop(string AnimationName)
    {
        animation.CrossFade(AnimationName, 0.5f);
    }


    public virtual void Main()
    {
    }
}
