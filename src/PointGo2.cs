using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class animationOptionClass
{
	public string objectNeed;	//Name of the object an animation needs
}

[System.Serializable]
public class allobjectsClass
{
	public List<animationOptionClass> animationOptions = new List<animationOptionClass>();
}

[System.Serializable]
public class PointGo2 : MonoBehaviour
{						//Call this script on the Player: a tap walks the player to the tapped object or point
	public static RaycastHit2D hit;	//The last tap taken; its collider is null when the tap hit nothing
	public static bool typekon;	//Set when the player reaches a tapped object with a description (Objects or ObjectSimple), so Type types it
	
	public bool click;		//True only in the frame of a tap taken here
	public int chek;		//1 in the frame of a tap on another collider than the last tap's
	public bool DisableWalking;	//While set, taps are not taken and the player does not walk
	public int cutanim;		//Animator "CutAnim"; while it is not 0 the player does not walk
	public bool FacingRight;	//Applied every frame as the sign of localScale.x
	public bool MidAnimation;	//Set once the player stands at the tapped object or at MidPoint
	public Vector3 MidPoint;	//A script sets this and GoMidAnimation to walk the player to MidPoint.x
	public bool GoMidAnimation;
	public List<allobjectsClass> allobjects = new List<allobjectsClass>();	//Interaction options of the scene's objects
	
	private float speed;		//Walking speed in units a second
	private float targetX;
	private bool toRight;		//The walk's direction
	private float walkedX;		//Where the last step left the player
	private bool walking;
	private bool toObject;		//The walk ends at a tapped collider
	private Collider2D lastTapped;
	
	public PointGo2() {
		this.speed = 2;
	}
	
	public void Update() {
		// Reset each frame, so click and chek hold only in the frame a tap is taken.
		click = false;
		chek = 0;
		if (!DisableWalking) {
			(GetComponent(typeof(Animator)) as Animator).SetInteger("CutAnim", cutanim);
			if (Input.GetMouseButtonDown(0) && Time.timeScale != 0 && !OnInventorySlot()) {	//Take the tap, unless paused: what is under it, and where to walk
				Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				hit = Physics2D.Raycast(point, Vector2.zero);
				click = true;
				typekon = false;
				// lastTapped starts null, so a first tap on empty ground gives chek 0.
				if (hit.collider != lastTapped) chek = 1;
				lastTapped = hit.collider;
				toObject = hit.collider != null;
				WalkTo(toObject ? hit.collider.transform.position.x : point.x);
			}
		}
		if (GoMidAnimation && (!walking || targetX != MidPoint.x)) {	//A script asks for the walk to MidPoint, whatever walk is under way
			toObject = false;
			WalkTo(MidPoint.x);
		}
		// Exact comparison: any move by another script since the last step ends the walk.
		if (walking && transform.position.x != walkedX) walking = false;	//A script put the player elsewhere
		// A cut animation only pauses the walk; it goes on once cutanim is 0, unless the player
		// was moved meanwhile.
		if (walking && cutanim == 0 && (!DisableWalking || GoMidAnimation)) {
			Vector3 position = transform.position;
			// Steps speed × deltaTime: at 2 units a second and 60 frames, about 0.033 a frame, so
			// the last step may pass the target.
			if (position.x != targetX) position.x += (toRight ? 1 : -1) * speed * Time.deltaTime;
			transform.position = position;
			walkedX = position.x;
			if (toRight ? position.x >= targetX : position.x <= targetX) {	//Arrived, at or just past the target
				walking = false;
				if (GoMidAnimation) {
					MidAnimation = true;
					GoMidAnimation = false;
				} else if (toObject) {
					MidAnimation = true;
					typekon = hit.collider.GetComponent(typeof(Objects)) || hit.collider.GetComponent(typeof(ObjectSimple));
				}
			}
		}
		if (cutanim == 0) {	//A cut animation poses the player itself
			Vector3 scale = transform.localScale;
			scale.x = Mathf.Abs(scale.x) * (FacingRight ? 1 : -1);
			transform.localScale = scale;
		}
	}
	
	private bool OnInventorySlot() {	//A tap on a slot Inventory draws is a tap on the GUI, not on the world
		Inventory inventory = Camera.main.GetComponent(typeof(Inventory)) as Inventory;
		if (!inventory || !inventory.enabled || !inventory.Showing) return false;
		// Maps the tap onto an 800 × 480 layout, x counted leftward from 786 and y from the top.
		// Example: on an 800-wide screen a tap at 700 gives x 86, and 86 % 78 = 8, inside slot 1.
		// With no items the right bound is -14, so no tap matches.
		float x = 786 - Input.mousePosition.x * 800 / Screen.width, y = (Screen.height - Input.mousePosition.y) * 480 / Screen.height;
		return y >= 410 && y <= 474 && x >= 0 && x % 78 <= 64 && x <= 78 * inventory.item.Count - 14;	//Slot i: x 722 - 78 i to 786 - 78 i
	}
	
	private void WalkTo(float x) {
		targetX = x;
		toRight = x > transform.position.x;
		walkedX = transform.position.x;
		walking = true;
		MidAnimation = false;
		// A target at the player's own x leaves the facing as it was.
		if (x != transform.position.x) FacingRight = toRight;
	}
}
