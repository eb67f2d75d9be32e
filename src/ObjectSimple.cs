/*
 * Holds inspector data for a scene object that needs a BoxCollider2D: a list of description
 * strings plus ObjectPos and ObjectDistance fields; it has no per-frame behaviour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class objectDescriptClass
{
    public string itemDesc;
    public objectDescriptClass()
    {
    }
}

[Serializable]
[RequireComponent(typeof(BoxCollider2D))]
public class ObjectSimple : MonoBehaviour
{
    public List<objectDescriptClass> objectDescription;
    public Poss ObjectPos;
    public objDistance ObjectDistance;


    public ObjectSimple()
    {
        this.objectDescription = new List<objectDescriptClass>();
    }


    public void Main()
    {
    }


}
