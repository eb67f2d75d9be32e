/*
 * Every half second, sets the main camera's CameraFollow Height to NewHeight once the camera is
 * past x = PositionX, and to MainHeight otherwise. With the defaults, the height drops from 0.52
 * to 0.1 beyond x = 6.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class ControlHeightFollow : MonoBehaviour
{
    public float PositionX;

    public float NewHeight;

    public float MainHeight;

    //  called before Start
    public ControlHeightFollow()
    {
        PositionX = 6;

        NewHeight = 0.1f;

        MainHeight = 0.52f;
    }

    public virtual IEnumerator Start()
	{
        while (true)
        {
            // The else belongs to the inner if, so nothing is set while there is no main camera.
            if (Camera.main)
                if (Camera.main.transform.position.x > PositionX)
                    ((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).Height = NewHeight;
                else
                    ((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).Height = MainHeight;

            // Because it only checks twice a second, the height can change up to half a second
            // after the camera crosses PositionX.
            yield return new WaitForSeconds(0.5f);
        }
    }


    public virtual void Main()
    {
    }
}
