/*
 * Draws two black bars across the scaled GUI. The top bar extends downward from y=-20 by upBar.
 * The bottom bar extends upward from y=500 by downBar, through its negative height.
 */
using UnityEngine;
[System.Serializable]
public class BlackBar : MonoBehaviour {
	
	public Texture2D  BlackTex;
	public float upBar;
	public float downBar;
	
	public void OnGUI()
	{
		
		GUI.depth = -600;
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800.0f, Screen.height / 480.0f),Vector2.zero);
		GUI.DrawTexture(new Rect(-150, -20 ,1100,upBar),BlackTex);
		GUI.DrawTexture(new Rect(-150, 500 ,1100,-downBar),BlackTex);
	}
}
