/*
 * Loads the scene named LevelToGo after TimeToGoNextLevel seconds, counted from this object's
 * Start.
 */
using UnityEngine;
using System.Collections;

public class NextLevelAfterTime : MonoBehaviour {

	public float TimeToGoNextLevel;

	public string LevelToGo;
	
	IEnumerator Start () {
		  
		 	 yield return new WaitForSeconds(TimeToGoNextLevel);
		     Application.LoadLevel(LevelToGo);
	}
}
