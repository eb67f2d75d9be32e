/*
 * Shows a Jin cutscene over the main camera. PlayerAnim poses the player and switches cutanim from
 * 0 to 4 after waitForPlayerAnim. fadeOut runs after WaitTime, or on Escape when CanPassScene is
 * set. After the 1.9-second darken, fadeOut enables CameraToActive, restores the main camera's
 * menu, text and inventory, and resets the player's animation and facing. It then deactivates
 * every non-null ObjToDeActive entry and this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraJin2 : MonoBehaviour {
	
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
	public float waitForPlayerAnim;
	
	/// <summary>
	/// Hides the main camera, inventory and pause menu, starts the player's animation, then fades
	/// out after WaitTime.
	/// </summary>
	IEnumerator Start (){

        if(Camera.main){
			Camera.main.GetComponent<Inventory>().Showing = false;
			Camera.main.GetComponent<TouchPauseMenu>().enabled = false;

			Camera.main.GetComponent<Camera>().enabled = false;
		}
      // Started before the WaitTime delay so the pose runs alongside the fade-in.
      StartCoroutine(PlayerAnim());
		if(FadeIn)
		fadeDir = -1;
		
		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(fadeOut());
	}
	
	public  IEnumerator PlayerAnim (){
		(Player.GetComponent("PointGo2") as PointGo2).cutanim = 0;
			Vector3 temp = Player.transform.position;
			temp.x = -0.2186871f;
			Player.transform.position = temp;
			temp = Player.transform.localScale;
			temp.x = 0.09530669f;
			Player.transform.localScale = temp;
			yield return new WaitForSeconds(waitForPlayerAnim);
			(Player.GetComponent("PointGo2") as PointGo2).cutanim = 4;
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
		
		if(alpha > 0.9F && fadeDir == 1) 
		alpha = 1;
		
		if(alpha < 0.02f && fadeDir == -1) 
		alpha = 0;
	}
	
	
	 public  IEnumerator fadeOut (){

		fadeDir = 1;
		yield return new WaitForSeconds(1.9f);
		
		// Camera.main finds only enabled cameras tagged MainCamera, and Start disabled it, so this
		// camera is enabled first; if CameraToActive carries that tag, the block below reaches it.
		CameraToActive.GetComponent<Camera>().enabled = true;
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
        (Player.GetComponent("PointGo2") as PointGo2).FacingRight = false;
        for(int i = 0; i < ObjToDeActive.Length;i++)
        if(ObjToDeActive[i])
        ObjToDeActive[i].SetActive(false);
        
    	// Deactivating this object stops its coroutines and OnGUI, removing the overlay.
    	this.gameObject.SetActive (false);
	}
}
