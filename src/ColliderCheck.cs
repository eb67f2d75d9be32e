/*
 * Logs "check" on each physics step while a collider tagged "stopper" stays inside this 2D
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ColliderCheck : MonoBehaviour
{
    //  called before Start
    public ColliderCheck()
    {
    }


    public virtual void  OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "stopper")
            Debug.Log("check");
    }


    public virtual void Main()
    {
    }
}
