using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class CinematicCTRL : MonoBehaviour
{
    public bool LetsStart;

    public bool ComeFromLeft;

    public GameObject CinemaObjects;

    public GameObject Player;

    public GameObject PlayerCinema;

    public GameObject OtherCharacter;

    public GameObject OtherCinema;

    public GameObject MainCamera;

    public GameObject CinemaCamera;

    public int AnimPosNumber;

    public Texture2D fadeOutTexture; 
    public float fadeSpeed;
    private int drawDepth;  
    private float alpha;
    /// <summary>
    /// 0 holds alpha, -1 fades toward transparent, and 1 fades toward black.
    /// </summary>
    private int fadeDir;
    /// <summary>
    /// Starts true and flips at the end of each stage, so each while loop below waits for its own
    /// condition.
    /// </summary>
    private bool once;
    /// <summary>
    /// Keeps the overlay hidden and alpha untouched until the cutscene starts.
    /// </summary>
    private bool GuiShow;

    public GameObject ObjToActive;

    public GameObject ObjToDeactive;

    //  called before Start
    public CinematicCTRL()
    {
        fadeSpeed = 2;

        drawDepth = -1000;

        // Must start true, or the first stage loop is skipped.
        once = true;
    }

    public virtual IEnumerator Start()
	{
        while (once)
        {
            // This trigger ignores where the player is.
            if (LetsStart)
            {
                GuiShow = true;

                // Starting at black and fading out reveals the cinema objects.
                alpha = 1;

                fadeDir = -1;

                ((Animator)GetComponent(typeof(Animator))).SetInteger("Position", AnimPosNumber);

                ((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                ((CameraFollow)MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = false;


                Vector3 playerPosition = Player.transform.position;
                playerPosition.y = Player.transform.position.y - 100;
                Player.transform.position = playerPosition;

                Vector3 otherPosition = OtherCharacter.transform.position;
                otherPosition.y = OtherCharacter.transform.position.y - 100;
                OtherCharacter.transform.position = otherPosition;

                CinemaObjects.SetActive(true);

                once = false;
            }

            // With ComeFromLeft, the scene starts once the player is to the right of this object;
            // otherwise it starts once the player is to its left.
            if (ComeFromLeft)
                if (Player.transform.position.x > transform.position.x)
                {
                    GuiShow = true;

                    alpha = 1;

                    fadeDir = -1;

                    ((Animator)GetComponent(typeof(Animator))).SetInteger("Position", AnimPosNumber);

                    ((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                    ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((CameraFollow)MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                    ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = false;

                    Vector3 playerPosition = Player.transform.position;
                    playerPosition.y = Player.transform.position.y - 100;
                    Player.transform.position = playerPosition;

                    Vector3 otherPosition = OtherCharacter.transform.position;
                    otherPosition.y = OtherCharacter.transform.position.y - 100;
                    OtherCharacter.transform.position = otherPosition;

                    CinemaObjects.SetActive(true);

                    once = false;
                }

            if (ComeFromLeft == false)
                if (Player.transform.position.x < transform.position.x)
                {
                    GuiShow = true;

                    alpha = 1;

                    fadeDir = -1;

                    ((Animator)GetComponent(typeof(Animator))).SetInteger("Position", AnimPosNumber);

                    ((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                    ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((CameraFollow)MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                    ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = false;

                    Vector3 playerPosition = Player.transform.position;
                    playerPosition.y = Player.transform.position.y - 100;
                    Player.transform.position = playerPosition;

                    Vector3 otherPosition = OtherCharacter.transform.position;
                    otherPosition.y = OtherCharacter.transform.position.y - 100;
                    OtherCharacter.transform.position = otherPosition;

                    CinemaObjects.SetActive(true);

                    once = false;
                }

            // Polls 50 times a second until a trigger fires.
            yield return new WaitForSeconds(0.02f);
        }

        while (once == false)
        {
            // A Dialogue component on this object is required here.
            if (((Dialogue)GetComponent(typeof(Dialogue))).Finished)
            {
                fadeDir = 1;

                once = true;
            }

            yield return new WaitForSeconds(0.01f);
        }

        while (once)
        {
            // Waits for OnGUI to snap alpha to 1. With fadeSpeed 2, a fade from 0 takes roughly
            // half a second.
            if (alpha >= 1)
            {
                ((PointGo2)Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
                ((Inventory)MainCamera.GetComponent(typeof(Inventory))).Showing = true;
                ((TouchPauseMenu)MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = true;
                ((CameraFollow)MainCamera.GetComponent(typeof(CameraFollow))).enabled = true;

                // x and y are copied one at a time, so each character keeps its own z.
                Vector3 playerX = Player.transform.position;
                playerX.x = PlayerCinema.transform.position.x;
                Player.transform.position = playerX;

                Vector3 playerY = Player.transform.position;
                playerY.y = PlayerCinema.transform.position.y;
                Player.transform.position = playerY;


                Vector3 otherX = OtherCharacter.transform.position;
                otherX.x = OtherCinema.transform.position.x;
                OtherCharacter.transform.position = otherX;

                Vector3 otherY = OtherCharacter.transform.position;
                otherY.y = OtherCinema.transform.position.y;
                OtherCharacter.transform.position = otherY;
               

                OtherCharacter.SetActive(true);
                CinemaObjects.SetActive(false);

                if (ObjToActive)
                    ObjToActive.SetActive(true);
                if (ObjToDeactive)
                    ObjToDeactive.SetActive(false);

                ((Camera)MainCamera.GetComponent(typeof(Camera))).enabled = true;

                once = false;
            }

            yield return new WaitForSeconds(0.01f);
        }

        // Runs a single pass that holds the black screen for one second before fading back in.
        while (!once)
        {
            yield return new WaitForSeconds(1);

            fadeDir = -1;

            once = true;

            yield return new WaitForSeconds(0.01f);
        }

        while (once)
        {
            // Deactivating ends OnGUI and this coroutine.
            if (alpha <= 0)
            {
                gameObject.SetActive(false);

                once = false;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }


    public virtual void OnGUI()
    {
        if (GuiShow)
        {
            // With fadeSpeed 2 at 60 calls a second, alpha changes by about 0.033 per call.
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
    }


    public virtual void Main()
    {
    }
}
