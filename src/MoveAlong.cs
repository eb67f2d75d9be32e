/*
 * Each frame copies the followed object's position onto this one, keeping the two together.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveAlong : MonoBehaviour
{
    public GameObject ObjectToMoveWith;
    public MoveAlong()
    {
    }

	public void Update() => base.transform.position = this.ObjectToMoveWith.transform.position;

    public void Main()
    {
    }
}
