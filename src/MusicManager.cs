/*
 * Plays background audio from two looping sources added at wake-up, and removes itself in the
 * scenes named by DestroyLevel or DestroyLevel2. The first clip plays steadily at a lowered pitch.
 * The second is restarted at a random pitch every few seconds.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {

	public AudioClip SoundClip;
	private AudioSource SoundSource;
	
	public AudioClip SoundClip2;
	private AudioSource SoundSource2;
	
	public float MizaneSeda;
	public string DestroyLevel;
	public string DestroyLevel2;
	
	public bool DeleteBul;
	public Transform objectt;
	
	 void  Awake (){
      
		if ( DeleteBul == true)
      			Destroy (objectt.gameObject);
		
	    // objectt survives scene loads unless the current scene is one of the two destroy levels.
	    if( Application.loadedLevelName != DestroyLevel && Application.loadedLevelName != DestroyLevel2)
		DontDestroyOnLoad(objectt);
		
		// Both sources share the volume MizaneSeda and loop.
		SoundSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		SoundSource.volume = MizaneSeda;
		SoundSource.loop = true;
		
		SoundSource2 = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		SoundSource2.volume = MizaneSeda;
		SoundSource2.loop = true;
	}
	
	IEnumerator Start () {
		// The first clip is started only if its source is not already playing.
		if (!SoundSource.isPlaying)
					{	
					SoundSource.clip = SoundClip;
					SoundSource.pitch = 0.92f;
					SoundSource.Play();
					}
		
		
		SoundSource2.clip = SoundClip2;
		
		while (true)
		
		{
		    // Each pass restarts clip 2 at a pitch from 0.4 to 0.9, then waits 8.5 to 13 seconds.
		    SoundSource2.pitch = (Random.Range(0.4f,0.9f));
			SoundSource2.Play();
			
			yield return new WaitForSeconds(Random.Range(8.5f,13.0f) );
		
		}
	}
	
	void Update () {
		
		
		// This is checked every frame, so a later load of a destroy level removes this object.
		if ( DeleteBul == true ||  Application.loadedLevelName == DestroyLevel  ||  Application.loadedLevelName == DestroyLevel2)
		Destroy (gameObject);
	}
}
