/*
 * On click, polls until the player is within 0.5 units horizontally, then activates ObjToActive,
 * deactivates ObjToDeactive, enables CamToActive and, if SelfDestroy is set, destroys itself. With
 * NeedAnything set, it also needs the main camera's Inventory to name ObjNeedName and have a
 * selection, and then marks it removing. Before acting, it disables the camera's TouchPauseMenu
 * and Type components. Without a main camera, nothing happens.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ifTouchObject : MonoBehaviour
{
    public GameObject Player;
    public Camera CamToActive;
    public GameObject[] ObjToActive;
    public GameObject[] ObjToDeactive;
    public string ObjNeedName;
    public bool NeedAnything;
    public bool SelfDestroy;
    private bool once;
    private int i;
    private int j;

    public virtual IEnumerator OnMouseDown()
    {
        if (Camera.main && NeedAnything)
        {
            // Polls every 0.01 s. If NeedName stops matching ObjNeedName before the player is in
            // range, the loop ends with once still false and nothing is applied.
            while (((Inventory)Camera.main.GetComponent(typeof(Inventory))).NeedName == ObjNeedName && !once)
            {
                if (!(Mathf.Abs(Player.transform.position.x - transform.position.x) >= 0.5f) &&
                    ((Inventory)Camera.main.GetComponent(typeof(Inventory))).selected)
                {
                    ((Inventory)Camera.main.GetComponent(typeof(Inventory))).removing = true;
                    ((TouchPauseMenu)Camera.main.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((Type)Camera.main.GetComponent(typeof(Type))).enabled = false;
                    once = true;
                }
                yield return new WaitForSeconds(0.01f);
            }
        }
        if (Camera.main && !NeedAnything)
        {
            while (!once)
            {
                if (!(Mathf.Abs(Player.transform.position.x - transform.position.x) >= 0.5f))
                {
                    ((TouchPauseMenu)Camera.main.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((Type)Camera.main.GetComponent(typeof(Type))).enabled = false;
                    once = true;
                }
                yield return new WaitForSeconds(0.01f);
            }
        }
        // Runs a single time, because once is cleared at the end of the body.
        while (once)
        {
            for (i = 0; i < ObjToActive.Length; i++)
            {
                if (ObjToActive[i])
                {
                    ObjToActive[i].SetActive(true);
                }
            }
            for (j = 0; j < ObjToDeactive.Length; j++)
            {
                if (ObjToDeactive[j])
                {
                    ObjToDeactive[j].SetActive(false);
                }
            }
            if (CamToActive)
            {
                CamToActive.active = true;
            }
            // After the loops the counters always equal the array lengths, so this test passes and
            // SelfDestroy alone decides.
            if (i == ObjToActive.Length && j == ObjToDeactive.Length && SelfDestroy)
            {
                Destroy(gameObject);
            }
            once = false;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
