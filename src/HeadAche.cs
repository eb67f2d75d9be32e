/*
 * Polls every 0.01 seconds until the player passes to the right of this object, then starts a
 * cutscene once. It flags the player's cutanim, hides text, disables the pause menu, inventory and
 * main camera, zooms to size 1, enables an optional object and the second camera, and removes its
 * own GameObject.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class HeadAche : MonoBehaviour
{
	public Camera Cam2;
    public GameObject ObjectToActive;
    public GameObject Player;
    private bool once = false;
    public virtual IEnumerator Start ()
    {
        while(true)
        {
            if(!once)
                if(Player.transform.position.x > transform.position.x)
                {
                    (Player.GetComponent("PointGo2") as PointGo2).cutanim = 1;	
                    Camera.main.GetComponent<Type>().ShowText = false;
                    (Camera.main.GetComponent("TouchPauseMenu") as TouchPauseMenu).enabled = false;	
                    (Camera.main.GetComponent("Inventory") as Inventory).enabled = false;
                    // This runs before the next line disables the camera component, because
                    // Camera.main only returns an enabled camera.
                    Camera.main.orthographicSize = 1;
					(Camera.main.GetComponent("Camera") as Camera).enabled = false;	

                    if(ObjectToActive)
                        ObjectToActive.SetActive(true);
                    Cam2.active = true;
                    // The flag keeps the block from repeating on later passes before the destroy
                    // at frame end stops the coroutine.
                    once = true;
                    Destroy(this.gameObject);
                    
                }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
