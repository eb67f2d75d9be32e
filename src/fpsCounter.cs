/*
 * Shows a draggable window with the frame rate averaged over each sampling period, tinted by its
 * value. Update sums per-frame rates and counts frames. The Start coroutine turns the totals into
 * text and a color every frequency seconds, then resets them. OnGUI draws the result.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fpsCounter : MonoBehaviour
{
	public Rect startRect = new Rect(10, 10, 75, 50);
	public bool updateColor = true;
	public bool allowDrag = true;
	public float frequency = 0.5f;
	public int nbDecimal = 1;

	private float accum = 0;
	private int frames = 0;
	private Color color = Color.white;
	private string sFPS = "";
	private GUIStyle style;

	public virtual IEnumerator Start()
	{
		accum = 0;
		frames = 1;

		while (Application.isPlaying)
		{
			float fps = accum / (frames <= 0 ? 1 : frames);
			sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));

			// Under 30 shows red, except 10 or less, which shows yellow; 30 and up shows green.
			color = (fps < 30 ? (fps <= 10 ? Color.yellow : Color.red) : Color.green);

			accum = 0;
			frames = 0;

			yield return new WaitForSeconds(frequency);
		}
	}

	public virtual void Update()
	{
		// Each frame adds timeScale divided by deltaTime, so at scale 1 a 0.02 s frame adds 50.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
	}

	public virtual void OnGUI()
	{
		if (style == null)
		{
			style = new GUIStyle(GUI.skin.label);
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
		}

		GUI.color = (updateColor ? color : Color.white);

		startRect = GUI.Window(0, startRect, DoMyWindow, "");
	}

	public virtual void DoMyWindow(int windowID)
	{
		GUI.Label(new Rect(0, 0, startRect.width, startRect.height), sFPS + " FPS", style);

		if (allowDrag) GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
	}
}
