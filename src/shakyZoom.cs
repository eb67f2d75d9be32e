using UnityEngine;
using System.Collections;

[System.Serializable]
public class shakyZoom : MonoBehaviour 
{
	
	public float ShakyAmount =1;
	
	public float speed = 0.5f;
	
	private float FirstZoom;
	
	public void OnEnable () 
	{
		// On first activation OnEnable and Start each start a Shake loop, which replaces the one
		// before it.
		StopAllCoroutines ();
		StartCoroutine (Shake());
	}

	public void Start () 
	{
		StopAllCoroutines ();
		StartCoroutine (Shake());
	}

	public IEnumerator Shake()
	{

		// The base size is read once, before the first shake.
		if (FirstZoom == 0)
		FirstZoom = (GetComponent(typeof(Camera)) as Camera).orthographicSize;

		while (true){
			
			(GetComponent(typeof(Camera)) as Camera).orthographicSize = Random.Range (FirstZoom - ShakyAmount,FirstZoom + ShakyAmount); 
			
			yield return new WaitForSeconds(Random.Range (0.001f,speed));
		} 
	}


}
