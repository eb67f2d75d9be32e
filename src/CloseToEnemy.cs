using UnityEngine;
using System.Collections;

/// <summary>
/// Fades to black and loads 01.SunChurch when fadeDir is 1 and once is true.
/// </summary>
public class CloseToEnemy : MonoBehaviour {

    public GameObject Player;
    public GameObject Enemy;
    public GameObject MainCamera;
    public GameObject SecondCam;
    public GameObject SecondCamCtrl;
    public GameObject Blood;
    public GameObject AudioObject;

    bool once = false;
    bool second = false;

    public Texture2D fadeOutTexture;	// Texture2D to fade
    public float fadeSpeed = 1f;		// Pace factor (normal speed : 1)

    private int drawDepth = -1000;		// Sets the depth for was GUI from 1000 (back of the screen) to -1000 (front) 

    public float alpha = 1f;		// the texture's given alpha
    private int fadeDir;	// the fade's direction, 1 turns the fade on and -1 turns it off
    private bool yebar;

    void Update()
    {
        if (Mathf.Abs(Player.transform.position.x - Enemy.transform.position.x) < 0.5f && once == false)
        {
            if (SecondCam) SecondCam.SetActive(true);
            if (Blood) Blood.SetActive(true);
            if (AudioObject) AudioObject.SetActive(true);
            StartCoroutine(DoWithDelay());
            StartCoroutine(finishit());
            once = true;
        }
    }

    public void OnGUI()
    {

        //fade factor, as a function of frame length, fade speed and direction
        alpha += fadeDir * fadeSpeed * Time.deltaTime;

        //check if the alpha is still between 0 (transparent) and 1(opaque)
        alpha = Mathf.Clamp01(alpha);

        //set the GUI color, in black with the desired alpha
        GUI.color = new Color(0, 0, 0, alpha);

        //set the GUI depth for the texture (makes sure it's displayed above everything else)
        GUI.depth = drawDepth;

        //We ensure that when using the fadeOut, our texture will overlay any other GUI drawn
        //by lowering its depth to -1000

        //draw the texture to fit the entire screen area
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);

        //if fadedir = 1 (output to black) and alpha = 1 -> scene is black -> 
        //safe to change scene

        if (alpha > 0.9f && fadeDir==1  && once == true)
        {
            alpha = 1;
            StartCoroutine(GoLevel());
            // OnGUI can run several times per frame. Clearing once starts GoLevel only one time.
            once = false;
        }
          
    }

    public IEnumerator DoWithDelay()
    {
        // The one-second delay comes before the pause menu is disabled and the enemy animation
        // starts.
        yield return new WaitForSeconds(1);
        MainCamera.GetComponent<TouchPauseMenu>().enabled = false;


        Enemy.GetComponent<Animation>().Play();
    }

    public IEnumerator finishit()
    {

        // After 4 s the fade to black starts. From alpha 0 at fadeSpeed 1, it passes 0.9 about 0.9
        // s later.
        yield return new WaitForSeconds(4);
        fadeDir = 1;

    }

    public IEnumerator GoLevel()
    {

        // The extra second lets the overlay settle at alpha 1 before the level loads.
        yield return new WaitForSeconds(1);
       

        Application.LoadLevel("01.SunChurch");

    }

}
