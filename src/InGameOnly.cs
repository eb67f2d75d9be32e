/*
 * On Awake, enables this object's SpriteRenderer in builds and in Play mode, but not while editing
 * in the editor.
 */
using UnityEngine;

[System.Serializable]
public class InGameOnly : MonoBehaviour {
	
	
	
	public virtual void Awake()
	{
		if (!Application.isEditor || Application.isPlaying)
		((SpriteRenderer)(GetComponent(typeof(SpriteRenderer)))).enabled = true;
	}
}
