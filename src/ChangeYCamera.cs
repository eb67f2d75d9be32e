/*
 * Every half second, sets this object's CameraFollow Height to NewHeight while its x position
 * exceeds PositionX, otherwise to MainHeight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeYCamera : MonoBehaviour {

    public float PositionX = 6;
    public float NewHeight = 0.1f;
    public float MainHeight = 0.52f;    

    public IEnumerator Start() {

        while (true)
        {
            if (transform.position.x > PositionX)
                GetComponent<CameraFollow>().Height = NewHeight;
            else
                GetComponent<CameraFollow>().Height = MainHeight;
            
            yield return new WaitForSeconds(0.5f);
        }
    }
}
