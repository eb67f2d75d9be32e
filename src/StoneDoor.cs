using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoneDoor : MonoBehaviour
{							//Call this script in a stone door
	public GameObject Player;		//Set main Player in it
	public GameObject MainCamera;	//Set MainCamera
	
	public GameObject Shadow; //Here we set a shadow object connected to door
	public GameObject Dust; //Here we set a dust object
	
	private bool once; 			//Set once this script
	private bool once2; 			//Set once this script
	public Texture2D fadeOutTexture;	//Here we set a texture we use for fadeout
	private float fadeSpeed;			//Here we set the fade speed
	public float alpha;					//Here the alpha setting for fadeout
	private int fadeDir;				//Here we set what to do with fadeout texture: fadeout, or fade in
	
	public StoneDoor() { 		//In constructor set once to false, so Start waits for the player
		this.once = false; 
		// Alpha moves 0.5 per second, so a full fade from 0 to 1 takes about 2 s.
		this.fadeSpeed = 0.5f; 
	}
	
	public IEnumerator Start()
	{
		
		while(!once) { 	//Loop until once is true
			//If goal position is reached
			if (this.Player.transform.position.x <= this.transform.position.x+12) {
				
     	 		(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).MidPoint = new Vector3(this.transform.position.x,this.Player.transform.position.y,0); //Walk center of portal, so set animation on that point
				yield return new WaitForSeconds(0.1f); 	//Wait a little bit
     	 		(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true; //Disable walking
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).GoMidAnimation = true; //Go to mid animation
				once = true; 
			} 
			yield return new WaitForSeconds(0.1f); 
		}
		
		
	}
	
	/// <summary>
	/// The next scene loads only once the screen is nearly black and FadeOutAudio has brought the
	/// volume under 0.01. once2 stops Update, which runs every frame, from starting GoLevel again.
	/// </summary>
	public void Update()
	{
		if (alpha > 0.99f  && !once2 && (this.GetComponent(typeof(FadeOutAudio)) as FadeOutAudio).Volume < 0.01f) {  //Check if fading is ok and start next scene
			StartCoroutine(GoLevel());
			once2 = true;
		}
	}
	
	/// <summary>
	/// fadeDir 1 makes OnGUI start darkening. The audio fade starts 1 s later, so the music and the
	/// picture do not fade together.
	/// </summary>
	public IEnumerator Do() { 	//This script called after animation ends
		this.fadeDir = 1; //fadeout
		yield return new WaitForSeconds(1); 
		(this.GetComponent(typeof(FadeOutAudio)) as FadeOutAudio).enabled = true;
		//Disable dust particle, nad make quite
		this.Dust.particleEmitter.emit = false;
		
	}
	
	
	public IEnumerator GoLevel()	//This small script start next scene
	{
		// Adds 2 s of black screen before the load.
		yield return new WaitForSeconds(2); 	//wait
		Application.LoadLevel("Episode03-03"); //Load the scene
	}
	
	
	public void OnGUI()
	{
    	//make sure we're doing this after the regular GUI, and setup to fade
    	this.alpha += this.fadeDir * this.fadeSpeed * Time.deltaTime; //here we set fade speed, and direction
     	this.alpha = Mathf.Clamp01(this.alpha);	//Clamp fade alpha between 0 and 1
     	//We set texture color and depth and start fadeout or in
     	GUI.color = new Color(0, 0, 0, this.alpha);
     	// A low depth draws this overlay on top of GUI elements with a higher depth.
     	GUI.depth = -1000;
     	GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), this.fadeOutTexture);
		// Snapping to exactly 1 keeps the alpha > 0.99 test in Update true.
		if(this.alpha > 0.99f && this.fadeDir == 1) {
			this.alpha = 1;
		}
	}
}
