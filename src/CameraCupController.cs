/*
 * Moves a camera through a sequence indexed by the player's AnimPos.Positionn; each frame it eases
 * toward the matching target and fires that step's effect.
 */
using UnityEngine;

[System.Serializable]
public class CameraCupController : MonoBehaviour {
	
	public GameObject Player;
    public int WhichOne;
    public float CamSpeed = 0.3f;
    public Transform[] target;
    public float Height;	
    Vector3 point;
    Vector3 delta;
    Vector3 destination;
    float speed;
    public GameObject CupActive;
    public string AudioName;
    bool once;
  public GameObject Sar;
	
	void Update(){
		WhichOne = (Player.GetComponent("AnimPos") as AnimPos).Positionn;
			// If the entry is null, destination keeps its previous value.
			if(target[WhichOne]){
				// Offset from the viewport centre to the target; adding it to the camera's
				// position centres the target, then y becomes the target's height plus Height.
				delta = target[WhichOne].position - camera.ViewportToWorldPoint(new Vector3(0.5f,0.5f,0));
				destination = this.transform.position + delta;
				destination.y = target[WhichOne].transform.position.y + Height;
			}
      if(WhichOne == 0)
      GetComponent<Camera>().orthographicSize = GetComponent<Camera>().orthographicSize - 0.02f * Time.deltaTime;
      if(WhichOne == 1){
        (Sar.GetComponent("opacity") as opacity).increase = false;
        (Sar.GetComponent("opacity") as opacity).speed = 5;
      }
      if(WhichOne == 2 && !once){
        AudioController.Play(AudioName, 1.0f, 0.0f, 0.0f);
        once = true;
      (GetComponent("ShakyMove") as ShakyMove).enabled = true;
    }
      if(WhichOne == 3)
      CupActive.SetActive(true);
		// Moves a Time.deltaTime * CamSpeed fraction of the remaining gap each frame, e.g. 0.3 ×
		// 0.02 = 0.006, so the camera eases in.
		this.transform.position = Vector3.Lerp(this.transform.position,destination,Time.deltaTime * CamSpeed);
  }
}
