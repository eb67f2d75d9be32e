/*
 * While the left mouse button is held, moves this object to the cursor's world point and adds up
 * how long the button is held, resetting that time on release; the press point is stored on button
 * down.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseDrag : MonoBehaviour
{
    public Camera Cam;
    public Vector3 FirstPos;
    public float Fasele;
    public float Timer;
    public MouseDrag()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
        // Measured before this frame's move, so the distance lags the drag by one frame.
        Fasele = Vector3.Distance(base.transform.position, FirstPos);
        if (Input.GetMouseButtonUp(0)) Timer = 0;
        if (Input.GetMouseButtonDown(0)) FirstPos = Cam.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButton(0))
        {
            Timer += 1 * Time.deltaTime;
            base.transform.position = Cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z + 10));
            if (!(Fasele <= 100)) Debug.Log("Yes!!");
        }
    }

    public void Main()
    {
    }
}
