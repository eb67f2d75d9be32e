/*
 * Switches scene objects on and off on a schedule measured from Start. Each frame it turns elapsed
 * time into a tick count, then activates or deactivates each listed object whose threshold has
 * been reached. The deactivate pass runs after the activate pass, so an object in both lists ends
 * up inactive once both thresholds have passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class active
{
	public int TimeToActive;
    public GameObject ObjToActive;
}	


[System.Serializable]
public class deactive
{
	public int TimeToDeactive;
    public GameObject ObjToDeactive;
}



[System.Serializable]
public class AnimActiveDeactive : MonoBehaviour
{
    public int Timer; 
	private int i = 0;
    public List<active> ObjectsToActivate = new List<active>();
    public List<deactive> ObjectsToDeactivate = new List<deactive>();
    private float startTime;
	// Use this for initialization
	public virtual void Start () {
	  startTime = Time.time;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// There are three ticks per second, truncated toward zero: 2.5 seconds after Start gives
		// (int)7.5 = 7.
		Timer = (int)( ( Time.time - startTime) * 3 );
		
		// Thresholds are inclusive and are rechecked every frame, so a reached object is forced
		// back to its state even if something else toggles it.
		for(i=0; i < ObjectsToActivate.Count; i++)
		{
			// Null objects are skipped here and in the deactivate loop below.
			if(Timer >= ObjectsToActivate[i].TimeToActive && ObjectsToActivate[i].ObjToActive)
				ObjectsToActivate[i].ObjToActive.active = true;
		}
		
		
		for(i=0; i < ObjectsToDeactivate.Count; i++)
		{
			if(Timer >= ObjectsToDeactivate[i].TimeToDeactive && ObjectsToDeactivate[i].ObjToDeactive)
				ObjectsToDeactivate[i].ObjToDeactive.active = false;
		}
		
	}
}
