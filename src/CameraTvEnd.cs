/*
 * Ends the TV cutscene. Start hides the main camera and its inventory, optionally fades in, and
 * after WaitTime starts fadeOut. fadeOut darkens for 1.9 seconds, then enables CameraToActive,
 * restores the main camera's components and resets cutanim. It then deactivates each non-null
 * ObjToDeActive entry and this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraTvEnd : MonoBehaviour {
	
	public float WaitTime;
	
	public GameObject Player;
	public Camera CameraToActive;
	public GameObject[] ObjToDeActive;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 1.0f;
	int drawDepth = -1000;
	public float alpha = 1.0f;
	int fadeDir = 0;
	bool once;
	public bool FadeIn;
  public bool CanPassScene;
  public bool BackBtnBool;
	
	IEnumerator Start (){

        if(Camera.main){
			Camera.main.GetComponent<Inventory>().Showing = false;

			Camera.main.GetComponent<Camera>().enabled = false;
		}
		
		if(FadeIn)
		fadeDir = -1;
		
		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(fadeOut());
	}
	
   void Update () {
       if(Input.GetKeyDown(KeyCode.Escape) && CanPassScene)
		StartCoroutine(fadeOut());

      // Unlike Escape, BackBtnBool is not gated by CanPassScene, and while it stays true a new
      // fadeOut starts every frame; the first to finish deactivates this object, which stops the
      // others.
      if(BackBtnBool)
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
		yield return new WaitForSeconds(1.9f);
		
		CameraToActive.GetComponent<Camera>().enabled = true;
		// Checked after CameraToActive is enabled, since Camera.main skips disabled cameras.
		if(Camera.main)
		{
		Camera.main.GetComponent<Camera>().enabled = true;
		Camera.main.GetComponent<TouchPauseMenu>().enabled = true;
		Camera.main.GetComponent<Type>().enabled = true;
		Camera.main.GetComponent<Type>().ShowText = true;
		Camera.main.GetComponent<Inventory>().enabled = true;
		Camera.main.GetComponent<Inventory>().Showing = true;
		}
        (Player.GetComponent("PointGo2") as PointGo2).cutanim = 0;
        for(int i = 0; i < ObjToDeActive.Length;i++)
        if(ObjToDeActive[i])
        ObjToDeActive[i].SetActive(false);
        
    	this.gameObject.SetActive (false);
	}
}
