/*
 * Eases the camera toward a point that keeps the target at a chosen horizontal place on screen and
 * at Height above it. It also shrinks the main camera's orthographic size while the target's
 * PlayerFoot reports Run and grows it back to MaxZoom otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
    public bool Following;

    public float dampTime;

    public Transform target;

    public float Height;

    public float Distance;

    private Vector3 point;

    private Vector3 delta;

    private Vector3 destination;

    private float speed;

    public float MaxZoom;

    public float ZoomSpeed;

    //  called before Start
    public CameraFollow()
    {
        Following = true;

        dampTime = 0.3f;

        MaxZoom = 1.75f;

        ZoomSpeed = 0.2f;
    }

    public virtual void Update()
	{
        if (Following)
        {
            // Moving the camera by this delta puts the target at viewport x 0.5 + Distance; for
            // example, a Distance of 0.1 places it 60% of the way across.
            delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f + Distance, 0.5f, 0));

            destination = transform.position + delta;

            // The vertical part of delta is discarded, and y is set directly from the target.
            destination.y = target.transform.position.y + Height;

            // The Lerp fraction is Time.deltaTime * dampTime; with 0.3 at 60 fps, each frame
            // covers 0.5% of the remaining gap, so the camera eases in and never quite arrives.
            transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * dampTime);


            if (Camera.main && ((PlayerFoot)target.GetComponent(typeof(PlayerFoot))))
                if (((PlayerFoot)target.GetComponent(typeof(PlayerFoot))).Run)
                {
                    // While running, the size shrinks to about MaxZoom - 0.15 (1.6 with the
                    // defaults).
                    if (Camera.main.orthographicSize > MaxZoom - 0.15f)
                        Camera.main.orthographicSize -= ZoomSpeed * Time.deltaTime;
                }
                else
                {
                    if (Camera.main.orthographicSize < MaxZoom - 0.01f)
                        Camera.main.orthographicSize += ZoomSpeed * Time.deltaTime;


                    // Snaps to MaxZoom once the size is within 0.01 of it, so it stops creeping.
                    if (Camera.main.orthographicSize >= MaxZoom - 0.01f)
                        Camera.main.orthographicSize = MaxZoom;
                }
        }
    }


    public virtual void Main()
    {
    }
}
