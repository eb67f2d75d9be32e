/*
 * A component with one private flag and no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class DisableEffects : MonoBehaviour
{
	private bool once;

	public virtual void Main()
	{
	}
}
