/*
 * Spawns a DropPrefab at this object's position without end, waiting a random 1 to 3 seconds
 * between spawns.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DropMaker : MonoBehaviour
{
	public Transform DropPrefab;

	public virtual IEnumerator Start()
	{
		while (true)
		{
			UnityEngine.Object.Instantiate(DropPrefab, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));
		}
	}

	public virtual void Main()
	{
	}
}
