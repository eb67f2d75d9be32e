/*
 * Hides the object's SpriteRenderer in builds and in play mode, so the sprite is visible only
 * while editing.
 */
using System;
using UnityEngine;

[Serializable]
public class EditorOnly : MonoBehaviour
{
	public virtual void Awake()
	{
		if (!Application.isEditor || Application.isPlaying)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
