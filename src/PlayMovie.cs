using UnityEngine;
using System.Collections;

public class PlayMovie : MonoBehaviour {
    
    public string LevelToGo;
    public string MovieName;

	// Use this for initialization
	public virtual IEnumerator Start () {
		// The movie plays while the sound is on; with the volume at 0 (sound off) it is skipped
		// straight to the next level.
		if(AudioListener.volume > 0){
			Handheld.PlayFullScreenMovie (MovieName, Color.black, FullScreenMovieControlMode.Hidden);
        	yield return new WaitForSeconds(0.5f);
        	Application.LoadLevel (LevelToGo);
			}
		if(AudioListener.volume <= 0)
			Application.LoadLevel (LevelToGo);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Escape skips the movie at any time.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel (LevelToGo);
	}
		}
    
    public virtual void Main(){
    }
}
