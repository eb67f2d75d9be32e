/*
 * Tests the sound scripts. Some room objects route named sounds through a shared AudioController,
 * and other sources start on enable at a random pitch or fade. The tests also cover listener
 * volume fades, time and pitch scaling, and music that survives level loads. Most objects are
 * built inactive with Asleep and switched on with Wake, so each script's fields are set before its
 * Awake and OnEnable. Time is advanced with the host's Step calls before the playing sources are
 * counted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
	// How many instances of the named sound play under the object.
	static int Playing(Object under, string name) { return ((under as Component)?.gameObject ?? (GameObject)under).GetComponentsInChildren<AudioSource>().Count(s => s.isPlaying && s.clip.name == name); }

	// New objects, inactive so that their scripts get their fields before Awake and OnEnable, as in a loaded level.
	internal static GameObject[] Asleep(params string[] names) { return names.Select(n => { GameObject go = new GameObject(n); go.SetActive(false); return go; }).ToArray(); }
	internal static void Wake(params GameObject[] all) { foreach (GameObject go in all) go.SetActive(true); }

	/// <summary>
	/// The clip carries the object's name, which Playing matches on. The seconds value sets the
	/// clip length and defaults to one second.
	/// </summary>
	static AudioSource Source(GameObject go, float seconds = 1)
	{
		AudioSource s = Host.Add<AudioSource>(go);
		s.clip = Sound(go.name, seconds);
		return s;
	}

	[Fact]
	public void ARoomsSoundsPlayThroughTheAudioController()
	{
		// Audio makes each of these clips half a second long.
		AudioController audio = Audio("creak", "slam", "tick", "buzz", "wind", "music", "crow", "scream");
		GameObject[] all = Asleep("Door", "Clock", "Tv", "Sky");
		GameObject door = all[0], clock = all[1], tv = all[2], sky = all[3];
		AnimAudios doorSounds = Host.Add<AnimAudios>(door);
		doorSounds.PlayAudio1 = true; doorSounds.AudioName1 = "creak"; doorSounds.AudioName2 = "slam";
		Host.Add<PlayAudioAnim>(clock).AudioName = "tick";
		Host.Add<PlayAudioOnEnable>(tv).AudioName = "buzz";
		Host.Add<AudioOnEnable>(sky).AudioName = "wind";
		Host.Add<playAudio>(sky).AudioName = "music";
		MusicRandom crows = Host.Add<MusicRandom>(sky);
		crows.AudioName = "crow"; crows.MinSec = 3; crows.MaxSec = 4;
		Host.Add<AudioAnimationEvent>(tv);
		Wake(all);
		Host.Step();
		// With PlayAudio1 set, the door plays only AudioName1. The door, clock and tv sounds are
		// counted under their own objects.
		Assert.Equal((1, 0, 1, 1), (Playing(door, "creak"), Playing(door, "slam"), Playing(clock, "tick"), Playing(tv, "buzz")));
		// The sky's three sounds are counted under the controller, not under the sky.
		Assert.Equal((1, 1, 1), (Playing(audio, "wind"), Playing(audio, "music"), Playing(audio, "crow")));
		tv.SendMessage("PlayAudio", "scream");
		Assert.Equal(1, Playing(tv, "scream"));

		Host.StepSeconds(1);
		// One second later the half-second clips have ended, and the controller holds no sources
		// at all.
		Assert.Empty(audio.GetComponentsInChildren<AudioSource>());
		// Re-enabling door, clock and tv plays their sounds again. The sky is left alone, so wind
		// and music stay silent.
		foreach (GameObject go in new[] { door, clock, tv }) { go.SetActive(false); go.SetActive(true); }
		Host.Step();
		Assert.Equal((1, 1, 1, 0, 0), (Playing(door, "creak"), Playing(clock, "tick"), Playing(tv, "buzz"), Playing(audio, "wind"), Playing(audio, "music")));
		Assert.True(sky.GetComponent<AudioOnEnable>().enabled);
		Host.StepSeconds(1);
		// AudioOnEnable is still enabled one frame after the re-enable, and off after a further
		// second.
		Assert.False(sky.GetComponent<AudioOnEnable>().enabled);
		Assert.Equal(0, Playing(audio, "crow"));
		Assert.True(Host.StepUntil(() => Playing(audio, "crow") == 1, 70));
		// With precision 1, Time.time must round to 3.0. So the next crow comes MinSec 3 after the
		// first one at the start.
		Assert.Equal(3f, Time.time, 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SourcesPlayAtARandomPitchOnEnableOnceWhenCheckedAndFade()
	{
		GameObject[] all = Asleep("Step", "Bell", "Hum", "Rain", "Wind");
		GameObject step = all[0], bell = all[1], hum = all[2], rain = all[3], wind = all[4];
		// Rain and wind get 60 s clips, so they are still playing while their volumes fade.
		AudioSource stepSource = Source(step), bellSource = Source(bell), humSource = Source(hum), rainSource = Source(rain, 60), windSource = Source(wind, 60);
		Host.Add<AudioAnim>(step);
		AudioClip[] clips = { Sound("a", 1), Sound("b", 1) };
		PlayRandomAudio random = Host.Add<PlayRandomAudio>(bell);
		random.Audio = clips;
		Host.Add<PlayAudioSourceOnEnable>(hum);
		Wake(step, bell, hum);
		Assert.True(stepSource.isPlaying && bellSource.isPlaying && humSource.isPlaying);
		// AudioAnim's pitch must fall in 0.8..0.9, and PlayRandomAudio's in 0.7..1.3 with one of
		// its two clips.
		Assert.InRange(stepSource.pitch, 0.8f, 0.9f);
		Assert.Contains(bellSource.clip, clips);
		Assert.InRange(bellSource.pitch, 0.7f, 1.3f);

		playSound play = Host.Add<playSound>(new GameObject("Shot"));
		// The AudioSource is read straight after Add, so playSound is expected to bring its own.
		AudioSource shot = play.GetComponent<AudioSource>();
		shot.clip = Sound("shot", 0.05f);
		// Setting chek plays the sound on the next frame and clears the flag again.
		play.chek = true;
		Host.Step();
		Assert.True(shot.isPlaying);
		Assert.False(play.chek);
		shot.Stop();
		play.chek = true;
		// This second time one Step is not enough, and the sound starts only on the following
		// frame.
		Host.Step();
		Assert.False(shot.isPlaying);
		Host.Step();
		Assert.True(shot.isPlaying);

		FadeInAudioSource fadeIn = Host.Add<FadeInAudioSource>(rain), fadeOut = Host.Add<FadeInAudioSource>(wind);
		// FadeInn set fades rain up from 0. Wind, left unset, fades down from 1. Both wait
		// WaitSecBefore 1 s first.
		fadeIn.FadeInn = true; fadeIn.WaitSecBefore = 1; fadeIn.FadeSpeed = 10;
		fadeOut.WaitSecBefore = 1; fadeOut.FadeSpeed = 10;
		Wake(rain, wind);
		Host.Step();
		Assert.Equal((0f, 1f), (rainSource.volume, windSource.volume));
		Host.StepSeconds(1.05f);
		// Just past the one-second wait, both are mid-fade. At FadeSpeed 10 both have finished 0.2
		// s later.
		Assert.InRange(rainSource.volume, 0.1f, 0.5f);
		Assert.InRange(windSource.volume, 0.5f, 0.9f);
		Host.StepSeconds(0.2f);
		Assert.Equal((1f, 0f), (rainSource.volume, windSource.volume));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheListenerFadesAndTimeAndPitchFollowTheirSettings()
	{
		// AudioVolume sets the listener to its Volume on its first frame.
		Host.Add<AudioVolume>(new GameObject("Volume")).Volume = 0.4f;
		Host.Step();
		Assert.Equal(0.4f, AudioListener.volume);
		FadeInAudio fadeIn = Host.Add<FadeInAudio>(new GameObject("FadeIn"));
		fadeIn.delay = 0.5f; fadeIn.FadeSpeed = 600;
		// FadeInAudio drops the listener to 0 as soon as it is added, before any Step.
		Assert.Equal(0, AudioListener.volume);
		Host.StepSeconds(0.5f);
		Assert.Equal(0, AudioListener.volume);
		Host.StepSeconds(0.6f);
		// With the 0.5 s delay spent, the next 0.6 s at FadeSpeed 600 brings the volume to about
		// half.
		Assert.InRange(AudioListener.volume, 0.3f, 0.7f);
		Assert.True(Host.StepUntil(() => AudioListener.volume >= 1, 60));
		Object.Destroy(fadeIn.gameObject);
		FadeOutAudio fadeOut = Host.Add<FadeOutAudio>(new GameObject("FadeOut"));
		fadeOut.delay = 0.5f; fadeOut.FadeSpeed = 100;
		Host.StepSeconds(0.5f);
		Assert.Equal(1, AudioListener.volume);
		Host.StepSeconds(0.5f);
		// FadeOutAudio at FadeSpeed 100 brings the volume to about 0.5 within 0.5 s of its delay
		// ending.
		Assert.InRange(AudioListener.volume, 0.45f, 0.55f);
		Assert.True(Host.StepUntil(() => AudioListener.volume <= 0, 40));
		Host.Step(5);
		// Once it reaches 0 the volume may sit slightly below it, but no lower than -0.02 over
		// five more frames.
		Assert.InRange(AudioListener.volume, -0.02f, 0);

		GameObject slow = new GameObject("Slow"), dancer = new GameObject("Dancer");
		AudioSource slowSource = Source(slow), dancerSource = Source(dancer);
		// AudioTime sets both Time.timeScale and the pitch of the source on its object to
		// PitchValue.
		Host.Add<AudioTime>(slow).PitchValue = 0.5f;
		Host.Step();
		Assert.Equal((0.5f, 0.5f), (Time.timeScale, slowSource.pitch));
		GameObject stop = Asleep("Stop")[0];
		Host.Add<TimeScale>(stop).ScaleTime = 0;
		// TimeScale applies ScaleTime as soon as its object is woken, with no Step in between.
		Wake(stop);
		Assert.Equal(0, Time.timeScale);

		Animator animator = Host.Add<Animator>(dancer);
		changeAnimatorSpeed speed = Host.Add<changeAnimatorSpeed>(dancer);
		speed.MinSpeed = 2; speed.MaxSpeed = 3;
		// AnimationSpeed sets the animator speed and the source pitch to the same value.
		dancer.SendMessage("AnimationSpeed", 1.5f);
		Assert.Equal((1.5f, 1.5f), (animator.speed, dancerSource.pitch));
		// RandomSpeed, sent with 0, still lands in MinSpeed..MaxSpeed and gives the pitch that
		// same value.
		dancer.SendMessage("RandomSpeed", 0f);
		Assert.InRange(animator.speed, 2, 3);
		Assert.Equal(animator.speed, dancerSource.pitch);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MusicOutlivesLevelLoadsUntilALevelThatRemovesIt()
	{
		Host.Levels.AddRange(new[] { "Menu", "Room", "Hall", "End" });
		// Menu, Room and Hall each build a fresh Music object. After each load the test expects
		// only the first one to remain.
		System.Action music = () => { GameObject m = new GameObject("Music") { tag = "music" }; Source(m, 60).loop = true; Host.Add<MusicSingleton>(m); };
		GameObject first = null, radio = null, candle = null;
		Host.Scenes["Menu"] = () => {
			music();
			first = GameObject.FindGameObjectWithTag("music");
			radio = Asleep("Radio")[0];
			MusicManager manager = Host.Add<MusicManager>(radio);
			// MizaneSeda 0.8 becomes the volume of both child sources.
			manager.SoundClip = Sound("rain", 5); manager.SoundClip2 = Sound("thunder", 2); manager.MizaneSeda = 0.8f;
			manager.DestroyLevel = "End"; manager.objectt = radio.transform;
			GameObject old = Asleep("Old")[0];
			MusicManager gone = Host.Add<MusicManager>(old);
			// With DeleteBul set, this manager removes both its own object and the one in objectt.
			gone.DeleteBul = true; gone.objectt = new GameObject("Tune").transform;
			candle = new GameObject("Candle");
			// The candle survives only loads of the levels listed here.
			Host.Add<DontDestroy>(candle).DontDestroyOn = new[] { "Room", "Hall" };
			Wake(radio, old);
		};
		Host.Scenes["Room"] = music;
		Host.Scenes["Hall"] = music;
		Application.LoadLevel("Menu");
		Host.Step(2);
		AudioSource[] r = radio.GetComponentsInChildren<AudioSource>();
		// The rain source plays looped at pitch 0.92. The thunder source plays at a pitch in
		// 0.4..0.9.
		Assert.Equal(("rain", 0.92f, true, true, 0.8f), (r[0].clip.name, r[0].pitch, r[0].isPlaying, r[0].loop, r[0].volume));
		Assert.Equal(("thunder", true, 0.8f), (r[1].clip.name, r[1].isPlaying, r[1].volume));
		Assert.InRange(r[1].pitch, 0.4f, 0.9f);
		Assert.False(GameObject.Find("Old") || GameObject.Find("Tune"));
		foreach (string level in new[] { "Room", "Hall" }) {
			Application.LoadLevel(level);
			Host.Step(2);
			Assert.Equal(first, GameObject.FindGameObjectsWithTag("music").Single());
			Assert.True(radio && candle);
		}
		Host.StepSeconds(1);	// at this game time a float clock would keep them one frame more
		Application.LoadLevel("End");
		Host.Step(2);
		// Loading DestroyLevel "End" removes the radio, and the candle goes because End is not in
		// its list. The first music object persists.
		Assert.False(radio || candle);
		Assert.True(first);
		Assert.Empty(Host.Errors);
	}
}
