/*
 * Ends the dresser scene. Start turns off CameraToActive's camera and pause menu and optionally
 * fades in. There is no timer, so fadeOut starts only from Escape or BackBtnBool, and only when
 * CanPassScene is set and Key is unassigned or destroyed. fadeOut polls until the screen is dark,
 * then restores the camera, marks the key as found and deactivates the dresser and itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraDresserEnd : MonoBehaviour {
	
	public GameObject Player;
    public Camera CameraToActive;
    public Texture2D fadeOutTexture;
	public float fadeSpeed = 1.0f;
	int drawDepth = -1000;
	public float alpha = 1.0f;
	int fadeDir = 0;
	bool once = true;
	public bool FadeIn;
  public bool CanPassScene;
  public GameObject Key;
	public GameObject JinCtrl;
	public GameObject Dresser;
	public bool BackBtnBool;
	
	public void Start(){
		
		if(CameraToActive){
			CameraToActive.GetComponent<TouchPauseMenu>().enabled = false;
			CameraToActive.GetComponent<Camera>().enabled = false;
		}
		
		if(FadeIn)
		fadeDir = -1;
		
	}
	
 	public void Update () {
       if(Input.GetKeyDown(KeyCode.Escape) && CanPassScene && !Key)
		StartCoroutine(fadeOut());
       // BackBtnBool does the same as Escape.
       if(BackBtnBool && CanPassScene && !Key)
       StartCoroutine(fadeOut());
	}

   void  OnGUI (){
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);	

		GUI.color = new Color (0, 0, 0, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		
		if(alpha > 0.9F && fadeDir == 1) 
		alpha = 1;
		
		if(alpha < 0.02f && fadeDir == -1) 
		alpha = 0;
	}
	
	
	 public  IEnumerator fadeOut (){

		fadeDir = 1;
		// once starts true and is cleared by the first call that sees alpha above 0.9; calls
		// started after that skip the loop and end immediately.
		while(once) {
			   
        if(alpha> 0.9F)
        {
		once = false;
		
	 	yield return new WaitForSeconds(1.9f);
		CameraToActive.GetComponent<Camera>().enabled = true;
		CameraToActive.GetComponent<TouchPauseMenu>().enabled = true;
		CameraToActive.GetComponent<Type>().ShowText = true;
		CameraToActive.GetComponent<Inventory>().enabled = true;
		(Player.GetComponent("PointGo2") as PointGo2).cutanim = 0;
		(JinCtrl.GetComponent("JinController") as JinController).FoundKey = true;
		Dresser.SetActive(false);
    	this.gameObject.SetActive (false);
    	}
    	// Polls every 0.1 seconds while OnGUI raises alpha.
    	yield return new WaitForSeconds(0.1f);
    	}
	}
}
