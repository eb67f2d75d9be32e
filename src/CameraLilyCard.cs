using System.Collections;
using UnityEngine;

/// <summary>
/// Waits until TelradorFlower is gone, then hides the play camera and its UI, optionally fades in, and
/// after WaitTime fades to black and hands control back.
/// </summary>
public class CameraLilyCard : MonoBehaviour
{

    public float WaitTime;
    public GameObject Player;
    public Camera MainCamera;
    public GameObject TelradorFlower;
    public GameObject ObjToDeActive;
    public GameObject ObjToActive;
	
    public Texture2D fadeOutTexture;	
    public float fadeSpeed = 1f;		

    private int drawDepth = -1000;		
 
    public float alpha = 1f;		
    private int fadeDir;	
    private bool once = false;
    
    public bool FadeIn;
    public bool CanPassScene;
    
    public IEnumerator Start(){
    
    
    	// Polls every 0.05 s; once ends the loop after the first pass that finds TelradorFlower
    	// missing.
    	while(once == false)
    	{
    		if(!TelradorFlower)
    		{
    			if(ObjToDeActive)
    				ObjToDeActive.SetActive(false);
    			
    			if(ObjToActive)
    				ObjToActive.SetActive(true);	
    			
			   	MainCamera.GetComponent<TouchPauseMenu>().enabled = false;
				MainCamera.GetComponent<Type>().ShowText = false;
			    MainCamera.GetComponent<Inventory>().Showing = false;
			    MainCamera.GetComponent<Camera>().enabled = false;
			    
			    // With fadeDir -1 alpha falls from its start of 1 and the scene appears. Otherwise
			    // the overlay keeps its alpha.
			    if(FadeIn)
			    	fadeDir = -1;
			    
			    yield return new WaitForSeconds(WaitTime);
			    
			    StartCoroutine(fadeOut());
			    
			    once = true;
    		}
    		
    	
    	yield return new WaitForSeconds(0.05f);
    	
    	}
    	
    	
    }
    
    public void Update()
    {
    
	// Escape skips to the closing fade only when CanPassScene is set and the card scene is on.
	if (Input.GetKeyDown(KeyCode.Escape) && CanPassScene && !TelradorFlower)
        	StartCoroutine(fadeOut());
    }
    
	public void OnGUI(){
	// Nothing covers the level until the card scene starts.
	if (TelradorFlower) return;
	// At fadeSpeed 1 alpha moves one unit per second, so a full fade takes about 1 s.
	alpha += fadeDir * fadeSpeed * Time.deltaTime;	
	alpha = Mathf.Clamp01(alpha);	
		
	GUI.color = new Color(0, 0, 0, alpha);
	GUI.depth = drawDepth;
	GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture); 
		
    	if(alpha>0.9f && fadeDir==1)
        	alpha = 1;
    	  	
		if(alpha <0.02f && fadeDir==-1)
        	alpha = 0;
        
        }
        
        public IEnumerator fadeOut()
        {
        fadeDir=1;
	// At fadeSpeed 1, 1.9 s is enough for the screen to reach black before the cameras swap.
	yield return new WaitForSeconds(1.9f);
	
			MainCamera.GetComponent<Camera>().enabled = true;
			MainCamera.GetComponent<TouchPauseMenu>().enabled = true;
			MainCamera.GetComponent<Type>().enabled = true;
			MainCamera.GetComponent<Type>().ShowText = true;
		    MainCamera.GetComponent<Inventory>().enabled = true;
		    MainCamera.GetComponent<Inventory>().Showing = true;
		    
		    Player.GetComponent<PointGo2>().cutanim = 0;
		    
		    // Deactivating stops OnGUI, so the overlay goes away with this object.
		    gameObject.SetActive(false);

        }
        
        
}
