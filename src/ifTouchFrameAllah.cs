/*
 * When clicked while ManFrame is active, hides the on-screen text and polls every 0.1 s until the
 * player is within 0.5 units and MidAnimation is true, then enables Cam and FrameRotActive, and
 * FrameRevActive one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchFrameAllah : MonoBehaviour {

	public GameObject Player;
	public Camera	  Cam;
	public GameObject ManFrame;

	public GameObject FrameRotActive;
	public GameObject FrameRevActive;

	private  bool once = true;

	 IEnumerator OnMouseDown () {

		// Only acts while ManFrame is active.
		if (ManFrame.active)
		{
			Camera.main.GetComponent<Type>().ShowText = false;

			while (once)
			{
				
				if(Mathf.Abs(Player.transform.position.x-transform.position.x) >= 0.5f)
				{
					
				}
				else if(Player.GetComponent<PointGo2>().MidAnimation)
				{
					Cam.active = true;

					FrameRotActive.SetActive(true);
					yield return new WaitForSeconds(1);
					FrameRevActive.SetActive(true);
					once = false;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
}
