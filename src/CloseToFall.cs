/*
 * Once the player passes x = 8, starts a cutscene by speeding up the player's animator, setting
 * cutanim to 7, turning on SecondCam and disabling the main camera, inventory display and pause
 * menu. A coroutine then polls SecondCam's CutSceneCamera timer. Past 25 it restores normal
 * animation. Once SecondCam's Dialogue is finished and the timer is past 40, it re-enables
 * walking, starts CameraEndScene's fade, and deactivates this object four seconds later.
 */
using UnityEngine;
using System.Collections;

public class CloseToFall : MonoBehaviour {

    public GameObject Player;
    public GameObject MainCamera;
    public GameObject SecondCam;  

    bool once = false;
    bool second = false;

    void Update()
    {
        if (Player.transform.position.x > 8 && once == false)
        {
            Player.GetComponent<Animator>().speed = 1.2f;
            Player.GetComponent<PointGo2>().cutanim = 7;
            SecondCam.SetActive(true);

            
            MainCamera.GetComponent<Inventory>().Showing = false;
            MainCamera.GetComponent<Camera>().enabled = false;
            MainCamera.GetComponent<TouchPauseMenu>().enabled = false;

            

            once = true;
            StartCoroutine(Second());
        }
    }

    public IEnumerator Second()
    {
        // yekBar and yekBar2 make each of the two timer steps run at most once.
        bool yekBar = false;
        bool yekBar2 = true;

        // The loop runs while once is true and checks every 0.5 s.
        while (once)
        {
            if(SecondCam.GetComponent<CutSceneCamera>().Timer > 25 && yekBar == false)
            {
                Player.GetComponent<Animator>().speed = 1;
                Player.GetComponent<PointGo2>().cutanim = 0;
      
                
                yekBar = true;

            }

            if (yekBar2 && SecondCam.GetComponent<Dialogue>().Finished && SecondCam.GetComponent<CutSceneCamera>().Timer > 40)
            {
                Player.GetComponent<PointGo2>().DisableWalking = false;    

                StartCoroutine(SecondCam.GetComponent<CameraEndScene>().fadeOut());                

                yekBar2 = false;
                yield return new WaitForSeconds(4);
                this.gameObject.SetActive(false);
            }           

            yield return new WaitForSeconds(0.5f);
        }
    }
}
