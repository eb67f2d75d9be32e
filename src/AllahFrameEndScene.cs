/*
 * Runs a cutscene overlay. Start hides the main camera, its inventory and pause menu, optionally
 * fades the black screen in, and after WaitTime starts fadeOut, which Escape also starts when
 * CanPassScene is set. OnGUI draws the full-screen texture with the shared alpha, moved each call
 * by fadeDir. fadeOut darkens, waits 1.9 seconds, restores the inventory, swaps the given objects,
 * enables the glass door's scripts and deactivates this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AllahFrameEndScene : MonoBehaviour {

	public float WaitTime;
	
	public GameObject Player;
	public Camera MainCamera;
	public GameObject CamGlassActive;
	public GameObject ObjToDeActive;
	public GameObject ObjToActive;
	public GameObject GlassDoor;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 1.0f;
	int drawDepth = -1000;
	/// <summary>
	/// With the default alpha of 1 and FadeIn off, fadeDir stays 0 and the screen stays black until
	/// fadeOut.
	/// </summary>
	public float alpha = 1.0f;
	int fadeDir = 0;
	bool once;
	public bool FadeIn;
	public bool CanPassScene;
	
	IEnumerator Start (){

        if(MainCamera){
			MainCamera.GetComponent<Inventory>().Showing = false;
			MainCamera.GetComponent<TouchPauseMenu>().enabled = false;
			MainCamera.GetComponent<Camera>().enabled = false;
		}
		
		if(FadeIn)
		fadeDir = -1;
		
		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(fadeOut());
	}
   
    void Update () {
		 if(Input.GetKeyDown(KeyCode.Escape) && CanPassScene)
		StartCoroutine(fadeOut());
	}

   void  OnGUI (){
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);	

		GUI.color = new Color (0, 0, 0, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		
		// Snaps the last stretch: above 0.9 while darkening jumps to fully black, below 0.02 while
		// clearing jumps to clear.
		if(alpha > 0.9F && fadeDir == 1) 
		alpha = 1;
		
		if(alpha < 0.02f && fadeDir == -1) 
		alpha = 0;
	}
	
	
	 public  IEnumerator fadeOut (){

		fadeDir = 1;
		yield return new WaitForSeconds(1.9f);
		
		MainCamera.GetComponent<Inventory>().Showing = true;
		if(ObjToDeActive)
        ObjToDeActive.SetActive(false);
        if(ObjToActive)
        ObjToActive.SetActive(true);
        CamGlassActive.SetActive(true);
        if(GlassDoor){
			GlassDoor.GetComponent<CutSceneObject>().enabled = true;
			GlassDoor.GetComponent<playAudio>().enabled = true;
			GlassDoor.GetComponent<TypeDisable>().enabled = true;
		}
    	this.gameObject.SetActive (false);
	}
}
