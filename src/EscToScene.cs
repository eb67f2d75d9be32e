/*
 * Escape loads the scene named in LevelToGo.
 */
using System;
using UnityEngine;

[Serializable]
public class EscToScene : MonoBehaviour
{
	public string LevelToGo;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(LevelToGo);
		}
	}

	public virtual void Main()
	{
	}
}
