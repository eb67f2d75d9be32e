// Stand-in for the renderer's motion blur image effect (not rebuilt): it keeps the blur amount the
// scripts set; nothing is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
