/*
 * Draws a back button at the lower left of the 800×480 GUI. A click sets BackBtnBool on this
 * object's CameraDresserEnd, but only while Key is false. While Key is true, the button is drawn
 * at half brightness and alpha.
 */
using UnityEngine;
[System.Serializable]
public class BackBtn : MonoBehaviour {
	
	
	public Texture BtnTexture;
	
		public void OnGUI()
	{
		GUI.depth = -800;
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800.0f, Screen.height / 480.0f),Vector2.zero);	
		
			if ((transform.GetComponent(typeof(CameraDresserEnd)) as CameraDresserEnd).Key)
			{
				GUI.color = new Color(0.5f,0.5f,0.5f,0.5f);
			}
			
			if (!(transform.GetComponent(typeof(CameraDresserEnd)) as CameraDresserEnd).Key)
			{
				GUI.color = new Color(1,1,1,1);
			}
		
		if (GUI.Button(new Rect(10 ,410 ,64,64), BtnTexture,""))
		{
			if (!(transform.GetComponent(typeof(CameraDresserEnd)) as CameraDresserEnd).Key)
			{
			(transform.GetComponent(typeof(CameraDresserEnd)) as CameraDresserEnd).BackBtnBool = true;
			}
		}
	}
}
