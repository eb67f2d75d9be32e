/*
 * Loads LevelToGo on whichever comes first: a click anywhere on the full-screen button, Timer
 * passing EndTime seconds, or Escape.
 */
using UnityEngine;
[System.Serializable]
public class Attention : MonoBehaviour {
	public string LevelToGo;
	public int EndTime;
	public float Timer;
	public GUIStyle MyStyle;
	public void OnGUI()
	{
		GUI.depth = 500;
		// Scales an 800×480 virtual layout to the real screen size.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800.0f, Screen.height / 480.0f),Vector2.zero);	
			
		if (GUI.Button(new Rect(0,0,800,480),"", MyStyle))
	{
		Application.LoadLevel(LevelToGo);
	}			
	
	}
	
	public void Update()
	{
		Timer += 1 * Time.deltaTime;
	if (Timer > EndTime)
	{
		
		Application.LoadLevel(LevelToGo);
	}
	
	if (Input.GetKeyDown(KeyCode.Escape))
	{
		
		Application.LoadLevel(LevelToGo);
	}
	}
}
