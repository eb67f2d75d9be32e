using UnityEngine;
using System.Collections;

[System.Serializable]
public class SinaPowerON : MonoBehaviour
{								//Call this script from StartScreen
	public GameObject Player;	//Here we set the player
	public GameObject MagikKey;	//Here we set an object to active in the first part
	
	private bool once; 			//Set once this script
	private bool step1;			//Set camera height
	private bool step2;			//end script
	
	
	public SinaPowerON() { 		//In constructor set once to True
		this.once = true; 
	} 
	
	/// <summary>
	/// Runs in phases keyed on once. The player must first pass to the right of this object, then
	/// come back to its left, then pass right again. Only that third crossing plays the power-on
	/// sequence.
	/// </summary>
	public IEnumerator Start() {
		
		while(once) { 	//Loop until once ic false
			//If i dont see main character turn off some options
			if(this.Player.transform.position.x > this.transform.position.x) {
				this.once = false; 
			} 
			yield return new WaitForSeconds(0.01f); 
		} 
		
		
		while(!once) {	//Loop until once is true, if i have met with main character
			//If somethere went wrong, or player went back, get off some options, and turn back to normal mode
			if(this.Player.transform.position.x < this.transform.position.x) {
				this.once = true;
			}
			yield return new WaitForSeconds(0.01f); 
		}
		
		while(once) { 	//Loop until once ic false
			//We meet wit main Character!
			if(this.Player.transform.position.x > this.transform.position.x) {	//if we meet with main character
				
				//Disable MainMenu, NavigatioMenu, Walking mode, set power on animation, let parallax set in corret height, and ative second camera
				(Camera.main.GetComponent(typeof(Inventory)) as Inventory).Showing = false; //Disable inventory button
				(Camera.main.GetComponent(typeof(TouchPauseMenu)) as TouchPauseMenu).enabled = false; //Disable pause menu button
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true; //Disable walking
				(this.Player.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",21); //Set power on anim
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height = 0.45f; //Set parallax hieght
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).MaxZoom = 0.45f; //Set parallax height
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).dampTime = 9; //Set diferent anim changing speed
				this.audio.enabled = true;
				
				// Walking stays locked for this 10 s plus the 2 s below, about 12 s in all.
				yield return new WaitForSeconds(10); //wait 10 seconds
				
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).MaxZoom = 2.5f;
				
				//Active magic key anim
				this.MagikKey.SetActive(true);
				
				
				
				yield return new WaitForSeconds(2);	//wait 2 more seconds
				//Turn back frame rate, amd walking, and set idle anim
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).dampTime = 3;
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false;
				(this.Player.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",0);
				// Setting once false moves on to the camera-raise phase.
				this.once = false; 
			}
			yield return new WaitForSeconds(0.01f); 
		}
		
		while(!once) { 	//Loop until once ic true
			this.step1 = true; 	//First steep is allwayes true
			//Set camera hight in anim mode (camera start to fllow character again)
			if((Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height < 0.9f) {
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height += 0.001f;			
			} 
			else { 
				this.step2 = true; 
			} 
			
			// step1 is set on every pass, so only step2 (height reached 0.9) decides when the
			// menus come back.
			if(this.step1 && this.step2) {	//if first and second step is True.
				//Get back menu buttons, and enable walking
                (Camera.main.GetComponent(typeof(Inventory)) as Inventory).Showing = true;	//connect inventory button back
                (Camera.main.GetComponent(typeof(TouchPauseMenu)) as TouchPauseMenu).enabled = true;	//connect stop menu button back
                // once true ends this loop and the coroutine, so the sequence plays a single time.
                this.once = true;	//end script
			} 
			yield return new WaitForSeconds(0.01f); 
		} 
		
	} 
}
