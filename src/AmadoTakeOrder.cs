/*
 * Ends a dialogue scene: once the dialogue on DialogObject finishes, the gun-down animation plays,
 * the camera zooms in, and six seconds later an audio fade and a black screen fade begin. Update
 * waits for both to complete, then loads the next level two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AmadoTakeOrder : MonoBehaviour {

	public GameObject DialogObject;

	 private bool once;
	 private bool once2;

		 public Texture2D fadeOutTexture;
		 private float fadeSpeed = 0.1f;
		 public float alpha = 0.0f;
		 /// <summary>
		 /// fadeDir starts at 0, so OnGUI draws the overlay at a constant alpha until Do sets it to
		 /// 1.
		 /// </summary>
		 private int fadeDir;

	 void Update () {

		if(DialogObject.GetComponent<Dialogue>().Finished)
		{
			if(once == false)
			{
				StartCoroutine(Do());

				GetComponent<Animation>().CrossFade("AmadoGunDown", 0.5f);

				once = true;
			}
			if(DialogObject.GetComponent<Camera>().orthographicSize > 1)
				DialogObject.GetComponent<Camera>().orthographicSize = DialogObject.GetComponent<Camera>().orthographicSize -0.035f*Time.deltaTime;
		}

		if(alpha > 0.99f && once2 == false)
		{
			if(GetComponent<FadeOutAudio>().Volume < 0.01f)
			{
				once2 = true;
				StartCoroutine(GoLevel());
			}
		}
	}

	
	IEnumerator Do ()
	{
		yield return new WaitForSeconds(6);

		GetComponent<FadeOutAudio>().enabled = true;

 fadeDir =1; 
	}

	
	IEnumerator GoLevel ()
	{
		yield return new WaitForSeconds(2);
		 Application.LoadLevel("03.SunChurch");
	}

	 void OnGUI ()
 {
 // With fadeSpeed 0.1, alpha climbs from 0 to 1 in about ten seconds.
 alpha += fadeDir * fadeSpeed* Time.deltaTime; 
       				 alpha = Mathf.Clamp01(alpha);   
       				 
       				 GUI.color = new Color(0,0,0,alpha);
       				 GUI.depth = -1000;
       				 GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), fadeOutTexture);

       				  if(alpha > 0.99f && fadeDir == 1) 
       				  	alpha = 1;

       				 if(alpha <0.02f && fadeDir == -1)
       				 {
       				 	alpha = 0;
       				 	enabled = false;
       				 }
 }
	
}
