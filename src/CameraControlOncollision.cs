/*
 * Overrides CameraFollow settings while Player is inside this trigger and restores them
 * afterwards. On entry, a coroutine reapplies NewZoomSpeed, NewHeight and NewZoom every 0.01 s
 * while once stays false. Exit restores the cached height and zoom target at once, but keeps the
 * new zoom speed until the camera's orthographic size equals the cached MaxZoom.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
[RequireComponent(typeof(Rigidbody2D))]
public class CameraControlOncollision : MonoBehaviour {

	public GameObject Player;
	public float NewHeight;
	public float NewZoom;
	public float NewZoomSpeed;
		bool once;
		
		float MainHeight;
		float MainZoom;
		float MainZoomSpeed;
		
		public void Start () {
			if (Camera.main != null)
			{
			// Cached once at Start; these are the values that exit restores.
			MainHeight = (Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height;
			MainZoom = (Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).MaxZoom;
			MainZoomSpeed = (Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).ZoomSpeed;
			}
		}
	
	public IEnumerator OnTriggerEnter2D (Collider2D coll)
	{
		// Only the assigned Player counts; other colliders entering do nothing.
		if(coll.gameObject == Player)
		{
		once = false;
		while (once == false)
		{
		
		if (Camera.main != null)
		{
		(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).ZoomSpeed = NewZoomSpeed;
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height = NewHeight;
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).MaxZoom = NewZoom;
			}
			yield return new WaitForSeconds(0.01f);
		}
		}
	}
	
	
		public IEnumerator OnTriggerExit2D (Collider2D coll) {
		if(coll.gameObject == Player)
		{
		once = true;
		
		if (Camera.main != null)
		{
			
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).ZoomSpeed = NewZoomSpeed;
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height = MainHeight;
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).MaxZoom = MainZoom;
		}
		while (once)
		{
		if (Camera.main != null)
		{
			
			if ((Camera.main.GetComponent(typeof(Camera)) as Camera).orthographicSize == MainZoom)
			{
			(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).ZoomSpeed = MainZoomSpeed;
			once = false;
			}
			}
			yield return new WaitForSeconds(0.01f);
			}
		}
	}
	}
