/*
 * Flickers all child sprites to one shared random alpha at random intervals of 0.01 to 0.2
 * seconds, and plays a spark sound on bright flickers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LightShake : MonoBehaviour {
	public float MaxAlpha;
	public Transform me;
	
	public LightShake() {
		this.MaxAlpha = 0.6f;
	}
	
	public void OnEnable() {
		StartCoroutine(Shake());
	}
	
	
	public IEnumerator Shake()
	{
		// Children are gathered once, so sprites added later never flicker.
		SpriteRenderer[] children = this.GetComponentsInChildren<SpriteRenderer>();
		while(true) {
			float randomi = Random.Range(-0.3f,this.MaxAlpha);
			for(int i = 0; i < children.Length; i++) {
				Color color = children[i].color;
				color.a = randomi;
				children[i].color = color;
			}		
			// With MaxAlpha 0.6, alpha falls between -0.3 and 0.6; only values above 0.3 play the
			// sound, passing 0.7 to 1.0.
			if (randomi > 0.3f) {	//if there is a glow, then start spark sound
				if(this.me) {AudioController.Play("spark", this.me, randomi + 0.4f, 0f, 0f);}
			}
			yield return new WaitForSeconds(Random.Range(0.01f,0.2f));
		}
	} 
}
