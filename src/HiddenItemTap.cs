/*
 * Counts taps on this object's collider. MaxTaps taps, each within MaxTime seconds of the previous
 * one, trigger DoTheTask after a one-second wait. DoTheTask activates ObjectToActive, plays
 * AnimName and blocks further taps.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HiddenItemTap : MonoBehaviour {
	
	public int MaxTaps;
	public float MaxTime;
	public int Taps;
	public float timer;
	
	public string AnimName;
	
	private bool again;
	private bool finished;
	
	public GameObject ObjectToActive;
	
	public HiddenItemTap()
	{
		MaxTime = 1;
	}

	

	public virtual IEnumerator OnMouseDown () {
		if(!finished)
		{
		audio.Play();
		Taps++;
		timer = 0;
		again = true;
		
		if (Taps == MaxTaps)
		{
		again = false;
yield return new WaitForSeconds(1);
		
		// Rechecked after the wait (the timer stopped): only a further tap changes Taps and cancels the task.
		if (Taps == MaxTaps)
		DoTheTask();
		}
		}
	}
	

	public virtual void  Update (){
		
		// timer measures the seconds since the last tap; once it passes MaxTime, the count resets.
		// Clearing again at MaxTaps pauses the timer during the final wait.
		if (Taps != 0 && again)
		{timer += 1 * Time.deltaTime;
		}
		
		if (timer > MaxTime)
		{Taps = 0;
		timer = 0;
		again = false;
		}
	}
	
		public virtual void DoTheTask()
	{
		
		if(ObjectToActive)
		ObjectToActive.SetActive(true);
		
		((Animation)(GetComponent(typeof(Animation)))).Play(AnimName);
		
		finished = true;
	}
}
