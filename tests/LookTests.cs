/*
 * Checks that tapping an object with descriptions walks the player to it and types those
 * descriptions into a label. Obj builds such objects. Shown reads the label back from the recorded
 * GUI draws. Look taps, then samples the text one second after it appears, and stores that frame
 * in at so later assertions can time how long the text stays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LookTests : Scene
{
	// An object with Objects as the inspector leaves it: empty strings, these descriptions.
	public static Objects Obj(string name, float x, params string[] descriptions)
	{
		Objects o = Host.Add<Objects>(Thing(name, x));
		o.Need = o.AudioChange = o.ComponentName = "";
		foreach (string d in descriptions) o.itemDescription.Add(new DescriptClass { itemDesc = d });
		return o;
	}

	/// <summary>
	/// Returns the latest label drawn at depth -1000, or null when none was drawn, so null means no
	/// text is showing.
	/// </summary>
	static string Shown() { return Host.Gui.LastOrDefault(d => d.Kind == "Label" && d.Depth == -1000)?.Text; }

	static int at;

	// Taps at x once no text shows, and returns the text typed on arrival.
	static string Look(float x)
	{
		Host.StepUntil(() => Shown() == null);
		Host.TapWorld(new Vector3(x + 0.4f, 0, 0));   // beside the player standing there
		Host.StepUntil(() => Shown() != null);
		at = Host.Frame;
		Host.StepSeconds(1);
		return Shown();
	}

	[Fact]
	public void ReachingATappedObjectTypesItsDescriptionsInTurn()
	{
		Level(0);
		Obj("Lamp", 2, "a lamp", "still a lamp");
		Obj("Box", -2, "a box");
		Host.TapWorld(new Vector3(2, 0, 0));
		Host.StepUntil(() => Shown() != null);
		Host.Step(2);
		// Two frames after the text appears only three characters, 'a l', are typed; the full 'a
		// lamp' is still up 2.4 s later and gone 0.2 s after that.
		Assert.Equal("a l", Shown());
		Host.StepSeconds(2.4f);
		Assert.Equal("a lamp", Shown());
		Host.StepSeconds(0.2f);
		Assert.Null(Shown());
		// A second tap on the lamp gives its second description and a third wraps back to the
		// first; after the box has been looked at, the lamp starts again from its first.
		Assert.Equal("still a lamp", Look(2));
		Assert.Equal("a lamp", Look(2));
		Assert.Equal("a box", Look(-2));
		Assert.Equal("a lamp", Look(2));
		Host.Add<ObjectSimple>(Thing("Post", 4));	// with no description: nothing to type
		Host.TapWorld(new Vector3(4, 0, 0));
		Host.StepSeconds(2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AWrongItemGetsARemarkAndPauseLengthAndTypeDisableRuleTheText()
	{
		Level(0);
		Obj("Lamp", 2, "a lamp");
		string lng = new string('x', 40);
		Host.Add<ObjectSimple>(Thing("Wall", -2)).objectDescription.Add(new objectDescriptClass { itemDesc = lng });
		Inventory inventory = Camera.main.GetComponent<Inventory>();
		inventory.item.Add(new itemClass { itemName = "Key", itemDesc = "a key" });
		Host.Step();
		Host.Tap(754, 38);
		Assert.True(inventory.selected);
		// With the key selected, the lamp answers with some remark instead of its description, and
		// the selection is dropped.
		string remark = Look(2);
		Assert.NotNull(remark);
		Assert.NotEqual("a lamp", remark);
		Assert.False(inventory.selected);

		// The long text comes back with line breaks inserted; once they are removed it must equal
		// the 40 characters.
		Assert.Equal(lng, Look(-2).Replace("\n", ""));
		Host.StepUntil(() => Shown() == null);
		// The 40-character text must stay up 222 to 228 frames after it first showed, against 150
		// to 156 frames for 'a lamp' below.
		Assert.InRange(Host.Frame - at, 3.7 * 60, 3.8 * 60);
		Assert.Equal("a lamp", Look(2));
		Host.StepUntil(() => Shown() == null);
		Assert.InRange(Host.Frame - at, 2.5 * 60, 2.6 * 60);
		Look(2);
		Camera.main.GetComponent<TouchPauseMenu>().isPaused = true;
		Host.Step();
		Assert.Null(Shown());
		Camera.main.GetComponent<TouchPauseMenu>().isPaused = false;

		Host.Add<TypeDisable>(new GameObject("Cut"));
		Host.TapWorld(new Vector3(2.4f, 0, 0));
		Host.StepSeconds(1);
		Assert.Null(Shown());
		Assert.Empty(Host.Errors);
	}
}
