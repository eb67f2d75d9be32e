/*
 * Hides the main camera's inventory, then loads SceneToLoad once this camera's orthographic size
 * drops below 0.7.
 */
using UnityEngine;

[System.Serializable]
public class Camera133End : MonoBehaviour {
	
	public string SceneToLoad;
	public Camera MainCamera;
	void Start(){
		MainCamera.GetComponent<Inventory>().Showing = false;
	}
	
	void  Update (){
		if(GetComponent<Camera>().orthographicSize < 0.7f)
		Application.LoadLevel(SceneToLoad);
	}
}
