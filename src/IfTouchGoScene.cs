/*
 * The first click or tap plays this object's audio and loads LevelToGo one second later; the once
 * flag ignores later clicks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IfTouchGoScene : MonoBehaviour {
	
	public string LevelToGo;
	public bool once;
	
	public virtual IEnumerator OnMouseDown()
	{
		if(!once){
			
			once = true;
		audio.Play();	
			
		
			
	yield return new WaitForSeconds(1);
		
		Application.LoadLevel(LevelToGo);
		
		}
		
	}
	
	
}
