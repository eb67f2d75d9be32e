/*
 * When clicked with ok set, hides the text and disables the pause menu, then polls every 0.1 s
 * until the player is within 0.6 units and MidAnimation is true; it then enables Cam and
 * FrameRotActive, and RevFrame one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchFrameUp : MonoBehaviour {

	public  bool ok;

	public GameObject Player;
	public Camera	  Cam;
	public GameObject RevFrame;

	public GameObject FrameRotActive;

	 private bool once = true;

	 IEnumerator OnMouseDown () {

		if (ok)
		{
			Camera.main.GetComponent<Type>().ShowText = false;
			Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
			while (once)
			{
				
				if(Mathf.Abs(Player.transform.position.x-transform.position.x) >= 0.6f)
				{
					
				}
				else if(Player.GetComponent<PointGo2>().MidAnimation)
				{
					Camera.main.GetComponent<Type>().ShowText = false;
					
					Cam.active = true;

					FrameRotActive.SetActive(true);
					yield return new WaitForSeconds(1);
					RevFrame.SetActive(true);
					once = false;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
}
