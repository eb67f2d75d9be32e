/*
 * After waitBeforeStart seconds, loops forever: it spawns Ghost at a random point, then OtherObj 1
 * to 3 seconds later at another random point. It then pauses a random time between
 * MinDelay−GhostDelayMin and MaxDelay−GhostDelayMax, which Update keeps shrinking.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GhostMaker : MonoBehaviour {
	
	
	
	
public int waitBeforeStart;



public Transform Ghost;
public Transform OtherObj;

public float MaxDelay;
public float MinDelay;


public float GhostDelayMax;
public float GhostDelayMin;

public float IcreaseSpeed;


public virtual IEnumerator  Start (){
		
			yield return new WaitForSeconds(waitBeforeStart);
			
while(true){
		
		
Vector3 newPos = new Vector3 (Random.Range(-1.3f, 1.3f), Random.Range(-0.9f,0.7f),0);
Vector3 newPos2 = new Vector3 (Random.Range(-1.5f, 1.5f), Random.Range(-1f,1f),0);	
  
	Instantiate(Ghost, newPos, Quaternion.Euler(0,0,0));
	
	yield return new WaitForSeconds(Random.Range(1f, 3f));
	
	Instantiate(OtherObj, newPos2, Quaternion.Euler(0,0,0));

	yield return new WaitForSeconds(Random.Range(MinDelay - GhostDelayMin,MaxDelay - GhostDelayMax));
		
	}


	

	}
		
		
		public virtual void  Update (){
	
	
	if(MaxDelay - GhostDelayMax >0)
	GhostDelayMax += IcreaseSpeed * Time.deltaTime;
	
	
	// Growth stops once the lower pause bound is at most 0.5 seconds; the upper bound stops
	// shrinking at 0.
	if(MinDelay - GhostDelayMin > 0.5f)
	GhostDelayMin += IcreaseSpeed * Time.deltaTime;
	
	
	
	
	}
	
}
