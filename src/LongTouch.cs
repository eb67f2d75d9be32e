using UnityEngine;
using System.Collections;

[System.Serializable]
public class LongTouch : MonoBehaviour
{						//call this script if you want to scan objects, and active something, can be used for array cheaking or something
	public GameObject Player;		//Set main Player in it
	public Camera MainCam;			//Set Main Camera
	public GameObject ObjeToActive; //Here i set an object to active, after secret found
	public GameObject Scanner;		//Here we set scanning animation that will be played
	
	private bool check; 			//Set once this script
	public float Second; 			//Seconds of scanning
	
	private bool once; 			//Set once this script
	private bool once2; 			//Set once this script
	public string[] ComponentToActive; //Here we set array to active scripts after scanning is finished
	public string[] ComponentToDeactive; //Here we set array to deactive scripts after scanning is finished
	
	public LongTouch() {
	}
	
	/// <summary>
	/// A scan needs four things: a tap on this collider (check), the finger held within 0.4 world
	/// units in x, the left button down, and the player in MidAnimation.
	/// </summary>
	public void Update () {
		//Set scanning off, if timer is 0
		if(this.Second == 0) {				
			Scanner.SetActive(false);
			(this.GetComponent("AudioSource") as AudioSource).enabled = false;
		}
		
		//Set scaning off, if we move finger away for 0.5 sec bigg distance
		if(Mathf.Abs(this.MainCam.ScreenToWorldPoint(Input.mousePosition).x - this.transform.position.x) < 0.4f) {
			if (Input.GetMouseButton(0) && check) {	//If we touch screen
				if((this.Player.GetComponent(typeof(PointGo2)) as PointGo2).MidAnimation) {	//If player on right position and not walkig
					// Starts a new Scan on every frame the conditions hold. Each one hides the
					// scanner and shows it again 1 s later.
					StartCoroutine(Scan());	//start scancer
					// once is cleared only 0.5 s after release, so a new Timer cannot start sooner
					// than that.
					if(!this.once && Second == 0) {StartCoroutine(Timer());this.once = true;} //Strat timer	if if is started first time
				} 
			} 
		} else {
			// Moving the finger away also clears check, so the object must be tapped again to
			// resume.
			Second = 0;
			check = false;
			Scanner.SetActive(false);
			(this.GetComponent("AudioSource") as AudioSource).enabled = false;
		}
		
		//After more then 4 seconds of scanning, active object and switch scripts
		if (Second > 4 && !this.once2) {
			this.ObjeToActive.SetActive(true);
			// Each name must be a Behaviour on this same GameObject.
			for(int i = 0; i < this.ComponentToActive.Length; i++) {
				(this.GetComponent(this.ComponentToActive[i]) as Behaviour).enabled = true;
			}
			for(int j = 0; j < this.ComponentToDeactive.Length; j++) {
				(this.GetComponent(this.ComponentToDeactive[j]) as Behaviour).enabled = false;
			}
			this.once2 = true; 
		} 
	}
	
	public void OnMouseDown() {	//If we touch screen, then start scanner script
		this.check = true;
	}
	
	public IEnumerator OnMouseUp()	//If we move finger from screen
	{
		this.check = false; //stop scanning
		this.Second = 0; //0 seconds
		Scanner.SetActive(false); //disable end save scanning
		(this.GetComponent("AudioSource") as AudioSource).enabled = false;
		yield return new WaitForSeconds(0.5f); 
		this.once = false; 
	}
	
	public IEnumerator Timer () {
		Second = 0; //Set time to 0 seconds
		// Counting stops as soon as check goes false, on release or when the finger moves away.
		while(check) {	//If finger is nearby and mousebutton down count
			this.Second += 1;
			yield return new WaitForSeconds(1); 
		} 
	} 
	
	
	public IEnumerator Scan()	//Start scaning animation
	{
		//Reset scan anim.
		Scanner.SetActive(false);
		yield return new WaitForSeconds(1); 	//wait
		//Reactuvate scaning anim
		Scanner.SetActive(true);
		(this.GetComponent("AudioSource") as AudioSource).enabled = true;
	}
}
