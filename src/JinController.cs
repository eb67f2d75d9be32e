/*
 * Polls every 0.02 s until the Player is left of this object, FoundKey is set, and CupUsed has
 * been set by the cup's script. It then starts the closing cutscene: cutanim 5, the main camera's
 * text, pause menu and inventory off, Cam2 on, and the level music switched to "suslast".
 */
using UnityEngine;
using System.Collections;

public class JinController : MonoBehaviour {
	
	public Camera Cam2;
	public Camera MainCamera;
	public GameObject Player;
	public GameObject MusicLevel;
	
	public bool FoundKey;
	public bool CupUsed;
	private bool once;
	
	IEnumerator Start()
	{
		while(true){
		
		if(!once){
		if (Player.transform.position.x < transform.position.x 
		&& FoundKey && CupUsed) {
			
			Player.GetComponent<PointGo2>().cutanim = 5;
			
			MainCamera.GetComponent<Type>().ShowText = false;
			MainCamera.GetComponent<TouchPauseMenu>().enabled = false;
			MainCamera.GetComponent<Inventory>().enabled = false;

			MainCamera.orthographicSize=1;

			MainCamera.GetComponent<Camera>().enabled = false;

			MusicLevel.GetComponent<MusicRandom>().AudioName = "suslast";
			
			Cam2.active = true; 
			
			once = true;
			
			// Destroying the object ends this polling coroutine as well.
			Destroy(gameObject);
			}
		}
		
		yield return new WaitForSeconds(0.02f);
		}
	}
}
