/*
 * Taps a test scene with one player: tapping the Box walks it right to about x 4, tapping empty
 * ground walks it left to about x 1 with y kept at 0, and with DisableWalking set a tap neither
 * moves it nor registers a hit.
 */
using UnityEngine;
using Xunit;

public class WalkingTests : Scene
{
	[Fact]
	public void ATapWalksThePlayerToTheObjectOrTheGroundUnlessWalkingIsDisabled()
	{
		MainCamera();
		GameObject player = Player(0);
		Host.Add<ObjectSimple>(Thing("Box", 4, 0));
		PointGo2 walker = player.GetComponent<PointGo2>();

		Host.TapWorld(new Vector3(4, 0, 0));
		Assert.Equal("Box", PointGo2.hit.collider.name);
		// MidAnimation must turn true within 300 steps.
		Assert.True(Host.StepUntil(() => walker.MidAnimation, 300));
		Assert.InRange(player.transform.position.x, 4, 4.04f);
		Assert.True(walker.FacingRight);
		Assert.True(player.transform.localScale.x > 0);
		Assert.True(PointGo2.typekon);

		Host.TapWorld(new Vector3(1, 3, 0));
		Assert.Null(PointGo2.hit.collider);
		Assert.False(PointGo2.typekon);
		Host.StepSeconds(3);
		float stood = player.transform.position.x;
		// Walking left from 4, the player may stop up to 0.04 short of the tapped x of 1.
		Assert.InRange(stood, 0.96f, 1);
		Assert.Equal(0, player.transform.position.y);
		Assert.False(walker.FacingRight);
		Assert.True(player.transform.localScale.x < 0);
		Assert.False(walker.MidAnimation);

		walker.DisableWalking = true;
		Host.TapWorld(new Vector3(4, 0, 0));
		Host.StepSeconds(3);
		// stood was read before walking was disabled, so equality shows the last tap moved
		// nothing.
		Assert.Equal(stood, player.transform.position.x);
		Assert.Null(PointGo2.hit.collider);
		Assert.Empty(Host.Errors);
	}
}
