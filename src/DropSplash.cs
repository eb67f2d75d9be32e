/*
 * When a collider tagged "drop" enters this trigger, it spawns SplashPrefab where the drop was and
 * destroys the drop.
 */
using System;
using UnityEngine;

[Serializable]
public class DropSplash : MonoBehaviour
{
	public Transform SplashPrefab;

	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "drop")
		{
			UnityEngine.Object.Instantiate(SplashPrefab, coll.gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(coll.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
