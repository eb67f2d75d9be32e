/*
 * Draws a half-transparent back button at the lower left of the 800×480 GUI; a click sets
 * BackBtnBool on this object's CameraTvEnd.
 */
using UnityEngine;
[System.Serializable]
public class BackBtnTv : MonoBehaviour {
	
	
	public Texture BtnTexture;
	
		public void OnGUI()
	{
		GUI.depth = -800;
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800.0f, Screen.height / 480.0f),Vector2.zero);	
		
			GUI.color = new Color(1,1,1,0.5f);
		
		if (GUI.Button(new Rect(10,410,64, 64), BtnTexture,""))
		{
			(transform.GetComponent(typeof(CameraTvEnd)) as CameraTvEnd).BackBtnBool = true;
		}
	}
}
