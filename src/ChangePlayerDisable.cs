/*
 * A 2D trigger zone. When Player enters, the KhMove on Kh has ChangeAbility and MainPlayerIsKh
 * cleared, and the main camera's CameraFollow retargets to Player. When Player leaves,
 * ChangeAbility comes back only if Player is below y = 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangePlayerDisable : MonoBehaviour
{
    public GameObject Kh;

    public Transform Player;

    public virtual void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform == Player)
        {
            ((KhMove)Kh.GetComponent(typeof(KhMove))).ChangeAbility = false;
            ((KhMove)Kh.GetComponent(typeof(KhMove))).MainPlayerIsKh = false;
            ((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).target = Player;
        }
    }


    public virtual void OnTriggerExit2D(Collider2D coll)
    {
        // Leaving at y of 0 or above keeps ChangeAbility off.
        if (coll.transform == Player)
            if (Player.transform.position.y < 0)
                ((KhMove)Kh.GetComponent(typeof(KhMove))).ChangeAbility = true;
    }


    public virtual void Main()
    {
    }
}
