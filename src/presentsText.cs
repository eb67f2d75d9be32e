/*
 * Draws a fixed two-line label, faded by textAlpha, at xx and yy on an 800 by 480 virtual screen.
 */
using UnityEngine;
[System.Serializable]
public class presentsText : MonoBehaviour 
{
	public GUIStyle TextSkin;
	public float xx;
	public float yy;
	public float textAlpha;

	public void Start () 
	{

	}
	
	public void Update () 
	{

	}

	public void OnGUI () 
	{
		Color guiColor = GUI.color;
		guiColor.a = textAlpha;
		GUI.color = guiColor;

		// Dividing the screen size by 800x480 doubles both axes at 1600x960.
		GUIUtility.ScaleAroundPivot (new Vector2 (Screen.width / 800f, Screen.height / 480f), Vector2.zero);
		GUI.Label(new Rect(xx,yy,800,480), (PersianFix.Persian.Fix("تقدیم میکند \n استودیوی بازی سازی نمونه" , 99)), TextSkin);
	}
}
