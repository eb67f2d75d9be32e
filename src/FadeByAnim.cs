/*
 * Empty Start and Update; the component has no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeByAnim : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
