/*
 * Keeps its object across scene loads, then destroys it once the loaded scene is neither the scene
 * it woke in nor listed in DontDestroyOn. An empty list means it is never destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroy : MonoBehaviour
{
	public string[] DontDestroyOn;

	private string thisLevel;

	public virtual void Awake()
	{
		thisLevel = Application.loadedLevelName;
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Update()
	{
		if (DontDestroyOn.Length > 0 && Array.IndexOf(DontDestroyOn, Application.loadedLevelName) < 0 && Application.loadedLevelName != thisLevel)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
