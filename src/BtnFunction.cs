/*
 * Reset and Exit each start a coroutine that plays AudioName when it is non-empty, waits three
 * seconds and loads a scene. Reset reloads the current scene. Exit first saves the game under
 * "Game", then loads the menu. The once flags make repeat presses do nothing beyond resetting time
 * scale.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class BtnFunction : MonoBehaviour {
	public string AudioName;
	
	bool once;
	bool once2;
	public void Reset()	
	{
		StartCoroutine(Do());
	}
	
	public IEnumerator Do () {
		// Restoring time scale to 1 keeps the three-second wait from stalling or stretching if the
		// game was paused or slowed.
		Time.timeScale = 1;
		if (once == false)
		{
			once = true;
			if (AudioName != string.Empty)
			{
		AudioController.Play(AudioName,1,0,0);
			}
			yield return new WaitForSeconds(3);
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	
	public void Exit()	
	{
		StartCoroutine(Do2());
	}
	
	public IEnumerator Do2 () {
		Time.timeScale = 1;
		if (once2 == false)
		{
			once2 = true;
			if (AudioName != string.Empty)
			{
		AudioController.Play(AudioName,1,0,0);
			}
		LevelSerializer.SaveGame("Game");
			yield return new WaitForSeconds(3);
			Application.LoadLevel("02.MenuSound");
			
			
		}
	}
	
	
}
