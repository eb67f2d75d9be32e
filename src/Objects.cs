/*
 * Makes a scene object react when the shared tap hit from PointGo2 names it: pickable objects fade
 * out and are added to the Inventory on the main camera, others ask the inventory to remove the
 * selected item when its name matches Need, and door objects move the player to a partner door.
 * Start caches the Player and its Animator's Look value, and Update depends on both. The flags
 * yekbar, bul and once on the tapped object's component make each action fire once, and paired
 * doors pass yekbar back and forth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DescriptClass
{
	public string itemDesc;
	public DescriptClass()
	{

	}
}

[Serializable]
[RequireComponent(typeof(BoxCollider2D))]
public class Objects : MonoBehaviour
{
    public List<DescriptClass> itemDescription;
    /// <summary>
    /// Animator "Look" value read only once in Start, so later changes are not seen; every action
    /// below requires it to be 0.
    /// </summary>
    private System.Int32 Negah;
    public Boolean Pickable;
    public Boolean IsOpenDoor;
    /// <summary>
    /// X offset added to this door's position when the player arrives here through its partner.
    /// </summary>
    public float DoorPlayerPosX;
    public Boolean IsStopper;
    public Boolean ChangeAnother;
    public Pos ObjectPos;
    public Texture itemIcon;
    /// <summary>
    /// Set once a pickup or item use has fired, so the inventory add or remove request is made a
    /// single time.
    /// </summary>
    private Boolean bul;
    public System.String Need;
    public GameObject ChangeObj;
    public GameObject OtherObject;
    public System.String ComponentName;
    public System.String AudioChange;
    /// <summary>
    /// Door gate: set when the player is nearer the tapped door than its partner, cleared after the
    /// move.
    /// </summary>
    private Boolean once;
    private GameObject Player;
    /// <summary>
    /// Must be true on the tapped object for any handling; cleared after a changing use or a door
    /// pass.
    /// </summary>
    private Boolean yekbar;
    private Boolean CanGoToTheDoor;
    public Boolean MidAnim;

    public Objects()
    {
        this.itemDescription = new List<DescriptClass>();
        this.once = true;
        this.yekbar = true;
    }

    public void Start()
    {
        this.Player = GameObject.Find("Player");
        this.Negah = ((Animator)this.Player.GetComponent(typeof(Animator))).GetInteger("Look");
    }
	public void Update () {
		// Every Objects instance runs this against the same shared hit, so the object the hit
		// names is handled once per instance per frame; a pickup only by the tapped object's own.
		if (PointGo2.hit.collider) {
			GameObject tapped = GameObject.Find(PointGo2.hit.collider.name);
			Objects[] tappedObjects = null;
			if(tapped) tappedObjects = tapped.GetComponentsInChildren<Objects>();
			Objects target = null;
			// Keeps the last Objects found among the tapped object and its children; its flags
			// drive the branches below, while yekbar is read from the tapped object itself.
			if(null!=tappedObjects) foreach(Objects found in tappedObjects) target=found;
			if (tapped && (Objects)tapped.GetComponent(typeof(Objects)) && ((Objects)tapped.GetComponent(typeof(Objects))).yekbar && target) {
				if (target.Pickable && tapped == gameObject) {
					if(Camera.main) ((Inventory)Camera.main.GetComponent(typeof(Inventory))).selected = false;
					// A pickup needs an item count other than 10, Look equal to 0 and the player's
					// MidAnimation flag.
					if (Camera.main && (Inventory)Camera.main.GetComponent(typeof(Inventory)) && ((Inventory)Camera.main.GetComponent(typeof(Inventory))).item.Count != 10 && this.Negah == 0 && ((PointGo2)this.Player.GetComponent(typeof(PointGo2))).MidAnimation) {
						target.MidAnim = true;
						foreach(SpriteRenderer sprite in tapped.GetComponentsInChildren<SpriteRenderer>()) {
							Color color = sprite.color;
							// Alpha drops by 0.5 per second, so a fully opaque sprite falls below
							// 0 after about two seconds; the pickup completes only then.
							color.a -= 0.5f * Time.deltaTime;
							sprite.color = color;
						}
						// Reads the tapped object's own SpriteRenderer, so one must be present on
						// it and not only on its children.
						if (!(((SpriteRenderer)tapped.GetComponent(typeof(SpriteRenderer))).color.a >= 0)) {
							if (!target.bul) {
								((Inventory)Camera.main.GetComponent(typeof(Inventory))).adding = true;
								target.bul = true;
							}
							AudioController.Play("pickup", 1, 0, 0);
							((Type)Camera.main.GetComponent(typeof(Type))).Clicked = true;
							((PointGo2)this.Player.GetComponent(typeof(PointGo2))).MidAnimation = false;
							// Destruction waits a second, so this branch can run again before
							// then; the bul guard keeps the add request single.
							Destroy(tapped, 1);
						}
					}
				}
				else if (!target.Pickable && Camera.main && !((Type)Camera.main.GetComponent(typeof(Type))).Clicked && this.Negah == 0) {
					if (!target.bul && target.Need == ((Inventory)Camera.main.GetComponent(typeof(Inventory))).NeedName && ((Inventory)Camera.main.GetComponent(typeof(Inventory))).selected && ((PointGo2)this.Player.GetComponent(typeof(PointGo2))).MidAnimation) {
						target.MidAnim = true;
						((Inventory)Camera.main.GetComponent(typeof(Inventory))).removing = true;
						target.bul = true;
						// An empty AudioChange means no sound is played.
						if(target.AudioChange != string.Empty) AudioController.Play(target.AudioChange, 1, 0, 0);
						// Without ChangeAnother the tapped object is hidden at once and destroyed
						// after a second, and ChangeObj, if set, is shown.
						if(!target.ChangeAnother) {
							foreach(SpriteRenderer sprite in tapped.GetComponentsInChildren<SpriteRenderer>()) {
								Color color = sprite.color;
								color.a = 0;
								sprite.color = color;
							}
							if(target.ChangeObj) target.ChangeObj.SetActive(true);
							Destroy(tapped, 1);
						}
						// With ChangeAnother the tapped object stays: the Behaviour named by
						// ComponentName is enabled, OtherObject turns transparent, and OtherObject
						// is destroyed only when ChangeObj is set.
						if (target.ChangeAnother) {
							if(target.ComponentName!=string.Empty) ((Behaviour) tapped.GetComponent(target.ComponentName)).enabled = true;
							if(target.OtherObject) {
								Color color = target.OtherObject.renderer.material.color;
								color.a = 0;
								target.OtherObject.renderer.material.color = color;
							}
							if(target.ChangeObj) {
								target.ChangeObj.SetActive(true);
								Destroy(target.OtherObject, 1);
							}
							// Clearing yekbar stops any further handling of this object.
							target.yekbar = false;
						}
					}
					// Doors come in pairs whose names share a stem and end in A or B; for example,
					// tapping "HallA" looks up "HallB".
					if(target.IsOpenDoor) {
						if (tapped.name.Substring(tapped.name.Length - 1, 1) == "A") {
							GameObject partner = GameObject.Find(tapped.name.Remove(tapped.name.Length - 1)+"B");
							// The fade starts only when the player is strictly closer to the
							// tapped door than to its partner.
							if (partner && !(Vector2.Distance(this.Player.transform.position, tapped.transform.position) >= Vector2.Distance(this.Player.transform.position, partner.transform.position))) {
								((Behaviour)Camera.main.GetComponent(typeof(FadeControl))).enabled = true;
								StartCoroutine(((FadeControl)Camera.main.GetComponent(typeof(FadeControl))).fadeOut());
								PointGo2.typekon = true;
								target.once = true;
							}
							if (((PointGo2)this.Player.GetComponent(typeof(PointGo2))).MidAnimation && target.once && partner) {
								// The player lands at the partner's x plus the partner's
								// DoorPlayerPosX, 0.738905 above it, and the camera sits 0.52
								// above the player.
								this.Player.transform.position = new Vector2(partner.transform.position.x + ((Objects)partner.GetComponent(typeof(Objects))).DoorPlayerPosX, partner.transform.position.y + 0.738905f);
								Camera.main.transform.position = new Vector2(this.Player.transform.position.x, this.Player.transform.position.y + 0.52f);
								((GetColorRoom)this.Player.GetComponent(typeof(GetColorRoom))).room();
								target.once = false;
								// Swapping yekbar makes only the arrival door respond, so the
								// player can go back through it.
								target.yekbar = false;
								((Objects)partner.GetComponent(typeof(Objects))).yekbar = true;
								PointGo2.typekon = false;
							}
						}
						// Mirrors the A case with the letters swapped.
						if (tapped.name.Substring(tapped.name.Length - 1, 1) == "B") {
							GameObject partner = GameObject.Find(tapped.name.Remove(tapped.name.Length - 1)+"A");
							if (partner && !(Vector2.Distance(this.Player.transform.position, tapped.transform.position) >= Vector2.Distance(this.Player.transform.position, partner.transform.position))) {
								((Behaviour)Camera.main.GetComponent(typeof(FadeControl))).enabled = true;
								StartCoroutine(((FadeControl)Camera.main.GetComponent(typeof(FadeControl))).fadeOut());
								PointGo2.typekon = true;
								target.once = true;
							}
							if (((PointGo2)this.Player.GetComponent(typeof(PointGo2))).MidAnimation && target.once && partner) {
								this.Player.transform.position = new Vector2(partner.transform.position.x + ((Objects)partner.GetComponent(typeof(Objects))).DoorPlayerPosX, partner.transform.position.y + 0.738905f);
								Camera.main.transform.position = new Vector2(this.Player.transform.position.x, this.Player.transform.position.y + 0.52f);
								((GetColorRoom)this.Player.GetComponent(typeof(GetColorRoom))).room();
								target.once = false;
								target.yekbar = false;
								((Objects)partner.GetComponent(typeof(Objects))).yekbar = true;
								PointGo2.typekon = false;
							}
						}
					}
				}
			}
		}
	}
	public void Main () {}
}
