/*
 * Moves this object up and down along y between DownLimit and UpLimit, with separate speeds each
 * way. Once the object becomes visible, a coroutine steps the position about every 0.01 seconds
 * and flips direction at each limit.
 */
using UnityEngine;
using System.Collections;

public class MoveUpDown : MonoBehaviour {
	private bool Ok = true;

	public float UpLimit;
	public float DownLimit;
	public float UpSpeed;
	public float DownSpeed;
	private bool GoUp;
	private bool GoDown = true;
	
	
	IEnumerator OnBecameVisible() {
		
		while (Ok)
		{	
			if ( GoUp == true)
			{ 
				if ( transform.position.y < UpLimit)
				{
					// The step is not scaled by time: UpSpeed 5 moves 0.05 units per tick.
					float sp = transform.position.y + UpSpeed/100;
					Vector3 spp = transform.position;
					spp.y = sp;
					transform.position = spp;
				}
				else
				{
					GoUp = false;
					GoDown = true;
				}
				
			}
			
			 if ( GoDown == true)
			{ 
				if ( transform.position.y > DownLimit)
				{
					float sp = transform.position.y - DownSpeed/100;
					Vector3 spp = transform.position;
					spp.y = sp;
					transform.position = spp;
				}
				else
				{
					GoDown = false;
					GoUp = true;
				}
				
			}
		    yield return new WaitForSeconds(.01F);
		}
	}
}
