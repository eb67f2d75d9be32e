/*
 * While PointGo2.hit holds, zooms the main camera in each frame and loads scene tt once it is
 * close enough.
 */
using UnityEngine;
[System.Serializable]
public class touchToLevel : MonoBehaviour 
{
	public void Start () 
	{

	}

	public void Update () 
	{
		if(PointGo2.hit)
		{
			if(Camera.main.orthographicSize > 0.5f)
			{
				(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Height = Random.Range(0 ,0.6f);
				// From size 5, about 400 frames pass before the size falls under 1.
				Camera.main.orthographicSize -= 0.01f;
			}
			if(Camera.main.orthographicSize < 1)
				Application.LoadLevel("tt");
		}
	}
	
}
