/*
 * Sets the Animator's Position to 4 on start, then to 0 once x first drops below 1.241.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ControlFonos1 : MonoBehaviour
{
    private bool once;

    public virtual void Start()
    {
        ((Animator) GetComponent(typeof(Animator))).SetInteger("Position", 4);
    }

    public virtual void Update()
    {
        if (!(transform.position.x >= 1.241f) && !once)
        {
            ((Animator) GetComponent(typeof(Animator))).SetInteger("Position", 0);

            // Latch so later frames never reset it.
            once = true;
        }
    }
}
