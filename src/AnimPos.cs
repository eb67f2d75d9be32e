/*
 * Holds an integer that myyy overwrites with its argument.
 */
using UnityEngine;
[System.Serializable]
public class AnimPos : MonoBehaviour {
	public int Positionn;
	public void myyy(int Pos)
	{
		Positionn = Pos;
	}
}
