/*
 * After waiting wait seconds, changes the SpriteRenderer's alpha every 0.01 seconds. It raises
 * alpha up to OpacityLimit when increase is set, and lowers it otherwise.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class opacity : MonoBehaviour {

	public float wait;
	public bool increase;
	public float speed;
	public float OpacityLimit = 1;
	private bool once = true;

	public IEnumerator Start () 
	{
		yield return new WaitForSeconds(wait);
		while(once == true)
		{
			if(((GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a < OpacityLimit) && increase == true)
			{
				Color color = (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				// The step is speed times deltaTime, so at speed 1 and 60 fps alpha rises about
				// 0.017 per step.
				color.a = color.a + speed * Time.deltaTime;
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
			}
			if(increase == false)
			{
				Color color = (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				color.a = color.a - speed * Time.deltaTime;
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
			}
			yield return new WaitForSeconds(0.01f);
		}

	}
}
