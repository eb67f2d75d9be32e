/*
 * A click starts a 0.1-second poll. When the player is mid-animation within 0.5 units, it calls
 * kelid in either of two cases: facing left and standing left of the lamp, or facing right and
 * standing right of it. kelid toggles darkness and lamp light if LampIsOk, plays a sound, and
 * clears once. Clearing once ends the poll, then kelid waits for the animation to finish before
 * re-arming.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class LampKey : MonoBehaviour
{
	public  Transform   Player ;
	public  GameObject  Darkness ;
	public  GameObject  LampLight ;
	private bool  once = true;
	public bool  wait ;
	public bool  LampIsOk ;
	
	public virtual IEnumerator OnMouseDown (){
		// kelid runs up to its first yield as soon as it is started, so once is already false at
		// this check and each click toggles at most once.
		while (once){
			float Distance = Mathf.Abs(Player.transform.position.x - transform.position.x);
			if((Player.GetComponent("PointGo2") as PointGo2).MidAnimation && !(Distance >= 0.5f)){
				if(!(Player.GetComponent("PointGo2") as PointGo2).FacingRight)
					if(!(Player.transform.position.x >= transform.position.x))
						StartCoroutine(kelid());
				
				if((Player.GetComponent("PointGo2") as PointGo2).FacingRight)
					if(!(Player.transform.position.x <= transform.position.x))
						StartCoroutine(kelid()); 
			}
			yield return new WaitForSeconds(0.1f );
		}
	}
	
	public virtual IEnumerator kelid (){
		if(LampIsOk)
		{		
			// When wait is true, Darkness is on; when it is false, LampLight is on. The
			// activeInHierarchy checks skip redundant switching.
			wait = !wait;
			if(!wait){
				if(Darkness.activeInHierarchy)
				{
					Darkness.SetActive (false);
					LampLight.SetActive (true);
				}
			}
			
			if(wait){
				if(!Darkness.activeInHierarchy)
				{
					Darkness.SetActive (true);
					LampLight.SetActive (false);
				}
			}
		}
		AudioController.Play("tvonoff", 1,0,0);
		once = false;
		while(!once){
			if(!(Player.GetComponent("PointGo2") as PointGo2).MidAnimation)
				once = true;
			yield return new WaitForSeconds(0.1f );
		}
	}
}
