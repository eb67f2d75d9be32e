using UnityEngine;

[System.Serializable]
public class GetAnimation : MonoBehaviour
{						//Call this script on the top portal's camera; ifTouchDoorTopLayer fills it
	public bool[] ifTopExist;	//Set for each top portal torch that is lighted
	public GameObject[] ObjectNeed;	//Objects named after the animation to play for each torch
	
	private GameObject[] played;	//The object each slot last played for
	
	public void Update() {
		// A new ObjectNeed length clears every slot, so each lit torch plays its animation again.
		if (played == null || played.Length != ObjectNeed.Length) played = new GameObject[ObjectNeed.Length];
		// Slots past the shorter of the two arrays are ignored.
		for (int j = 0; j < ifTopExist.Length && j < ObjectNeed.Length; j++) {
			if (ifTopExist[j] && ObjectNeed[j] && ObjectNeed[j] != played[j]) {	//Play the torch's animation once
				animation.Play(ObjectNeed[j].name);
				played[j] = ObjectNeed[j];
			}
		}
	}
}
