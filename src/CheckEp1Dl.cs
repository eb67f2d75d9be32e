/*
 * Picks FadeInOut's destination in Awake: AttentionRoom when the saved string PrefName equals
 * PrefValue, otherwise, including when the key is absent, EpisodeDlRoom.
 */
using UnityEngine;

[System.Serializable]
public class CheckEp1Dl : MonoBehaviour {
	
	public string PrefName;
	public string PrefValue;
	public string EpisodeDlRoom;
	public string AttentionRoom;
	
	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.HasKey(PrefName) && PlayerPrefs.GetString(PrefName) == PrefValue )
		(GetComponent("FadeInOut") as FadeInOut).LevelToGo = AttentionRoom;
		else
		(GetComponent("FadeInOut") as FadeInOut).LevelToGo = EpisodeDlRoom;
	}
}
