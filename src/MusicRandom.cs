/*
 * Repeatedly plays the sound named AudioName, waiting a random whole number of seconds between
 * plays.
 */
using UnityEngine;
using System.Collections;

public class MusicRandom : MonoBehaviour {
	
	public  string AudioName;
	
	public int MinSec;
	public int MaxSec;
	
	IEnumerator Start () {
		
		while (true)
		
		{
			AudioController.Play (AudioName, 1f, 0, 0);
			
			// The integer Random.Range excludes MaxSec: with MinSec 3 and MaxSec 6, the wait is 3,
			// 4 or 5 seconds.
			yield return new WaitForSeconds(Random.Range(MinSec,MaxSec) );
		
		}
	}
}
