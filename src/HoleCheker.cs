using System;
using UnityEngine;

[System.Serializable]
public class HoleCheker : MonoBehaviour
{
    public GameObject Player;
    public GameObject zb;

    public virtual void OnTriggerEnter2D(Collider2D coll)
    {
        // Only the last entry of the inventory list is checked; an empty list holds no brush. Running
        // with the brush disables ObjectSimple and shows zb. Any other contact re-enables ObjectSimple.
        if (coll.gameObject == Player)
            if (((PlayerFoot) Player.GetComponent(typeof(PlayerFoot))).Run && ((Inventory) Camera.main.GetComponent(typeof(Inventory))).item.Count > 0 && ((Inventory) Camera.main.GetComponent(typeof(Inventory))).item[((Inventory) Camera.main.GetComponent(typeof(Inventory))).item.Count - 1].itemName == "brush")
            {
                ((ObjectSimple) GetComponent(typeof(ObjectSimple))).enabled = false;
                zb.SetActive(true);
            }
            else
                ((ObjectSimple) GetComponent(typeof(ObjectSimple))).enabled = true;
    }
}
