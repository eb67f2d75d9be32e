/*
 * Holds two GameObject references. Start waits two seconds and then ends without changing any
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class CheckFPS : MonoBehaviour
{
    public GameObject FpsObj;

    public GameObject Bg;

    //  called before Start
    public CheckFPS()
    {
    }

    public virtual IEnumerator Start()
	{
        yield return new WaitForSeconds(2);
    }


    public virtual void Main()
    {
    }
}
