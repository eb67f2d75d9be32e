/*
 * Turns off the Player's walking through its PointGo2 while this component is enabled and turns it
 * back on when it is disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class DisableWalk : MonoBehaviour
{
	public GameObject Player;

	public virtual void OnEnable()
	{
		((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
	}

	public virtual void OnDisable()
	{
		((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
	}

	public virtual void Main()
	{
	}
}
