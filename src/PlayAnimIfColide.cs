/*
 * Holds inspector fields for a tag, animation, audio name and hit limits, and defines no
 * behaviour.
 */
using UnityEngine;

public class PlayAnimIfColide : MonoBehaviour {
	
	public string ObjectTag;
	public string AnimName;
	public string AudioName;
	public bool MoreThanOneCollision;
	public int MaxHits;
	private int HitTimes;
	
	public virtual void Main(){}
}
