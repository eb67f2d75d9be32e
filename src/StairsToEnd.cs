using UnityEngine;
using System.Collections;

[System.Serializable]
public class StairsToEnd : MonoBehaviour
{							//Call this script from stairs if itss near exit (exit mast be hiden then)
	public GameObject Player;	//Here we set player
	public GameObject CinemaBye;	//Here we set last cinematic object (have to stay active in scene)
	
	private bool once; 			//Set once this script
	
	
	public StairsToEnd() { 		//In constructor set once to True
		this.once = true; 
	}
	
	/// <summary>
	/// Runs in two phases. Passing left of the stairs with the key activates CinemaBye. Passing 22
	/// more units to the left, still with the key, enables FadeOutGoLevel.
	/// </summary>
	public IEnumerator Start()
	{
		// Only the last item in the inventory list is compared, so the key has to be the most
		// recently added item; an empty inventory holds no key.
		while(once) { 	//Loop until once ic false
			//If player goed to exit and have axaly key 
			if(this.Player.transform.position.x < this.transform.position.x && (Camera.main.GetComponent(typeof(Inventory)) as Inventory).item.Count > 0 && (Camera.main.GetComponent(typeof(Inventory)) as Inventory).item[(Camera.main.GetComponent(typeof(Inventory)) as Inventory).item.Count-1].itemName == "FatherKeyy") {
				(Camera.main.GetComponent(typeof(Type)) as Type).ShowText = false; //dissaper legend dialog (if still arround)
				CinemaBye.SetActive(true); //Activate cinema dialog
				once = false;
			} 
			// This first phase polls every 0.1 s, the second every 0.01 s.
			yield return new WaitForSeconds(0.1f); 
		} 
		
		while(!once) { 	//Loop until once ic true
			//If player went further, and still have a key
			if(this.Player.transform.position.x < this.transform.position.x-22 && (Camera.main.GetComponent(typeof(Inventory)) as Inventory).item.Count > 0 && (Camera.main.GetComponent(typeof(Inventory)) as Inventory).item[(Camera.main.GetComponent(typeof(Inventory)) as Inventory).item.Count-1].itemName == "FatherKeyy") {
				(Camera.main.GetComponent(typeof(Type)) as Type).ShowText = false; //disable the dialog text
				(this.GetComponent(typeof(FadeOutGoLevel)) as FadeOutGoLevel).enabled = true; //Call mext leve script and start it animMode
				once = true; 
			} 
			yield return new WaitForSeconds(0.01f); 
		} 
	} 
}
