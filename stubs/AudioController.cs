// Replaces the audio toolkit's AudioController (outside code, not in this repo): a controller in the
// scene holds named audio items; Play starts an item's clip on a new AudioSource on a child object,
// and Stop stops (or fades out) every playing instance of an item. Finished instances are destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AudioItem
{
	public string name;
	public AudioClip clip;
	public float volume = 1;
}

public class AudioController : MonoBehaviour
{
	public List<AudioItem> items = new List<AudioItem>();

	class Instance
	{
		public string id;
		public AudioSource source;
		public float startAt, startTime, fadeFrom, fadeStart, fadeLength;
		public bool started, stopping;
	}

	static AudioController current;
	readonly List<Instance> playing = new List<Instance>();

	public void Awake() { current = this; }

	public static void Play(string id) { Play(id, 1, 0, 0); }

	public static void Play(string id, float volume, float delay, float startTime)
	{
		if (current) Play(id, current.transform, volume, delay, startTime);
	}

	public static void Play(string id, Transform parent, float volume, float delay, float startTime)
	{
		AudioItem item = current ? current.items.Find(i => i.name == id) : null;
		if (item == null) {
			Debug.LogWarning("AudioController: no audio item named \"" + id + "\"");
			return;
		}
		GameObject go = new GameObject("AudioObject " + id);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = item.clip;
		source.volume = item.volume * volume;
		Instance instance = new Instance { id = id, source = source, startAt = Time.realtimeSinceStartup + delay, startTime = startTime };
		current.playing.Add(instance);
		if (delay <= 0) Begin(instance);
	}

	public static void Stop(string id) { Stop(id, 0); }

	public static void Stop(string id, float fadeOut)
	{
		if (!current) return;
		foreach (Instance i in current.playing.ToArray()) {
			if (i.id != id || i.stopping) continue;
			i.stopping = true;
			i.fadeFrom = i.source ? i.source.volume : 0;
			i.fadeStart = Time.realtimeSinceStartup;
			i.fadeLength = fadeOut;
			if (fadeOut <= 0) current.Finish(i);
		}
	}

	static void Begin(Instance i)
	{
		i.started = true;
		i.source.Play();
		i.source.time = i.startTime;
	}

	void Finish(Instance i)
	{
		playing.Remove(i);
		if (i.source) {
			i.source.Stop();
			Destroy(i.source.gameObject);
		}
	}

	public void Update()
	{
		foreach (Instance i in playing.ToArray()) {
			if (!i.source) {
				playing.Remove(i);
			} else if (i.stopping) {
				float t = (Time.realtimeSinceStartup - i.fadeStart) / i.fadeLength;
				i.source.volume = i.fadeFrom * (1 - Mathf.Clamp01(t));
				if (t >= 1) Finish(i);
			} else if (!i.started) {
				if (Time.realtimeSinceStartup >= i.startAt) Begin(i);
			} else if (!i.source.isPlaying) {
				Finish(i);
			}
		}
	}
}
