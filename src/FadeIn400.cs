/*
 * Draws a full-screen tinted texture whose alpha starts at 1.1 and falls by FadeSpeed per second,
 * fading the scene in. Once alpha reaches 0, the component disables itself, which stops OnGUI
 * drawing.
 */
using UnityEngine;
using System.Collections;

public class FadeIn400 : MonoBehaviour {

	public Texture FadeTexture;
	public float FadeSpeed;
	public float Red,Green,Blue;
	private float FadeOpacity=1.1f;
	
	IEnumerator Start(){
	
		while(FadeOpacity >0){
			FadeOpacity -= FadeSpeed * Time.deltaTime;
			yield return null;
		
		}


		while(FadeOpacity<=0.01f){
			FadeOpacity=0;
			enabled = false;
			yield return null;
		}
	
		
	}
	void OnGUI(){
		
		// A low depth draws this above GUI with higher depth.
		GUI.depth = -450;
		
		GUI.color = new Color(Red,Green,Blue, FadeOpacity);
		GUI.DrawTexture (new Rect (0,0,Screen.width, Screen.height), FadeTexture);
		
	}
	
}
