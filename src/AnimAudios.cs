using UnityEngine;
/// <summary>
/// Plays up to two named Audio Toolkit sounds at this transform on every enable.
/// </summary>
[System.Serializable]
public class AnimAudios : MonoBehaviour {
	public bool PlayAudio1;
	public string AudioName1;
	public bool PlayAudio2;
	public string AudioName2;
	public void OnEnable()
	{
		bool a = true;
		if (PlayAudio1 == a)
		{
		AudioController.Play(AudioName1, this.transform, 1, 0, 0);
		}
		
		if (PlayAudio2 == a)
		{
		AudioController.Play(AudioName2, this.transform, 1, 0, 0);
		}
	}
}
