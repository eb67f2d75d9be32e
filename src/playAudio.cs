/*
 * At start, asks AudioController to play the clip named AudioName.
 */
using UnityEngine;

[System.Serializable]
public class playAudio : MonoBehaviour 
{
	public string AudioName;


	public void Start () 
	{
		AudioController.Play (AudioName , 1 , 0 , 0);
	}
}
