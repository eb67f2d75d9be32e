/*
 * Once the sibling touchMenu sets goFade, raises the opacity of a full-screen tinted overlay, then
 * carries out touchMenu's dokme choice when the screen counts as faded: resume, load LevelToGo, or
 * load the extra scene. For choice 2 the fade uses FadeSpeedStart and also waits for AudioListener
 * volume to reach zero.
 */
using UnityEngine;

[System.Serializable]
public class FadeOut : MonoBehaviour {

	
	
	public Texture FadeTexture;
	public float FadeSpeed;
	public float FadeSpeedStart;
	public float Red;
	public float Green;
	public float Blue;
	
	/// <summary>
	/// Starts slightly below zero so the first frames draw nothing, and stops growing once it
	/// reaches 1.2, so the overlay stays opaque past the faded threshold of 1.
	/// </summary>
	private float FadeOpacity = -0.1f;
	
	public bool faded;
	public string LevelToGo;
	
	public virtual void LateUpdate()
	{
		if (((touchMenu)(GetComponent(typeof(touchMenu)))).goFade)
		{
			
			if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme != 2)
			{
				if (FadeOpacity < 1.2f)
				FadeOpacity += FadeSpeed * Time.deltaTime;
				
				if (FadeOpacity > 1){faded = true;}
				
				
			}
			if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme == 2)
			{
				if (FadeOpacity < 1.2f)
				FadeOpacity += FadeSpeedStart * Time.deltaTime;
				
				if (FadeOpacity > 1 && AudioListener.volume == 0){faded = true;}
			}
			
			// Once the screen is black, the choice touchMenu recorded is carried out.
			if (faded)
			{
				if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme == 1) LevelSerializer.Resume();
				if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme == 2) Application.LoadLevel(LevelToGo);
				if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme == 3) Application.LoadLevel("04.Extra");
			}
		}
		
	}
	
	
	public virtual void OnGUI()
	{
		
		
		
		GUI.depth = -700;
		GUI.color = new Color(this.Red, this.Green, this.Blue, this.FadeOpacity);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.FadeTexture);
	}
}
