/*
 * Copies the sibling Slider's value into the KhYPos field of Kh's KhMove component and logs that
 * value.
 */
using System;
using UnityEngine;

[System.Serializable]
public class KhCalibre : MonoBehaviour
{
    public GameObject Kh;

    public virtual void SliderCalibre()
    {
        ((KhMove) Kh.GetComponent(typeof(KhMove))).KhYPos = ((UnityEngine.UI.Slider) GetComponent(typeof(UnityEngine.UI.Slider))).value;

        Debug.Log(((UnityEngine.UI.Slider) GetComponent(typeof(UnityEngine.UI.Slider))).value);
    }
}
