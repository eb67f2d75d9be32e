/*
 * Activates ObjectToActive when this component is destroyed, which includes scene unloads.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableOnDestroy : MonoBehaviour
{
	public GameObject ObjectToActive;

	public virtual void OnDestroy()
	{
		ObjectToActive.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
