/*
 * Each frame, copies the kill counts from HealthObj's HealthController and writes the devil count
 * into this TextMesh.
 */
using UnityEngine;

public class MiniGameScore : MonoBehaviour {
	
	public GameObject HealthObj;
	public int Score;
	public int Ghost;
	
	void Update()
	{
		
		Score = HealthObj.GetComponent<HealthController>().JinKilled;
		Ghost = HealthObj.GetComponent<HealthController>().GhostKilled;
		
		// Plural is used only above one, so 0 reads "Devil".
		if (Score>1)  GetComponent<TextMesh>().text = "You killed "+Score+" Devils";
		else  GetComponent<TextMesh>().text = "You killed "+Score+" Devil";

	}
}
