/*
 * Makes this object trail the Player, 0.5 units ahead on the side PointGo2 reports it facing and
 * Height below, easing there each frame and mirroring its scale to match.
 */
using System;
using UnityEngine;

[System.Serializable]
public class KhFly : MonoBehaviour
{
    public bool Following;
    public float dampTime;
    public Transform Player;
    public float Height;
    private float FirstDamp;
    private Vector3 point;
    private Vector3 delta;
    private Vector3 destination;
    private float speed;

    public KhFly()
    {
        Following = true;
        dampTime = 0.3f;
    }

    public virtual void Start()
    {
        // Remembers the inspector damping so it can be restored after a fade.
        FirstDamp = dampTime;
    }

    public virtual void Update()
    {
        // While the camera's FadeControl alpha is exactly 1, damping becomes 99; Lerp clamps t to
        // 1 (e.g. 0.016*99), so the object snaps into place.
        if (Camera.main && ((FadeControl) Camera.main.GetComponent(typeof(FadeControl))))
            if (((FadeControl) Camera.main.GetComponent(typeof(FadeControl))).alpha == 1)
                dampTime = 99;
            else
                dampTime = FirstDamp;

        if (Following)
        {
            if (((PointGo2) Player.GetComponent(typeof(PointGo2))).FacingRight)
            {
                Vector3 scaleRight = transform.localScale;
                scaleRight.x = -0.14f;
                transform.localScale = scaleRight;

                // At 60 fps with dampTime 0.3, t is about 0.005, closing roughly 0.5% of the gap
                // per frame.
                transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x + 0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
            }

            if (((PointGo2) Player.GetComponent(typeof(PointGo2))).FacingRight == false)
            {
                Vector3 scaleLeft = transform.localScale;
                scaleLeft.x = 0.14f;
                transform.localScale = scaleLeft;

                transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x - 0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
            }
        }
    }
}
