/*
 * Runs a cutscene when the Player is within 0.5 units of this object, has a negative x scale, and
 * uses a selected GlassJuice item while the LCD's LampKey waits and PointGo2.hit is set. A click
 * starts a loop that rechecks these conditions every 0.1 s. When they hold, it hides the main
 * camera's UI, switches to Cam2, sets the Player's height, scale and cutanim 2, and starts Timing.
 * Timing sets once, which ends the click loop.
 */
using UnityEngine;
using System.Collections;

public class IfTouchCouch : MonoBehaviour {
	
	//make glass full, animation and different cam
	
	public Camera Cam2;
	public GameObject Player;
	public GameObject LCD;
	public bool once;
	public GameObject MainCamera;
	
	IEnumerator OnMouseDown(){
		while(!once){
			
		// Each click starts another polling loop, and every one of them ends once Timing sets
		// once.
		if(Mathf.Abs(Player.transform.position.x - transform.position.x) >=0.5f){
		//dont click
		}
		else{
		if(Player.transform.localScale.x >=0){
		//dont click		
		}
		
		else if(MainCamera.GetComponent<Inventory>().NeedName == "GlassJuice" 
			&& MainCamera.GetComponent<Inventory>().selected 
			&& LCD.GetComponent<LampKey>().wait 			
			&& PointGo2.hit){
				
			MainCamera.GetComponent<Inventory>().removing = true;
			MainCamera.GetComponent<TouchPauseMenu>().enabled = false;			
			MainCamera.GetComponent<Type>().ShowText = false;
			
			MainCamera.GetComponent<Camera>().enabled = false;

			Cam2.active = true; 
			
			Vector3 pos = Player.transform.position;
			pos.y=-1.073268f;
			Player.transform.position = pos;
			Vector3 scale = Player.transform.localScale;
			// A positive x scale turns the Player around, which also lets Timing start moving it.
			scale.x=0.09530669f;
			Player.transform.localScale = scale;

			Player.GetComponent<PointGo2>().cutanim = 2;
			
			StartCoroutine(Timing());
			
		}
				}
		yield return new WaitForSeconds(0.1f);
		}
	
	}
	
	IEnumerator Timing(){
	once=true;
		// Nothing here clears once, so this keeps moving the Player 0.01 units every 0.01 s while
		// its x scale is positive and its x is below 8.662622.
		while(once){
		
		if (Player.transform.localScale.x <=0){
		//dont move
		}
		else if(Player.transform.position.x >=8.662622f){
		}
		else {
		Vector3 pos = Player.transform.position;
		pos.x = Player.transform.position.x + 0.01f;
		Player.transform.position = pos;
		}
		
	
		yield return new WaitForSeconds(0.01f);
		}
	}
}
