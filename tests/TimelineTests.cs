/*
 * Runs the camera, actor, prop, sound and activation tracks of one cutscene together on a level
 * built by Level. It checks their state at fixed game times: 0.8, 1.2, 2.5, 3.5 and 4.5 s. Each
 * check shows which track entries have been reached by then. A final animation event hands the
 * player its cutscene animation number.
 */
using UnityEngine;
using Xunit;

public class TimelineTests : Scene
{
	[Fact]
	public void ACutsceneStepsItsActorPropCameraSoundsAndObjectsThroughHalfSecondTicks()
	{
		GameObject player = Level();
		// Level put CameraFollow on this camera. The first shot is expected to switch it off, and
		// the follow shot to switch it back on with Height taken from YPosition.
		GameObject cam = Camera.main.gameObject;
		CutSceneCamera shot = Host.Add<CutSceneCamera>(cam);
		shot.Cinematic.Add(new CameraClass { StartTime = 0, EndTime = 4, XPosition = 4, YPosition = 1, MoveSpeed = 8, targetZoom = 3, ZoomSpeed = 4 });
		shot.Cinematic.Add(new CameraClass { StartTime = 4, EndTime = 20, XPosition = 9, YPosition = 2, targetZoom = 3, follow = true });

		GameObject actor = new GameObject("Actor");
		Animator animator = Host.Add<Animator>(actor);
		SpriteRenderer look = Host.Add<SpriteRenderer>(actor);
		CutSceneAnim anim = Host.Add<CutSceneAnim>(actor);
		anim.Move = anim.Scale = anim.Colors = true;
		// With Move, Scale and Colors on, the first entry's position, scale and alpha 0 are all
		// expected to be reached by 1.2 s.
		anim.Cinematic.Add(new animClass { StartTime = 0, EndTime = 4, AnimName = "Walk", SpeedAnim = 2, XPosition = 3, MoveSpeed = 4, XScale = 2, YScale = 2, ScaleSpeed = 2, Alpha = 0, AlphaSpeed = 2 });
		anim.Cinematic.Add(new animClass { StartTime = 4, EndTime = 8, AnimName = "Idle", SpeedAnim = 1, XPosition = 3, XScale = 2, YScale = 2 });
		Host.Add<CutAnimChanger>(actor).Player = player;

		GameObject prop = new GameObject("Prop");
		Host.Add<CutSceneObject>(prop).Cinematic.Add(new objectClass { StartTime = 0, EndTime = 4, XPosition = -2, YPosition = 1, XScale = 2, YScale = 2, MoveSpeed = 4 });

		// A sound that ends without Stop must not block the next one; a Stop ends its sound.
		Audio("Door", "Wind", "Bell", "Rain").items[1].clip = Sound("Wind", 9);
		CutSceneAudio audio = Host.Add<CutSceneAudio>(new GameObject("Sounds"));
		audio.Cinematic.Add(new AudioClass { StartTime = 1, EndTime = 4, SoundName = "Door", SoundVolume = 1 });
		audio.Cinematic.Add(new AudioClass { StartTime = 1, EndTime = 4, SoundName = "Rain", SoundVolume = 1 });	// on the same tick
		audio.Cinematic.Add(new AudioClass { StartTime = 2, EndTime = 3, SoundName = "Bell", SoundVolume = 1 });	// on the next tick
		audio.Cinematic.Add(new AudioClass { StartTime = 6, EndTime = 8, SoundName = "Wind", SoundVolume = 1, Stop = true });

		GameObject lamp = new GameObject("Lamp"), door = new GameObject("Door");
		lamp.SetActive(false);
		AnimActiveDeactive switcher = Host.Add<AnimActiveDeactive>(new GameObject("Switcher"));
		switcher.ObjectsToActivate.Add(new active { TimeToActive = 3, ObjToActive = lamp });
		// Entries with no object at time 0 sit in both lists, and the final check still expects no
		// logged errors.
		switcher.ObjectsToActivate.Add(new active { TimeToActive = 0 });
		switcher.ObjectsToDeactivate.Add(new deactive { TimeToDeactive = 0 });
		switcher.ObjectsToDeactivate.Add(new deactive { TimeToDeactive = 6, ObjToDeactive = door });

		// By 0.8 s, each of the two sounds sharing the first start time has its own "AudioObject"
		// object, and the lamp is still off.
		Host.StepSeconds(0.8f);
		Assert.NotNull(GameObject.Find("AudioObject Door"));
		Assert.NotNull(GameObject.Find("AudioObject Rain"));
		Assert.False(lamp.activeInHierarchy);
		Host.StepSeconds(0.4f);
		Assert.NotNull(GameObject.Find("AudioObject Bell"));
		Assert.Equal(new Vector3(3, 0, 0), actor.transform.position);
		Assert.Equal(new Vector3(2, 2, 1), actor.transform.localScale);
		Assert.Equal(0, look.material.color.a);
		Assert.Equal("Walk", Host.State(animator));
		Assert.Equal(2, animator.speed);
		Assert.True(Host.Bool(animator, "Stop"));
		Assert.Equal(new Vector3(-2, 1, 0), prop.transform.position);
		Assert.Equal(new Vector3(2, 2, 0), prop.transform.localScale);
		// By 1.2 s the camera sits exactly at the first shot's x 4, y 1 with size 3.
		Assert.Equal(new Vector2(4, 1), (Vector2)cam.transform.position);
		Assert.Equal(3, Camera.main.orthographicSize);
		Assert.False(cam.GetComponent<CameraFollow>().enabled);
		Assert.True(lamp.activeInHierarchy);
		Assert.True(door.activeInHierarchy);

		Host.StepSeconds(1.3f);
		Assert.Equal("Idle", Host.State(animator));
		Assert.Equal(1, animator.speed);
		Assert.True(cam.GetComponent<CameraFollow>().enabled);
		Assert.Equal(2, cam.GetComponent<CameraFollow>().Height);
		// Under the follow shot, camera x is within 3 decimal places of that shot's XPosition 9.
		Assert.Equal(cam.transform.position.x, shot.Cinematic[1].XPosition, 3);
		Assert.False(door.activeInHierarchy);

		Host.StepSeconds(1);
		Assert.NotNull(GameObject.Find("AudioObject Wind"));
		Host.StepSeconds(1);
		// With Stop set, the Wind object is gone by 4.5 s, before its 9 s clip would have ended.
		Assert.Null(GameObject.Find("AudioObject Wind"));

		// An animation event on the actor hands the player its cutscene animation.
		actor.SendMessage("CutAnimSetter", 4);
		// CutAnimChanger's "CutAnim" value 4 is read from the player's Animator after one frame.
		Host.Step();
		Assert.Equal(4, player.GetComponent<Animator>().GetInteger("CutAnim"));
		Assert.Empty(Host.Errors);
	}
}
