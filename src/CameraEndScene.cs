/*
 * Runs the end of a scene: on start it hides the inventory and turns off the pause menu and the
 * main camera, then hands control back through fadeOut. fadeOut starts after WaitTime, when the
 * Dialogue on this object reports Finished if EndByDialog is set, or on Escape if CanPassScene is
 * set. OnGUI draws a full-screen black texture whose alpha moves each call in the direction of
 * fadeDir. fadeOut turns the overlay toward opaque, re-enables the main camera's components,
 * resets the player's cutanim, swaps the configured objects and deactivates this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class CameraEndScene : MonoBehaviour
{
    public float WaitTime;

    public GameObject Player;
    public GameObject CameraToActive;
    public Camera MainCamera;
    public GameObject ObjToDeActive;
    public GameObject ObjToActive;
    public GameObject Obj2ToActive;

    public Texture2D fadeOutTexture; 
    public float fadeSpeed;
    /// <summary>
    /// Set to -1000 in the constructor; a lower GUI.depth is drawn on top of other OnGUI output.
    /// </summary>
    private int drawDepth;  
    public float alpha;
    /// <summary>
    /// 0 holds alpha where it is, -1 fades toward transparent, and 1 fades toward opaque.
    /// </summary>
    private int fadeDir;
    /// <summary>
    /// Stops the dialog path from starting fadeOut again on every frame after the dialog has
    /// finished.
    /// </summary>
    private bool once;

    public bool FadeIn;

    public bool CanPassScene;

    public bool EndByDialog;



    //  called before Start
    public CameraEndScene()
    {
        fadeSpeed = 1;
        drawDepth = -1000;
        alpha = 1;
    }

    public virtual IEnumerator Start()
	{
        // Each component switched off here is switched back on in fadeOut.
        if (MainCamera)
        { 
            ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = false;
            ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
            ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = false;
        }

        // Without FadeIn, fadeDir stays 0 and the overlay stays fully black (alpha 1) until
        // fadeOut.
        if (FadeIn == true)
            fadeDir = -1;

        if (EndByDialog == false)
        {
            yield return new WaitForSeconds(WaitTime);

            StartCoroutine(fadeOut());
        }
    }

    public virtual void  Update()
	{
        // Only the dialog path is guarded by once; each Escape press starts another fadeOut
        // coroutine.
        if(EndByDialog && ((Dialogue)GetComponent(typeof(Dialogue))) && !once && ((Dialogue)GetComponent(typeof(Dialogue))).Finished)
        {
            StartCoroutine(fadeOut());
            once = true;
        }

        if (Input.GetKeyDown(KeyCode.Escape) && CanPassScene == true)
            StartCoroutine(fadeOut());
    }


    public virtual void OnGUI()
    {
        // With fadeSpeed 1 and fadeDir -1 at 60 calls a second, alpha drops by about 0.017 per
        // call, so it takes about one second to go from 1 to 0.
        alpha += fadeDir * fadeSpeed * Time.deltaTime;  
        alpha = Mathf.Clamp01(alpha);   

       
        GUI.color = new Color(0, 0, 0, alpha);  
        GUI.depth = drawDepth;                  
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture); 


       
        // These snaps finish a fade without crawling through the last few percent.
        if (alpha > 0.9f && fadeDir == 1)
            alpha = 1;
        if (alpha < 0.02f && fadeDir == -1)
            alpha = 0;
    }


    public virtual IEnumerator fadeOut()
    {
        fadeDir = 1;
        // Gives the overlay time to turn black before objects are swapped behind it.
        yield return new WaitForSeconds(1.9f);

        if (MainCamera)
        { 
            ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = true;
            ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = true;
            ((Type)MainCamera.GetComponent(typeof(Type))).enabled = true;
            ((Type)MainCamera.GetComponent(typeof(Type))).ShowText = true;
            ((Inventory)MainCamera.GetComponent(typeof(Inventory))).enabled = true;
            ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = true;
        }

        ((PointGo2)Player.GetComponent(typeof(PointGo2))).cutanim = 0;

        if (ObjToDeActive)
            ObjToDeActive.SetActive(false);
        if (ObjToActive)
            ObjToActive.SetActive(true);
        if (Obj2ToActive)
            Obj2ToActive.SetActive(true);
        if (CameraToActive)
            CameraToActive.SetActive(true);

        // Deactivating stops OnGUI, so the black overlay disappears along with this object.
        gameObject.SetActive(false);

    }


    public virtual void Main()
    {
    }
}
