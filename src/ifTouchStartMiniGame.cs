/*
 * Runs a sped-up intro, then swaps one object for another when this object is clicked. Start and
 * OnMouseDown are coroutines that both write the global Time.timeScale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(BoxCollider2D))]
public class ifTouchStartMiniGame : MonoBehaviour
{
	public GameObject ObjToActive;
	public GameObject ObjToDeactive;

	public IEnumerator Start()
	{
		Time.timeScale = 3;
		// WaitForSeconds counts scaled time, so 3 seconds at scale 3 pass in about 1 real second.
		yield return new WaitForSeconds (3);
		Time.timeScale = 0.4f;
	}

	public IEnumerator OnMouseDown ()
	{
		Time.timeScale = 1;
		GetComponent<AudioSource>().Play();
		// Shrinks x by 0.01 and y by 0.005 for 0.2 seconds as press feedback, and the later lines
		// add the same amounts back.
		transform.localScale = new Vector3 (transform.localScale.x - 0.01f, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y - 0.005f, transform.localScale.z);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = new Vector3 (transform.localScale.x + 0.01f, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y + 0.005f, transform.localScale.z);
		// The clip's length matches real time here because the scale was set to 1.
		yield return new WaitForSeconds(transform.GetComponent<AudioSource>().clip.length);
		Time.timeScale = 1;
		ObjToDeactive.SetActive (false);
		ObjToActive.SetActive (true);
	}
}
