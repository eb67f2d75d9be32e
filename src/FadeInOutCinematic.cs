/*
 * Draws a full-screen black overlay on each GUI pass, moving alpha by fadeDir times fadeSpeed
 * times frame time and clamping it to 0..1. fadeOut must run as a coroutine: it darkens the
 * overlay, waits 1.9 seconds, then reverses the fade through fadeIn.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeInOutCinematic : MonoBehaviour {
	
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 1.0f;

    private int drawDepth = -1000;
    public float alpha = 1.0f;
    private int fadeDir = 0;
    private bool once;

    void OnGUI(){

    alpha += fadeDir * fadeSpeed * Time.deltaTime;
    alpha = Mathf.Clamp01(alpha);
    GUI.color = new Color(0,0,0,alpha);
    GUI.depth = drawDepth;
    GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height),fadeOutTexture);
    
// Snaps a nearly finished fade to its end value.
if((alpha > 0.9f)&&(fadeDir == 1))
    alpha = 1;
    if ((alpha < 0.02f) && (fadeDir == -1))
        alpha = 0;

}

    public virtual void fadeIn()
    {   
        
        fadeDir = -1;
    }

    public virtual System.Collections.IEnumerator fadeOut()
    {

        fadeDir = 1;
        yield return new WaitForSeconds(1.9f);
        fadeIn();
  
    }
}
