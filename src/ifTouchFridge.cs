/*
 * Handles picking up an item: after a click it polls every 0.1 s until the player is within 0.5
 * units, then starts the main camera's fade out, plays AudioPick and, a second later, adds an
 * inventory entry named after this GameObject. It then fades the sprite out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchFridge : MonoBehaviour {

	public	string ItemDescription;
	public	Texture icon;

	public	string AudioPick;

	public	Camera Cam2;

	public	GameObject Player;

	public  bool once;

	private int sec;

		 public float fadeSpeed = 1;
		
		 public Texture2D fadeOutTexture;
		 private int drawDepth = -1000;
		 public float alpha = 1.0f;
		 private int fadeDir;

	 IEnumerator OnMouseDown () {

		// once is public, so if it starts true the pickup is skipped and the sprite fades straight
		// away.
		while (once == false)
		{
			
			if(Mathf.Abs(Player.transform.position.x-transform.position.x) >= 0.5f)
			{
				
			}
			else
			{
				Camera.main.GetComponent<FadeControl>().enabled = true;
				StartCoroutine(Camera.main.GetComponent<FadeControl>().fadeOut());
				Cam2.GetComponent<Type>().ShowText = false;

				AudioController.Play(AudioPick);
				
				once = true;
				yield return new WaitForSeconds(1);

				itemClass itemToAdd = new itemClass();

				Cam2.GetComponent<Inventory>().item.Add(itemToAdd);
				itemToAdd.itemName = gameObject.name;
				itemToAdd.itemDesc = ItemDescription;
				itemToAdd.itemIcon = icon;
				Cam2.GetComponent<Inventory>().adding = false;
			}
			yield return new WaitForSeconds(0.1f);
		}

		while (true)
		{
			
		Cam2.GetComponent<Type>().ShowText = true;

	// Subtracting 3 per second takes a fully opaque sprite to zero in about a third of a second.
	float newAlpha = GetComponent<SpriteRenderer>().color.a -3*Time.deltaTime;
	Color spriteColor = GetComponent<SpriteRenderer>().color;
	spriteColor.a = newAlpha;
	GetComponent<SpriteRenderer>().color = spriteColor;
								
							if(GetComponent<SpriteRenderer>().color.a <0)
											Destroy (gameObject, 3);

							yield return new WaitForSeconds(0.01f);
		}
	}
}
