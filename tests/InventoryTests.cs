/*
 * Tests the inventory kept on the main camera: picking objects up, the slot buttons, selecting an
 * item by tapping a slot, and scripts that consume the selected item or check the last one. Make
 * sets a component up on an inactive object and reactivates it. Seen gives an object a sprite and
 * a description so taps find it. Use empties the inventory, adds one item, selects it and taps
 * near a target. Inv, Names and Slots read the Inventory component, its item names and the x of
 * each drawn button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : Scene
{
	// A component set up before it wakes, as a level's inspector sets it.
	public static T Make<T>(GameObject go, System.Action<T> set) where T : Component
	{
		// Unity does not run a component's Awake or OnEnable on an inactive object, so the set
		// callback fills the fields before any start-up code reads them.
		go.SetActive(false);
		T t = Host.Add<T>(go);
		set(t);
		go.SetActive(true);
		return t;
	}

	static Inventory Inv { get { return Camera.main.GetComponent<Inventory>(); } }
	static string[] Names { get { return Inv.item.Select(i => i.itemName).ToArray(); } }
	static float[] Slots { get { return Host.Gui.Where(d => d.Kind == "Button").Select(d => d.X).ToArray(); } }
	public static GameObject Seen(string name, float x)
	{
		GameObject go = Thing(name, x);
		Host.Add<SpriteRenderer>(go);
		Host.Add<ObjectSimple>(go).objectDescription.Add(new objectDescriptClass { itemDesc = name });
		return go;
	}

	/// <summary>
	/// Taps the GUI point of the first slot, which is the rightmost one.
	/// </summary>
	static void TapSlot() { Host.Tap(754, 38); }

	// Gives the player this item alone, selects it and taps the world at x.
	static void Use(string item, float x)
	{
		Inv.item.Clear();
		Inv.item.Add(new itemClass { itemName = item, itemDesc = item });
		Host.Step();
		TapSlot();
		Host.TapWorld(new Vector3(x + 0.4f, 0, 0));
		// 2.5 s gives the player time to walk to the target and the script time to act on the
		// selected item.
		Host.StepSeconds(2.5f);
	}

	[Fact]
	public void PickingUpFadesAndAddsTheObjectAndASelectedItemOpensWhatNeedsIt()
	{
		Level(0);
		Audio("pickup");
		Objects key = LookTests.Obj("Key", 2, "a key");
		key.Pickable = true;
		key.itemIcon = Host.Texture("key");
		SpriteRenderer sprite = Host.Add<SpriteRenderer>(key.gameObject);
		Host.TapWorld(new Vector3(2, 0, 0));
		Host.StepSeconds(2);
		// At 2 s the sprite is mid-fade at about half alpha; by 4.5 s the key is in the inventory
		// with its description and the object is destroyed.
		Assert.InRange(sprite.color.a, 0.4f, 0.6f);
		Host.StepSeconds(2.5f);
		Assert.Equal("a key", Inv.item.Single().itemDesc);
		Assert.Equal("Key", Inv.item[0].itemName);
		Assert.True(key == null);
		Assert.Equal("key", Host.Gui.Single(d => d.Kind == "Button").Texture.name);

		// A selection lasts about six seconds: still set at 5.9 s with the description drawn, and
		// cleared by 6.1 s.
		TapSlot();
		Assert.True(Inv.selected);
		Host.StepSeconds(5.9f);
		Assert.True(Inv.selected);
		Assert.NotNull(Drawn("a key"));
		Host.StepSeconds(0.2f);
		Assert.False(Inv.selected);
		Assert.Null(Drawn("a key"));
		TapSlot();
		// A tap on the world at y 1.2 clears a fresh selection and its description.
		Host.TapWorld(new Vector3(1, 1.2f, 0));
		Assert.False(Inv.selected);
		Assert.Null(Drawn("a key"));

		Objects door = LookTests.Obj("Door", -2);
		door.Need = "Key";
		door.ChangeObj = new GameObject("OpenDoor");
		door.ChangeObj.SetActive(false);
		// The door's Need matches the selected Key, so the key is used up, ChangeObj is activated
		// and the door is destroyed.
		TapSlot();
		Host.TapWorld(new Vector3(-2, 0, 0));
		Host.StepSeconds(3);
		Assert.Empty(Inv.item);
		Assert.True(door.ChangeObj.active);
		Assert.True(door == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ItemScriptsAddTheirItemsSlotsRunRightToLeftAndTenIsTheMost()
	{
		GameObject player = Level(0);
		Audio("pick");
		Camera cam = Camera.main;
		// AddItemsAtStart and AddItemOnEnable add rope and map, drawn at x 722 and 644: each later
		// slot sits 78 to the left.
		Make<AddItemsAtStart>(new GameObject("A"), a => { a.cam = cam; a.ObjectName = "rope"; });
		Make<AddItemOnEnable>(new GameObject("B"), a => { a.cam = cam; a.ObjectName = "map"; });
		GameObject coin = Seen("Coin", 1);
		// WaitBeforePick 0.5 keeps the count at two at 0.4 s; by 1.2 s the coin is the third item
		// and its object is gone.
		Make<PickObjTouch>(coin, p => { p.cam = cam; p.AudioPick = "pick"; p.WaitBeforePick = 0.5f; });
		GameObject milk = Seen("Milk", -1);
		Make<ifTouchFridge>(milk, f => { f.Cam2 = cam; f.Player = player; f.AudioPick = "pick"; });
		Host.Step();
		Assert.Equal(new[] { "rope", "map" }, Names);
		Assert.Equal(new[] { 722f, 644f }, Slots);

		Host.TapWorld(new Vector3(1, 0, 0));
		Host.StepSeconds(0.4f);
		Assert.Equal(2, Inv.item.Count);
		Host.StepSeconds(0.8f);
		Assert.Equal("Coin", Inv.item[2].itemName);
		Assert.True(coin == null);
		Host.TapWorld(new Vector3(-1, 0, 0));
		// The fridge first fades with the Type text hidden, adds Milk a second later and shows the
		// text, and only then destroys the milk.
		Host.StepSeconds(1.2f);
		Assert.True(cam.GetComponent<FadeControl>().enabled);
		Assert.False(cam.GetComponent<Type>().ShowText);
		Host.StepSeconds(1);
		Assert.Equal(new[] { "rope", "map", "Coin", "Milk" }, Names);
		Assert.True(cam.GetComponent<Type>().ShowText);
		Host.StepSeconds(3.5f);
		Assert.True(milk == null);

		while (Inv.item.Count < 10) Inv.item.Add(new itemClass());
		Objects gem = LookTests.Obj("Gem", 1, "a gem");
		gem.Pickable = true;
		Host.Add<SpriteRenderer>(gem.gameObject);
		Host.TapWorld(new Vector3(1, 0, 0));
		Host.StepSeconds(5);
		Assert.Equal(10, Inv.item.Count);
		Assert.Equal(1, gem.GetComponent<SpriteRenderer>().color.a);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheRightSelectedItemActsOnceThePlayerArrives()
	{
		GameObject player = Level(0);
		Camera cam = Camera.main;
		GameObject on = new GameObject("On");
		on.SetActive(false);

		Objects chest = LookTests.Obj("Chest", 2);
		// ChangeAnother with ComponentName Animator enables the chest's Animator and sets
		// OtherObject's alpha to 0, consuming the key.
		chest.Need = "Key"; chest.ChangeAnother = true; chest.ComponentName = "Animator";
		Host.Add<Animator>(chest.gameObject).enabled = false;
		chest.OtherObject = new GameObject("Lid");
		Host.Add<SpriteRenderer>(chest.OtherObject);
		Use("Key", 2);
		Assert.Empty(Inv.item);
		Assert.True(chest.GetComponent<Animator>().enabled);
		Assert.Equal(0, chest.OtherObject.renderer.material.color.a);
		// The chest is removed so later taps near x 2 do not reach it.
		UnityEngine.Object.Destroy(chest.gameObject);

		Make<ifTouchObject>(Thing("Box", -1), t => {
			t.Player = player; t.NeedAnything = true; t.ObjNeedName = "Cup";
			t.ObjToActive = new[] { on }; t.ObjToDeactive = new GameObject[0]; t.SelfDestroy = true;
		});
		// The wrong item leaves the object inactive. Cup, the ObjNeedName, activates it, is
		// consumed, and SelfDestroy removes the box.
		Use("Key", -1);
		Assert.False(on.active);
		Use("Cup", -1);
		Assert.True(on.active);
		Assert.Empty(Inv.item);
		Assert.Null(GameObject.Find("Box"));
		Assert.False(cam.GetComponent<Type>().enabled);

		on.SetActive(false);
		Make<ifTouchLCD>(Thing("LCD", 1), t => {
			t.Player = player; t.MainCamera = cam.gameObject; t.ObjNeedName = "Disk";
			t.ObjToActive = new[] { on }; t.ObjToDeactive = new GameObject[0];
		});
		// ifTouchLCD takes the Disk, activates its object and leaves the Type text hidden.
		Use("Disk", 1);
		Assert.True(on.active);
		Assert.Empty(Inv.item);
		Assert.False(cam.GetComponent<Type>().ShowText);

		GameObject[] parts = { new GameObject("Broken"), new GameObject("Shown"), new GameObject("Useless"), new GameObject("Cam2") };
		foreach (GameObject p in parts) p.SetActive(false);
		Host.Add<Camera>(parts[3]);
		Make<TouchGorzDoor>(Thing("Gate", -1), t => {
			t.Player = player; t.DoorBroken = parts[0]; t.ObjectToActive = parts[1]; t.GorzUselless = parts[2]; t.Cam2 = parts[3].GetComponent<Camera>();
		});
		Host.TapWorld(new Vector3(0, 1.2f, 0));   // MidAnimation is left set by the last arrival
		Use("gorz", -1);
		Host.StepSeconds(1);
		// The gorz item activates all four parts including Cam2, empties the inventory, disables
		// the main camera and removes the gate.
		Assert.All(parts, p => Assert.True(p.active));
		Assert.Empty(cam.GetComponent<Inventory>().item);
		Assert.False(cam.enabled);
		Assert.Null(GameObject.Find("Gate"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HoleAndStairsCheckTheLastItem()
	{
		GameObject player = Level(0);
		PlayerFoot foot = Host.Add<PlayerFoot>(player);
		foot.Run = true;	// a run with an empty inventory
		GameObject hole = Thing("Hole", 1);
		Host.Box(hole, 0.4f, 1, true);
		Host.Add<ObjectSimple>(hole).enabled = false;
		GameObject zb = new GameObject("zb");
		zb.SetActive(false);
		HoleCheker checker = Host.Add<HoleCheker>(hole);
		checker.Player = player; checker.zb = zb;
		// On the first arrival with an empty inventory, HoleCheker enables ObjectSimple. With
		// brush as the last item, walking away and back disables it again.
		Host.TapWorld(new Vector3(1, 1.2f, 0));
		Host.StepSeconds(1.1f);
		Assert.True(hole.GetComponent<ObjectSimple>().enabled);
		Inv.item.Add(new itemClass { itemName = "brush" });
		Host.TapWorld(new Vector3(-1, 1.2f, 0));
		Host.StepSeconds(1.1f);
		Host.TapWorld(new Vector3(1, 1.2f, 0));
		Host.StepSeconds(1.1f);
		Assert.False(hole.GetComponent<ObjectSimple>().enabled);
		Assert.True(zb.active);

		GameObject bye = new GameObject("Bye");
		bye.SetActive(false);
		GameObject stairs = Thing("Stairs", 2);
		Host.Add<FadeOutGoLevel>(stairs).enabled = false;
		StairsToEnd end = Host.Add<StairsToEnd>(stairs);
		end.Player = player; end.CinemaBye = bye;
		Inv.item.Clear();
		// StairsToEnd waits for FatherKeyy as the last item. Nothing happens for 2 s without it,
		// and within 0.2 s of adding it CinemaBye is active with the text hidden.
		Host.StepSeconds(2);
		Assert.False(bye.active);
		Inv.item.Add(new itemClass { itemName = "FatherKeyy" });
		Host.StepSeconds(0.2f);
		Assert.True(bye.active);
		Assert.False(Camera.main.GetComponent<Type>().ShowText);
		// Moving the player to x -25 makes the stairs enable FadeOutGoLevel within 0.1 s.
		player.transform.position = new Vector3(-25, 0, 0);
		Host.StepSeconds(0.1f);
		Assert.True(stairs.GetComponent<FadeOutGoLevel>().enabled);
		Assert.Empty(Host.Errors);
	}
}
