/*
 * Plays the AudioSource when chek is set, then clears chek. The once flag blocks a replay on the
 * very next frame.
 */
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class playSound : MonoBehaviour 
{
	public bool chek;
	private bool once;
	public void Update () 
	{
		if(chek == true && once == false)
		{
			GetComponent<AudioSource>().Play();
			chek = false;
			once = true;
		}
		else
			once = false;
	}

}
