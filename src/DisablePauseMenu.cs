/*
 * Each time this object starts or is enabled, it hides the main camera's Inventory and disables
 * its TouchPauseMenu component. Both must be on the main camera, or the casts fail.
 */
using System;
using UnityEngine;

[Serializable]
public class DisablePauseMenu : MonoBehaviour
{
	public virtual void Start()
	{
		((Inventory)Camera.main.GetComponent(typeof(Inventory))).Showing = false;
		((TouchPauseMenu)Camera.main.GetComponent(typeof(TouchPauseMenu))).enabled = false;
	}

	public virtual void OnEnable()
	{
		((Inventory)Camera.main.GetComponent(typeof(Inventory))).Showing = false;
		((TouchPauseMenu)Camera.main.GetComponent(typeof(TouchPauseMenu))).enabled = false;
	}

	public virtual void Main()
	{
	}
}
