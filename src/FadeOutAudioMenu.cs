/*
 * When the sibling touchMenu's dokme becomes 2, starts one fade of the global listener volume to
 * zero, lasting fadeTime seconds. The once flag stops later frames from launching overlapping
 * coroutines.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOutAudioMenu : MonoBehaviour {

	public float fadeTime;
	
	private bool once;

	public FadeOutAudioMenu()
	{
		fadeTime = 4.0f;
	}

	public virtual IEnumerator FadeAudio (float timer, Fade fadeType) {
		float start = fadeType == Fade.In ? 0 : 1;
		float end = fadeType == Fade.In ? 1 : 0;
		float i = 0;
		float step = 1.0f / timer;
		// With timer 4, i gains 0.25 per second, so the volume reaches its end value after about
		// four seconds.
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			AudioListener.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}

	public virtual void Update () {
		
		if (((touchMenu)(GetComponent(typeof(touchMenu)))).dokme == 2 && !once)
		{
			once = true;
			StartCoroutine(FadeAudio(fadeTime, Fade.Out));
		}
	}
	
}
