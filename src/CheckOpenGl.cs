/*
 * On start, switches to fullscreen at the first resolution in Screen.resolutions. Each GUI call
 * shows a resolution string, the graphics memory size and an FPS figure in a button at height yy.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckOpenGl : MonoBehaviour
{
    private float deltaTime;

    public float yy;

    public float FPS;

    public string Resolutionn;

    //  called before Start
    public CheckOpenGl()
    {
    }


    public virtual void  Start()
	{
        Resolution[] resolutions = Screen.resolutions;
        Debug.Log(resolutions);

        foreach (Resolution res in resolutions)
        {
            // Each pass overwrites the string, so it ends up holding the last listed resolution,
            // not the one applied below.
            Resolutionn = "" + res.width + "x" + res.height;
        }
        // An empty resolutions array throws IndexOutOfRangeException here.
        Screen.SetResolution(resolutions[0].width, resolutions[0].height, true); 
    }


    public virtual void OnGUI()
    {
        deltaTime = Time.deltaTime;
        // This is the FPS of a single call, not an average; a deltaTime of 0.02 shows 50.
        FPS = 1.0f / deltaTime;
        GUI.Button(new Rect(5, yy, 400, 20), "Res:" + Resolutionn + "  GraphicRam:" + SystemInfo.graphicsMemorySize + "  FPS:" + FPS);
    }


    public virtual void Main()
    {
    }
}
