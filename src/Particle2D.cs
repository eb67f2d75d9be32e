/*
 * Spawns copies of ParticlePrefab around this object, one at a time, with a random pause between
 * spawns.
 */
using UnityEngine;
using System.Collections;

public class Particle2D : MonoBehaviour {
	public Transform ParticlePrefab;
	public float AmountOfFire;
	public float Randomness;
	
	IEnumerator Start () {
		var i = 0;
		// The float bound counts up from zero: AmountOfFire 2.5 spawns at i = 0, 1 and 2.
		while (i < AmountOfFire)
		{
			// The same offset is added to both x and y, so spawns lie on a diagonal through this
			// object, at z = 0.
			var RandomPosition = Random.Range(-Randomness,Randomness);
			if(ParticlePrefab)
			{
			Instantiate (ParticlePrefab, new Vector3 
			(transform.position.x+RandomPosition, transform.position.y+RandomPosition,0), Quaternion.identity);	
				// There is only a pause after a spawn. With no prefab, the loop runs through at
				// once.
				yield return new WaitForSeconds(Random.Range(0.01f,1.0f));
			}
			i++;
			
		}
	}}
