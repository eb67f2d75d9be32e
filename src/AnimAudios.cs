/*
 * On each enable, plays up to two named sounds through AudioController at this transform, each
 * gated by its own flag.
 */
using UnityEngine;
[System.Serializable]
public class AnimAudios : MonoBehaviour {
	public bool PlayAudio1;
	public string AudioName1;
	public bool PlayAudio2;
	public string AudioName2;
	public void OnEnable()
	{
		if (PlayAudio1)
		{
		AudioController.Play(AudioName1, this.transform, 1, 0, 0);
		}
		
		if (PlayAudio2)
		{
		AudioController.Play(AudioName2, this.transform, 1, 0, 0);
		}
	}
}
