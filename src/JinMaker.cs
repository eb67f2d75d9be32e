/*
 * After waitBeforeStart seconds, spawns waves without end. Each wave places Jin at a random point
 * and, 1 to 3 seconds later, Fog at another. It then waits a random gap. Update grows the two
 * JinDelay values at IcreaseSpeed per second, so the gaps shrink over time. Each wave also nudges
 * the background red, raises audio pitch toward 2.2 and pans the audio toward the spawn side.
 */
using UnityEngine;
using System.Collections;
using System;


[System.Serializable]
public class JinMaker : MonoBehaviour
{
   	public int waitBeforeStart;
	public Transform Jin;
	public Transform Fog;
	public float MaxDelay;
    public float MinDelay;
    public float JinDelayMax;
    public float JinDelayMin;
    public float IcreaseSpeed;
    public Camera MainCamera;
	
	
	
	
	 public virtual IEnumerator Start ()
     {
            yield return new WaitForSeconds (waitBeforeStart);
        	while(true)
        	{
             	Vector3 newPos = new Vector3(UnityEngine.Random.Range(-1.3f,1.3f),UnityEngine.Random.Range(-0.7f,0.7f),UnityEngine.Random.Range(-2f,7f));
		       	Vector3 newPos2 = new Vector3(UnityEngine.Random.Range(-1.5f,1.5f),UnityEngine.Random.Range(-1f,1f),0);
            
                if(MainCamera.camera.backgroundColor.r < 32)
                {
                	Color background = MainCamera.camera.backgroundColor;
                	background.r += 0.001f;
                	MainCamera.camera.backgroundColor = background;
                }
                
            	if(MainCamera.audio.pitch < 2.2f)	
                    MainCamera.audio.pitch+= 0.005f;
                
				// Spawn x lies in −1.3..1.3, so pan lies in −0.65..0.65.
				MainCamera.audio.pan = newPos.x/2;
            
             	Instantiate(Jin, newPos, Quaternion.Euler(0, 0, 0));
             	yield return new WaitForSeconds (UnityEngine.Random.Range(1f, 3f));
             	Instantiate(Fog, newPos2, Quaternion.Euler(0, 0, 0));
            	// Example: MinDelay 2, JinDelayMin 1, MaxDelay 5, JinDelayMax 2 gives a wait drawn
            	// from 1 to 3 seconds.
            	yield return new WaitForSeconds (UnityEngine.Random.Range(MinDelay - JinDelayMin, MaxDelay - JinDelayMax));
            }
     }
	 
	 
	public virtual void Update()
	{
		// Growth stops once the upper gap reaches zero. It can overshoot by one frame's increment.
		if(MaxDelay - JinDelayMax > 0)
		JinDelayMax += IcreaseSpeed * Time.deltaTime;
		
		// The lower gap is held near 0.5 seconds rather than zero.
		if(MinDelay - JinDelayMin > 0.5f)
		JinDelayMin += IcreaseSpeed * Time.deltaTime;
	}
}
