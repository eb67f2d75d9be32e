/*
 * Drives a 2D Unity game's touch front end: a main menu with a quit dialog, typed-out remarks when
 * the player taps scene objects, and small effects that flicker sprites, vibrate, overlay a
 * texture or zoom the camera. The IMGUI pieces lay out in a fixed 800 by 480 space that
 * ScaleAroundPivot stretches to the real screen. GUI.depth stacks them: remark text at -1000 is in
 * front of the overlay at -500, which is in front of the menu at -400. Button handlers run as
 * coroutines that nudge the pressed control down 3 units for a tenth of a second, wait for the
 * click sound, then act. Type reads PointGo2's static hit and typekon flag, and clears typekon
 * itself once it has started a remark.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;
using UnityEngine;

/// <summary>
/// Main menu: exitGui decides on each GUI pass whether the quit dialog or theFirstMenu is drawn,
/// and a finished menu choice leaves its result in goFade and dokme.
/// </summary>
[Serializable]
public class touchMenu : MonoBehaviour {
	public GUISkin newSkin;
	/// <summary>
	/// Set true once a choice's press animation and sound have finished; dokme then says which: 1
	/// for the resume path, 2 for the second button, 3 for the third.
	/// </summary>
	public bool goFade;
	public float dokme;
	public int FaseleLeft;
	public int FaseleUp;
	public int FaseleDokme1;
	public int FaseleDokme2;
	public int FaseleDokme3;
	public int FaseleDokme4;
	public int ErtefaDokme;
	public int TulDokme;
	public string Dokme1;
	public string Dokme2;
	public string Dokme3;
	public string Dokme4;
	public Transform EffectPrefab;
	public int FaseleLeftLogo;
	public int FaseleUpLogo;
	public int ErtefaLogo;
	public int TulLogo;
	/// <summary>
	/// Set by any menu choice or the quit button; while true, Escape no longer raises the dialog
	/// and exitGui draws only the menu.
	/// </summary>
	private bool ExitDisable;
	public AudioClip SoundClip;
	public AudioClip SoundStart;
	private AudioSource SoundSource;
	private AudioSource SoundSourceStart;
	/// <summary>
	/// Raised by Escape in Update and lowered by the dialog's no button.
	/// </summary>
	private bool showexit;
	public float yesx;
	public float nox;
	public float ratex;
	public float yesy;
	public float noy;
	public float RateHeight;
	public float SocialHeight;
	/// <summary>
	/// Sampled from LevelSerializer once in Awake; decides whether the first button is live or
	/// drawn greyed out.
	/// </summary>
	private bool CanResume;
	/// <summary>
	/// Lets only one of the first three choices start; it is cleared on the first press and nothing
	/// in this class sets it again after Awake.
	/// </summary>
	private bool once;
	public touchMenu () {
		once = true;
	}
	
	/// <summary>
	/// Two separate sources let the click clip and the start clip play independently; the click
	/// clip is only started when SoundSource is idle, so rapid taps do not restart it.
	/// </summary>
	public virtual void Awake () {
		once = true;
		SoundSource = ((AudioSource)(gameObject.AddComponent(typeof(AudioSource))));
		SoundSourceStart = ((AudioSource)(gameObject.AddComponent(typeof(AudioSource))));
		if (LevelSerializer.CanResume) {
			CanResume = true;
		}
	}
	
	/// <summary>
	/// Started from exitGui inside OnGUI, and StartCoroutine runs the body up to its first yield at
	/// once, so the GUI.Button calls happen during the GUI event; code after a yield runs later and
	/// only changes fields.
	/// </summary>
	public virtual IEnumerator theFirstMenu () {
		GUIStyle menustyle = GUI.skin.GetStyle("menustyle");
		GUIStyle disable = GUI.skin.GetStyle("disable");
		if (CanResume) {
			// GUI.Button is evaluated before once, so the button is still drawn after a choice has
			// begun; once only blocks the action.
			if (GUI.Button(new Rect(FaseleLeft, FaseleDokme1 + FaseleUp, TulDokme, ErtefaDokme), PersianFix.Persian.Fix(Dokme1, 99), menustyle) && once) {
				if (!SoundSource.isPlaying) {
					ExitDisable = true;
					SoundSource.clip = SoundClip;
					SoundSource.Play();
				}
				once = false;
				FaseleDokme1 += 3;
				yield return new WaitForSeconds(0.1f);
				FaseleDokme1 -= 3;
				yield return new WaitForSeconds(SoundSource.clip.length);
				// Re-checks the save after the wait: if resuming is still possible the result is
				// 1, otherwise it runs the second button's sequence and ends with 2.
				if (LevelSerializer.CanResume) {
					goFade = true;
					dokme = 1;
				} else {
					if (!SoundSource.isPlaying) {
						SoundSource.clip = SoundClip;
						SoundSource.Play();
					}
					once = false;
					FaseleDokme2 += 3;
					yield return new WaitForSeconds(0.1f);
					FaseleDokme2 -= 3;
					yield return new WaitForSeconds(SoundSource.clip.length);
					goFade = true;
					dokme = 2;
				}
				yield break;
			}
		} else {
			// Drawn with the disable style and its result discarded, so the slot keeps its place
			// in the layout but does nothing.
			GUI.Button(new Rect(FaseleLeft, FaseleDokme1 + FaseleUp, TulDokme, ErtefaDokme), PersianFix.Persian.Fix("ادامه بازی", 99), disable);
		}
		if (GUI.Button(new Rect(FaseleLeft, FaseleDokme2 + FaseleUp, TulDokme, ErtefaDokme), PersianFix.Persian.Fix(Dokme2, 99), menustyle) && once) {
			if (!SoundSource.isPlaying) {
				ExitDisable = true;
				// Spawns the effect at a fixed world position and plays the start clip on the
				// second source; the wait below is a fixed second, not the clip length.
				UnityEngine.Object.Instantiate(EffectPrefab, new Vector3(0, -2.58f, 0), Quaternion.identity);
				SoundSourceStart.clip = SoundStart;
				SoundSourceStart.Play();
			}
			once = false;
			FaseleDokme2 += 3;
			yield return new WaitForSeconds(0.1f);
			FaseleDokme2 -= 3;
			yield return new WaitForSeconds(1);
			goFade = true;
			dokme = 2;
			yield break;
		}
		if (GUI.Button(new Rect(FaseleLeft, FaseleDokme3 + FaseleUp, TulDokme, ErtefaDokme), PersianFix.Persian.Fix(Dokme3, 99), menustyle) && once) {
			if (!SoundSource.isPlaying) {
				ExitDisable = true;
				UnityEngine.Object.Instantiate(EffectPrefab, new Vector3(0.1f, -2.85f, 0), Quaternion.identity);
				SoundSource.clip = SoundClip;
				SoundSource.Play();
			}
			once = false;
			FaseleDokme3 += 3;
			yield return new WaitForSeconds(0.1f);
			FaseleDokme3 -= 3;
			yield return new WaitForSeconds(SoundSource.clip.length);
			goFade = true;
			dokme = 3;
			yield break;
		}
		// Not gated by once, so quitting still works after another choice has begun.
		if (GUI.Button(new Rect(FaseleLeft, FaseleDokme4 + FaseleUp, TulDokme, ErtefaDokme), Dokme4, menustyle)) {
			ExitDisable = true;
			Application.Quit();
		}
	}
	
	public virtual void Update () {
		// The phone's back key asks whether to quit, unless a menu choice is under way.
		if (Input.GetKeyDown(KeyCode.Escape) && ExitDisable == false) {
			showexit = true;
		}
	}
	
	public virtual void OnGUI () {
		GUI.depth = -400;
		GUI.skin = newSkin;
		// Maps the 800 by 480 layout to the screen: on a 1600 by 960 screen both factors are 2, so
		// a button at x 100 lands at pixel 200.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
		StartCoroutine(exitGui());
	}
	
	public virtual IEnumerator exitGui () {
		GUIStyle exitstyle = GUI.skin.GetStyle("exit");
		GUIStyle exitstylerate = GUI.skin.GetStyle("rate");
		// Dialog and menu are never drawn in the same pass: the dialog needs showexit with no
		// choice running, and every other pass draws the menu.
		if (showexit && ExitDisable == false) {
			GUI.Label(new Rect(0, 0, 800, 480), PersianFix.Persian.Fix("آیا میخواهید از بازی خارج شوید؟", 99), exitstyle);
			// Yes waits for the click clip to finish, then quits.
			if (GUI.Button(new Rect(yesx, yesy, TulDokme, ErtefaDokme), PersianFix.Persian.Fix("بله", 99), string.Empty)) {
				if (!SoundSource.isPlaying) {
					SoundSource.clip = SoundClip;
					SoundSource.Play();
				}
				yesy += 3;
				yield return new WaitForSeconds(0.1f);
				yesy -= 3;
				yield return new WaitForSeconds(SoundSource.clip.length);
				Application.Quit();
			}
			if (GUI.Button(new Rect(nox, noy, TulDokme, ErtefaDokme), PersianFix.Persian.Fix("خیر", 99), string.Empty)) {
				if (!SoundSource.isPlaying) {
					SoundSource.clip = SoundClip;
					SoundSource.Play();
				}
				noy += 3;
				yield return new WaitForSeconds(0.1f);
				noy -= 3;
				yield return new WaitForSeconds(SoundSource.clip.length);
				// Clearing showexit brings the menu back on the next GUI pass.
				showexit = false;
			}
			// The two lower buttons open external pages after their click sound and leave the
			// dialog up.
			if (GUI.Button(new Rect(ratex, RateHeight, TulDokme, ErtefaDokme), PersianFix.Persian.Fix("به بازی امتیاز دهید", 99), exitstylerate)) {
				if (!SoundSource.isPlaying) {
					SoundSource.clip = SoundClip;
					SoundSource.Play();
				}
				RateHeight += 3;
				yield return new WaitForSeconds(0.1f);
				RateHeight -= 3;
				yield return new WaitForSeconds(SoundSource.clip.length);
				Application.OpenURL("http://store.example/app/com.example.game");
			}
			if (GUI.Button(new Rect(ratex, SocialHeight, TulDokme, ErtefaDokme), PersianFix.Persian.Fix("کانال تلگرام بازی", 99), exitstylerate)) {
				if (!SoundSource.isPlaying) {
					SoundSource.clip = SoundClip;
					SoundSource.Play();
				}
				SocialHeight += 3;
				yield return new WaitForSeconds(0.1f);
				SocialHeight -= 3;
				yield return new WaitForSeconds(SoundSource.clip.length);
				Application.OpenURL("http://channel.example/game");
			}
		} else {
			StartCoroutine(theFirstMenu());
		}
	}
	
	/// <summary>
	/// Sets DeleteBul on the MusicManager of the object named MenuMusicManager, if that object
	/// exists.
	/// </summary>
	public virtual void DisableMusic () {
		if (GameObject.Find("MenuMusicManager")) {
			((MusicManager)(GameObject.Find("MenuMusicManager").GetComponent(typeof(MusicManager)))).DeleteBul = true;
		}
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// On a tap on this object's collider, resumes the save when continuee is set and LevelSerializer
/// allows it, and loads the scene named 02.MenuSound when exit is set; both can happen on one tap.
/// </summary>
[Serializable]
public class TouchToLoad : MonoBehaviour {
	public bool continuee;
	public bool exit;
	public TouchToLoad () {
	}
	
	public virtual void OnMouseDown () {
		if (continuee && LevelSerializer.CanResume) {
			LevelSerializer.Resume();
		}
		if (exit) {
			Application.LoadLevel("02.MenuSound");
		}
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// Sets one shared random alpha on every child SpriteRenderer, drawn again every 0.01 to 0.2
/// seconds while enabled; each OnEnable starts the loop again.
/// </summary>
[Serializable]
public class TvLightShake : MonoBehaviour {
	public float MaxAlpha;
	public string AudioName;
	public Transform me;
	public TvLightShake () {
		MaxAlpha = 0.6f;
	}
	
	public virtual void OnEnable () {
		StartCoroutine(Shake());
	}
	
	public virtual IEnumerator Shake () {
		SpriteRenderer[] children = GetComponentsInChildren<SpriteRenderer>();
		while (true) {
			// With the default MaxAlpha of 0.6 the range spans 0.9, so about a third of the draws
			// fall below zero and a third exceed 0.3.
			float randomi = UnityEngine.Random.Range(-0.3f, MaxAlpha);
			foreach (SpriteRenderer child in children) {
				Color r = child.color;
				r.a = randomi;
				child.color = r;
			}
			// Sound plays only on draws above 0.3 and when me is set; the value passed grows with
			// the alpha, e.g. 0.5 passes 0.9.
			if (randomi <= 0.3f == false && me) {
				AudioController.Play(AudioName, me, randomi + 0.4f, 0, 0);
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.2f));
		}
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// Shows a remark, typed out letter by letter, when the player taps a scene object: its
/// descriptions in turn, or a random refusal when a selected inventory item does not fit there.
/// Update picks the text and starts TypeText and Timer; TypeText grows currentWord, OnGUI draws it,
/// and Timer clears it after a fixed time.
/// </summary>
[Serializable]
public class Type : MonoBehaviour {
	private float letterPause;
	public bool Selected;
	public bool Clicked;
	public GameObject Player;
	private string word;
	private string currentWord;
	public GUIStyle MySkin;
	public float xx;
	public float yy;
	public float ww;
	public float hh;
	private string Select;
	private bool ItsObject;
	/// <summary>
	/// Index into the tapped object's description list; -1 makes the next tap show entry 0.
	/// </summary>
	private int i;
	private float textAlpha;
	/// <summary>
	/// True when the tapped object needs exactly Inventory.NeedName; a selected item then gives no
	/// refusal. Timer clears it.
	/// </summary>
	private bool NeedChek;
	public bool ShowText;
	public Type () {
		letterPause = 0.01f;
		currentWord = string.Empty;
		Clicked = true;
		ShowText = true;
	}
	
	public virtual void Awake () {
		i = -1;
	}
	
	public virtual void Update () {
		// A pause wipes all remark state, so nothing is left half-typed after resuming.
		if (((TouchPauseMenu)(GetComponent(typeof(TouchPauseMenu)))).isPaused) {
			currentWord = string.Empty;
			NeedChek = false;
			i = -1;
			textAlpha = 0;
		}
		if (PointGo2.hit.collider && GameObject.Find(PointGo2.hit.collider.name) && GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)) && ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).Need != string.Empty && ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).Need == ((Inventory)(GetComponent(typeof(Inventory)))).NeedName) {
			NeedChek = true;
		}
		if (((PointGo2)(Player.GetComponent(typeof(PointGo2)))).chek == 1) {
			i = -1;
		}
		if (Input.GetMouseButtonDown(0)) {
			Clicked = true;
		}
		// Fades text in over about 0.9 seconds; Timer sets alpha back to 0 for each new remark.
		if (textAlpha < 1.1f) {
			textAlpha += 1.2f * Time.deltaTime;
		}
		// A new remark needs a click since the last one, typekon raised and no text on screen, so
		// taps are ignored until Timer clears currentWord.
		if (PointGo2.typekon && Clicked && currentWord == string.Empty) {
			if (GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects))) {
				// Cycles i: with three descriptions, successive taps give 0, 1, 2, 0.
				if (i < ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).itemDescription.Count - 1) {
					i++;
				} else {
					i = 0;
				}
				// A selected item gives a refusal only when it is not the needed one and the
				// object cannot be picked up, and the selection is then cleared.
				if (((Inventory)(GetComponent(typeof(Inventory)))).selected) {
					if (NeedChek == false && ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).Pickable == false) {
						string[] remarks = new string[] {"این وسیله مناسب اینجا نیست", "استفاده از این وسیله در اینجا بی فایده ست. . .", "نمیشه اینجا استفاده اش کرد،  باید به فکر راه دیگه ای باشم. . .", "فکر خوبی به نظر نمیاد. . .", "نه!  فایده نداره!  بهتره بیشتر فکر کنم. . .", "اینجا قابل استفاده نیست. . .", "نه...  باید به فکر راه بهتری باشم. . .", "این مناسب نیست ولی شاید بهتره از وسیله دیگه ای استفاده کنم", "فایده نداره!  باید وسیله دیگه ای رو امتحان کنم. . .", "نمیشه اینجا ازش استفاده کرد", "استفاده کردنش روی اینجا احمقانه ست!"};
						word = remarks[UnityEngine.Random.Range(0, remarks.Length)];
						((Inventory)(GetComponent(typeof(Inventory)))).selected = false;
					}
					if (NeedChek) {
						word = string.Empty;
					}
				} else if (((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).itemDescription.Count > 0) {
					word = ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).itemDescription[i].itemDesc;
				} else {
					word = string.Empty;
				}
				// TypeText runs first, types one letter and waits with the old letterPause; Timer
				// then sets letterPause by word length, so the new pause applies from the second
				// letter on.
				StartCoroutine(TypeText(word));
				PointGo2.typekon = false;
				Clicked = false;
				StartCoroutine(Timer());
			}
			// Same flow for ObjectSimple with its own refusal list; word is only set when a main
			// camera exists.
			if (GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(ObjectSimple))) {
				if (i < ((ObjectSimple)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(ObjectSimple)))).objectDescription.Count - 1) {
					i++;
				} else {
					i = 0;
				}
				if (Camera.main) {
					if (((Inventory)(GetComponent(typeof(Inventory)))).selected) {
						string[] remarks = new string[] {"دچار فراموشی شدم ولی هنوز عقلم رو از دست ندادم!", "استفاده از این وسیله در اینجا بی فایده ست. . .", "حتما راه های بهتری هم برای استفاده ازش هست. . .", "نه!  فایده نداره. . .", "نه!  فایده نداره!  بهتره بیشتر فکر کنم. . .", "فکر میکردم مناسب اینجا باشه!  ولی نیست!", "ظاهرا مناسب اینجا نیست. . .", "واقعا درباره این وسیله چی فکر کردم؟!", "فکر کنم بهتره بیخیال اینجا بشم. . .", "بی فایده ست!  بعید می دونم هیچ کاری بشه اینجا کرد. . .", "واقعا چطور باید این وسیله رو اینجا استفاده کنم؟!", "استفاده کردنش روی اینجا احمقانه ست!"};
						word = remarks[UnityEngine.Random.Range(0, remarks.Length)];
						((Inventory)(GetComponent(typeof(Inventory)))).selected = false;
					} else if (((ObjectSimple)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(ObjectSimple)))).objectDescription.Count > 0) {
						word = ((ObjectSimple)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(ObjectSimple)))).objectDescription[i].itemDesc;
					} else {
						word = string.Empty;
					}
				}
				StartCoroutine(TypeText(word));
				PointGo2.typekon = false;
				Clicked = false;
				StartCoroutine(Timer());
			}
		}
	}
	
	/// <summary>
	/// compareWord holds word as it was at start; once a newer remark replaces word, this older
	/// coroutine stops instead of mixing letters into currentWord.
	/// </summary>
	private IEnumerator TypeText (string compareWord) {
		currentWord = string.Empty;
		if (!string.IsNullOrEmpty(word)) {
			foreach (char c in word) {
				if (word != compareWord) {
					break;
				}
				currentWord += c;
				yield return new WaitForSeconds(letterPause);
			}
		}
	}
	
	public virtual void OnGUI () {
		if (currentWord != string.Empty) {
			GUI.depth = -1000;
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
			Color color = GUI.color;
			color.a = textAlpha;
			GUI.color = color;
			if (!string.IsNullOrEmpty(word) && ShowText) {
				// The layout follows the full word length, not currentWord, so the box stays put
				// while typing; a 25-letter remark uses the middle layout, 12 units left and half
				// a box lower.
				if (word.Length >= 38) {
					GUI.Label(new Rect(xx, yy, ww, hh), PersianFix.Persian.Fix(currentWord, 38), MySkin);
				}
				if (word.Length < 38 && word.Length > 18) {
					GUI.Label(new Rect(xx - 12, yy + hh / 2 - 15, ww, hh / 1.5f), PersianFix.Persian.Fix(currentWord, 38), MySkin);
				}
				if (word.Length <= 18) {
					GUI.Label(new Rect(xx + ww / 2 - 25, yy + hh / 2 - 14, ww / 1.9f, hh / 1.5f), PersianFix.Persian.Fix(currentWord, 19), MySkin);
				}
			}
		}
	}
	
	/// <summary>
	/// Holds a remark 3.7 seconds when it has 38 or more letters, typed with no pause, or 2.5
	/// seconds otherwise at 0.01 seconds per letter; an empty word clears at once. Clearing
	/// currentWord lets Update accept the next tap.
	/// </summary>
	public virtual IEnumerator Timer () {
		textAlpha = 0;
		if (!string.IsNullOrEmpty(word)) {
			if (word.Length >= 38) {
				letterPause = 0;
				yield return new WaitForSeconds(3.7f);
			}
			if (word.Length < 38) {
				letterPause = 0.01f;
				yield return new WaitForSeconds(2.5f);
			}
		}
		currentWord = string.Empty;
		NeedChek = false;
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// Passes VibratMiliSec, 99999 by default, to Vibration.Vibrate on enable and calls
/// Vibration.Cancel on disable, so the effect follows the object's active state.
/// </summary>
[Serializable]
public class VibrateOnEnable : MonoBehaviour {
	public int VibratMiliSec;
	public VibrateOnEnable () {
		VibratMiliSec = 99999;
	}
	
	public virtual void OnEnable () {
		Vibration.Vibrate(VibratMiliSec);
	}
	
	public virtual void OnDisable () {
		Vibration.Cancel();
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// Stretches VintegTexture over the whole 800 by 480 layout on every GUI pass, in front of the menu
/// and behind remark text.
/// </summary>
[Serializable]
public class Vinteg : MonoBehaviour {
	public Texture2D VintegTexture;
	public Vinteg () {
	}
	
	public virtual void OnGUI () {
		GUI.depth = -500;
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
		GUI.DrawTexture(new Rect(0, 0, 800, 480), VintegTexture);
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// On a tap, hides ObjectsToDisable, zooms the orthographic camera in toward this object, holds
/// WaitTime seconds, zooms back to its starting size and position, then shows the objects again.
/// once blocks a second zoom while one runs, though each tap still hides the objects.
/// </summary>
[Serializable]
public class ZoomIfTouch : MonoBehaviour {
	public Camera Cam;
	private float FirstZoom;
	public float TargetZoom;
	public float ZoomInSpeed;
	public float ZoomOutSpeed;
	public float MoveSpeed;
	public float WaitTime;
	public bool once;
	public GameObject[] ObjectsToDisable;
	public GameObject Key;
	public ZoomIfTouch () {
		once = true;
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnMouseDown as a coroutine, so the zoom can span many frames.
	/// </summary>
	public virtual IEnumerator OnMouseDown () {
		int i = 0;
		while (i < ObjectsToDisable.Length) {
			if (ObjectsToDisable[i]) {
				ObjectsToDisable[i].SetActive(false);
			}
			++i;
		}
		if (once == true) {
			once = false;
			FirstZoom = Cam.orthographicSize;
			Vector3 CurrentCamPos = Cam.transform.position;
			// Each step takes ZoomInSpeed times the frame time off the size, e.g. 0.04 at speed 4
			// for a 0.01-second frame, and moves the camera toward this object.
			while (Cam.orthographicSize > TargetZoom) {
				Vector3 FixedCamPos = Cam.transform.position;
				Cam.orthographicSize -= ZoomInSpeed * Time.deltaTime;
				Cam.transform.position = Vector3.MoveTowards(FixedCamPos, transform.position, Time.deltaTime * MoveSpeed);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(WaitTime);
			// Zooms out to the saved FirstZoom while moving back to CurrentCamPos, taken before
			// zooming in.
			while (Cam.orthographicSize < FirstZoom) {
				Vector3 FixedCamPos2 = Cam.transform.position;
				Cam.orthographicSize += ZoomOutSpeed * Time.deltaTime;
				Cam.transform.position = Vector3.MoveTowards(FixedCamPos2, CurrentCamPos, Time.deltaTime * MoveSpeed);
				yield return new WaitForSeconds(0.01f);
			}
			int j = 0;
			while (j < ObjectsToDisable.Length) {
				if (ObjectsToDisable[j]) {
					ObjectsToDisable[j].SetActive(true);
				}
				++j;
			}
			once = true;
		}
	}
	
	/// <summary>
	/// If this object is destroyed mid-zoom, the hidden objects are shown again.
	/// </summary>
	public virtual void OnDestroy () {
		int i = 0;
		while( i < ObjectsToDisable.Length) {
			if (ObjectsToDisable[i]) {
				ObjectsToDisable[i].SetActive(true);
			}
			++i;
		}
	}
	
	public virtual void Main () {
	}
}
/// <summary>
/// Shrinks the main camera's orthographic size by ZoomSpeed per second while enabled; ZoomSpeed 0.5
/// takes a size of 5 to 4 in two seconds.
/// </summary>
[Serializable]
public class ZoomInPic : MonoBehaviour {
	public float ZoomSpeed;
	public ZoomInPic () {
	}
	
	public virtual void Update () {
		Camera.main.orthographicSize -= ZoomSpeed * Time.deltaTime;
	}
	
	public virtual void Main () {
	}
}
