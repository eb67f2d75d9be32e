/*
 * Draws yourtexture over the full screen, behind GUI with lower depth.
 */
using UnityEngine;
[System.Serializable]
public class Logo : MonoBehaviour {

	public Texture yourtexture;
	
	void OnGUI () {
	
		GUI.depth = 1000;
	
		
		GUI.DrawTexture( new Rect (0,0,Screen.width,Screen.height), yourtexture);
		
	}
}
