/*
 * Clicking this object's collider logs a message and saves Screenshot.png at four times the screen
 * resolution.
 */
using System;
using UnityEngine;

[Serializable]
public class CaptureScreenshot : MonoBehaviour
{
    //  called before Start
    public CaptureScreenshot()
    {
    }


    public virtual void  OnMouseDown()
	{
        Debug.Log("Screenshot taken");
        Application.CaptureScreenshot("Screenshot.png", 4);
    }


    public virtual void Main()
    {
    }
}
