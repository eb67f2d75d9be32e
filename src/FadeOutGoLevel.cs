/*
 * Sets the listener volume to full on start, then fades the volume down at fadeSpeed/8 per second
 * and a black overlay up at fadeSpeed/10 per second. When the overlay is opaque and the volume is
 * under 0.01, GoLevel starts once and loads LevelToGo one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOutGoLevel : MonoBehaviour {

	public Texture2D fadeOutTexture;
	private bool once;
	
	public float fadeSpeed = 1.0f;
	
	
	
	private float alpha = 0;
	
	
	public string LevelToGo;
	
	public virtual void Start(){
	AudioListener.volume = 1;	
	}
	
	public virtual void Update()
{
	if(AudioListener.volume > 0)
	AudioListener.volume -= fadeSpeed * Time.deltaTime / 8;
	
	
	if(alpha > 0.99f && !once && AudioListener.volume < 0.01f)
	{StartCoroutine(GoLevel());
	once = true;
	}
}
	
	public virtual System.Collections.IEnumerator GoLevel()
	{
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel(LevelToGo);
		
	}
	
	public virtual void OnGUI()
	{
alpha = alpha + fadeSpeed /10 * Time.deltaTime;
	
    alpha = Mathf.Clamp01(alpha);
    GUI.color = new Color(0,0,0,alpha);
    GUI.depth = -1000;
    GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height),fadeOutTexture);
    
if(alpha > 0.99f)
    alpha = 1;
	}
	
}
