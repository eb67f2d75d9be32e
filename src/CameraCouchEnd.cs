/*
 * Plays a couch cutscene. Start hides CameraToActive's inventory, plays AudioName, starts CutAnim
 * and, after WaitTime, fadeOut. CutAnim lowers the player three seconds before the fade begins.
 * fadeOut darkens the screen, then hands control back by enabling CameraToActive's camera, menu,
 * text and inventory, swapping objects, stopping the audio and unlocking the frame before this
 * object deactivates itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraCouchEnd : MonoBehaviour {
	
	public float WaitTime;
	
	public GameObject Player;
	public Camera CameraToActive;
	public GameObject ObjToDeActive;
	public GameObject ObjToActive;
	public GameObject Obj2ToActive;
	public GameObject Frame;
	public string AudioName;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 1.0f;
	int drawDepth = -1000;
	public float alpha = 1.0f;
	int fadeDir = 0;
	bool once;
	public bool FadeIn;
	
	IEnumerator Start (){

		CameraToActive.GetComponent<Inventory>().Showing = false;
        AudioController.Play(AudioName, 1.0f, 0.0f, 0.0f);
        StartCoroutine(CutAnim());
		
		if(FadeIn)
		fadeDir = -1;
		
		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(fadeOut());
	}
	
	public  IEnumerator CutAnim (){
		// Fires three seconds before fadeOut starts; with WaitTime 10 it waits 7 seconds.
		yield return new WaitForSeconds(WaitTime - 3);
		Vector3 temp = Player.transform.position;
		temp.y = -1.1f;
		Player.transform.position = temp;
		(Player.GetComponent("PointGo2") as PointGo2).cutanim = 0;
	}
	

	void  OnGUI (){
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);	

		GUI.color = new Color (0, 0, 0, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		
		if(alpha > 0.9F && fadeDir == 1) 
		alpha = 1;
		
		// Runs on every GUI call once the fade-in ends, so the pause menu stays off. fadeOut sets
		// fadeDir to 1 first, which stops this branch before fadeOut re-enables the menu.
		if(alpha < 0.02f && fadeDir == -1)
		{
		alpha = 0;
		CameraToActive.GetComponent<TouchPauseMenu>().enabled = false;
		
		}
	}
	
	 public  IEnumerator fadeOut (){

		fadeDir = 1;
		yield return new WaitForSeconds(1.9f);
		
		CameraToActive.GetComponent<Camera>().enabled = true;
		CameraToActive.GetComponent<TouchPauseMenu>().enabled = true;
		CameraToActive.GetComponent<Type>().enabled = true;
		CameraToActive.GetComponent<Type>().ShowText = true;
		CameraToActive.GetComponent<Inventory>().enabled = true;
		CameraToActive.GetComponent<Inventory>().Showing = true;
        if(ObjToDeActive)
        ObjToDeActive.SetActive(false);
        if(ObjToActive)
        ObjToActive.SetActive(true);
        if(Obj2ToActive)
        Obj2ToActive.SetActive(true);
        
        (Player.GetComponent("PointGo2") as PointGo2).FacingRight = false;
        Vector3 temp = Player.transform.position;
        temp.y = -1.1f;
        Player.transform.position = temp;
        
        
        AudioController.Stop(AudioName, 3f);
		Frame.GetComponent<ifTouchFrameUp>().ok = true;
		Frame.GetComponent<ObjectSimple>().ObjectDistance = objDistance.Near;
    	this.gameObject.SetActive (false);
	}
}
