/*
 * Ties ToActive to this renderer's visibility, enabling it when any camera sees the renderer and
 * disabling it when none does.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LightActive : MonoBehaviour
{
	public  GameObject  ToActive ;
	
	public virtual void  OnBecameVisible (){
		ToActive.SetActive (true);
	}
	
	public virtual void  OnBecameInvisible (){
		ToActive.SetActive (false);
	}
}
