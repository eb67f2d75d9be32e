/*
 * Each frame sets the SpriteRenderer's red, green and blue from the 0–255 fields, keeping its
 * alpha.
 */
using UnityEngine;
[System.Serializable]
public class MakeColor : MonoBehaviour {

	public float Red;

	public float Green;

	public float Blue;


	void Update () {

		// Dividing by 255 maps, for example, Red 128 to about 0.5 in Unity's 0–1 color range.
		var newRed = Red/255f;
		Color color = GetComponent<SpriteRenderer>().color;
		color.r = newRed;
		GetComponent<SpriteRenderer>().color = color;
		
		var newGreen = Green/255f;
		color = GetComponent<SpriteRenderer>().color;
		color.g = newGreen;
		GetComponent<SpriteRenderer>().color = color;
		
		var newBlue = Blue/255f;
		color = GetComponent<SpriteRenderer>().color;
		color.b = newBlue;
		GetComponent<SpriteRenderer>().color = color;

	}
}
