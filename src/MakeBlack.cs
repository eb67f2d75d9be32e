/*
 * On start, overwrites the attached sprite's red, green and blue channels one at a time.
 */
using UnityEngine;
[System.Serializable]
public class MakeBlack : MonoBehaviour {

	void Start () {

		// Yields a near-black tint; alpha is left unchanged.
		Color color = GetComponent<SpriteRenderer>().color;
		color.r = 0.1f;
		// Color is a struct, so the edited copy only takes effect once assigned back.
		GetComponent<SpriteRenderer>().color = color;

		color = GetComponent<SpriteRenderer>().color;
		color.g = 0;
		GetComponent<SpriteRenderer>().color = color;

		color = GetComponent<SpriteRenderer>().color;
		color.b = 0.01f;
		GetComponent<SpriteRenderer>().color = color;

	}
}
