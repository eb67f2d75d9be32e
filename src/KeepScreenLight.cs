/*
 * Keeps the device screen from dimming or sleeping, from Start onward.
 */
using UnityEngine;
using System;


[System.Serializable]
public class KeepScreenLight : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	
}
