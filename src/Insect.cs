/*
 * Each frame, moves this object by a random step of up to MoveRange per axis, times Timer, times
 * frame time. With the defaults 0.01 and 70, that is at most 0.7 units per second per axis. The
 * enabled flag follows renderer visibility.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Insect : MonoBehaviour {
	
	//Bug's movements
	
	public float Timer;
 
	//Max distance from the bug
	public float MoveRange;

	public Insect()
	{
		Timer = 70;
		MoveRange = 0.01f;
	}

	public virtual IEnumerator Start () {
while(true)
{
this.transform.Translate( new Vector2((Random.Range(-MoveRange,MoveRange)),(Random.Range(-MoveRange,MoveRange))) *Timer*Time.deltaTime);

yield return null;

}


	}


 	public virtual void OnBecameVisible () {
	this.enabled = true;
}
	
	public virtual void OnBecameInvisible () {
	
	this.enabled = false; }
}
