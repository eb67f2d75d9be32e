/*
 * Moves this object left and right along x between LeftLimit and RightLimit, keeping y and z. Once
 * the object becomes visible, a coroutine steps the position about every 0.01 seconds and swaps
 * the GoRight/GoLeft flags at each limit.
 */
using UnityEngine;
using System.Collections;

public class MoveBackAndForth : MonoBehaviour {
	private bool Ok = true;

	public float RightLimit;
	public float LeftLimit;
	public float Speed;
	private bool GoRight;
	private bool GoLeft = true; 
	
	
		IEnumerator OnBecameVisible() {	
	
		// Ok is never cleared here, so the loop runs for the object's lifetime.
		while (Ok)
		{	
			if ( GoRight == true)
			{ 
				if ( transform.position.x < RightLimit)
				{
					// The step is scaled by the last frame's deltaTime, not by the 0.01 s wait.
					float sp = transform.position.x + Speed*Time.deltaTime;
					Vector3 spp = transform.position;
					spp.x = sp;
					transform.position = spp;
				}
				else
				{
					GoRight = false;
					GoLeft = true;
					
				}
				
			}
			
			// Not an else: after a right-limit flip, the left branch runs in the same pass.
			if ( GoLeft == true)
			{ 
				if ( transform.position.x > LeftLimit)
				{
					float sp = transform.position.x - Speed*Time.deltaTime;
					Vector3 spp = transform.position;
					spp.x = sp;
					transform.position = spp;
				}
				else
				{
					GoLeft = false;
					GoRight = true;
				}
				
			}
		    yield return new WaitForSeconds(.01F);
		}
	}
}
