/*
 * Tests for triggers and checkpoints. Each test places a trigger, usually at the origin through
 * Scene.Trigger, loads the scene and moves the player or another object onto it with Enter. It
 * checks the effects right away and again after Host.Run. The tests read Held, Hint and
 * CCTV.shouldStopCameraMovement, and the base constructor resets the static flag.
 */
using UnityEngine;
using Xunit;

public class TriggerTests : Scene
{
	[Fact]
	public void ATemporaryTriggerStartsTheGuardShowsTheNextCheckPointGoesAndCompletesTheLevelWhenFlagged()
	{
		// The guard stands at (20, 20), clear of the trigger at the origin, so only the trigger
		// can start its waypoint movement.
		GameObject guard = Guard(20, 20), next = Obj("Next", on: false);
		Component trigger = Trigger<TemporaryTrigger>(new { nextCheckPoint = next, waypointMovement = guard.GetComponent<WayPointMovement>(), isLevelCompleted = true });
		Load();
		Enter(trigger.gameObject);
		// The trigger deactivates itself once it has fired; the level completes about a second
		// later.
		Assert.True(Logged("Sound: CHECKPOINT") && guard.GetComponent<WayPointMovement>().enabled && Hint == "h1" && next.activeSelf && !trigger.gameObject.activeSelf);
		Host.Run(1.05f);
		Assert.Equal(GAME_STATE.COMPLETE, game.state);
	}

	[Fact]
	public void WatchingTheLaserBeamsHoldsThePlayerHudAndCamerasForTwoSeconds()
	{
		GameObject cutout = Obj("CutoutCam", on: false);
		Component trigger = Trigger<WatchLaserBeams>(new { cutoutCam = cutout });
		Load();
		Enter(trigger.gameObject);
		Assert.True(cutout.activeSelf && Held && !hud.HUD_Items.activeSelf && CCTV.shouldStopCameraMovement && Hint == "h1");
		// 2.05 seconds is past the two-second hold, after which everything the trigger changed is
		// restored.
		Host.Run(2.05f);
		Assert.True(!cutout.activeSelf && !Held && hud.HUD_Items.activeSelf && !CCTV.shouldStopCameraMovement);
	}

	[Fact]
	public void TheCctvTriggerShowsTheCameraViewWhileHoldingThePlayerThenMovesOn()
	{
		GameObject next = Obj("Next", on: false), view = Obj("View", on: false), current = Obj("Current");
		Component trigger = Trigger<TriggerForCCTV>(new { nextObj = next, currentObj = current, camForCCTVView = view });
		Load();
		Enter(trigger.gameObject);
		Assert.True(view.activeSelf && Held && Hint == "h1");
		// 3.55 seconds covers the camera view, after which the second hint shows and control
		// returns.
		Host.Run(3.55f);
		Assert.True(Hint == "h2" && next.activeSelf && !view.activeSelf && !current.activeSelf && !Held);
	}

	[Fact]
	public void TheControlsTriggerHoldsThePlayerStopsTheTiltAndHidesTheTutorialHand()
	{
		// The finger is a child of the hand tagged Level1TutorialHand, and the check reads the
		// finger's own activeSelf.
		GameObject finger = Obj("Finger", parent: Obj("Hand", tag: Constant.TAG.Level1TutorialHand)), next = Obj("Next", on: false), current = Obj("Current");
		Component trigger = Trigger<TriggerForControls>(new { currentCheckPoint = current, nextCheckPoint = next });
		Load();
		Enter(trigger.gameObject);
		Assert.True(Held && !control.lookcam.canTilt && next.activeSelf && !current.activeSelf && !finger.activeSelf && Hint == "h1");
	}

	[Fact]
	public void ABecomingVisibleTriggerSwapsObjectsAfterItsTimeAndFreesThePlayer()
	{
		GameObject next = Obj("Next", on: false), current = Obj("Current");
		VisibilityTrigger trigger = Add<VisibilityTrigger>(Obj("Visible"), new { setPlayerFree = true, currentObj = current, nextObj = next, invokeTime = 1f });
		Load();
		// Holding the player and stopping the tilt first lets the later checks show that the
		// trigger freed the player and restored the tilt.
		control.controller_3D.isAutoControled = true;
		control.StopCameraTilt();
		// OnBecameVisible is sent directly, since this object has no collider and nothing is moved
		// onto it.
		trigger.gameObject.SendMessage("OnBecameVisible");
		Host.Run(1.05f);
		Assert.True(next.activeSelf && !current.activeSelf && !Held && control.lookcam.canTilt && Hint == "h1");
	}

	[Fact]
	public void ArrowRedirectingPointsTheArrowAtItsNewTargetOnce()
	{
		GameObject target = Obj("Target", on: false);
		Component trigger = Trigger<ArrowRedirecting>(new { newTarget = target.transform });
		Load();
		Enter(trigger.gameObject);
		Assert.True(control.myArrow.target == target.transform && target.activeSelf && !trigger.gameObject.activeSelf);
	}

	[Fact]
	public void RedirectChefMovesTheFirstPointOntoTheSecondTenSecondsAfterEntry()
	{
		GameObject first = Obj("Point1"), second = Obj("Point2", 4, 4);
		// The trigger sits at (0, 10), the first point at the origin and the second at (4, 0, 4).
		// Running 9.9 seconds and then 0.2 more brackets the ten-second delay.
		Component trigger = Trigger<RedirectChef>(new { point1 = first, point2 = second }, 0, 10);
		Load();
		Enter(trigger.gameObject);
		Host.Run(9.9f);
		Assert.Equal(Vector3.zero, first.transform.position);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(4, 0, 4), first.transform.position);
	}

	[Fact]
	public void PenelopeThrowsHerPurseAndTheBagLandsOnTheBed()
	{
		GameObject penelope = Obj("Penelope", 20, 20, Constant.TAG.Penelope), bag = Obj("Bag"), bed = Obj("BagOnBed", on: false);
		Add<BoxCollider>(penelope);
		Component trigger = Trigger<PenelopeThrowBag>(new { PenelopeBag = bag, BagOnBed = bed, npcAnimController = Animated(penelope) });
		Load();
		// Penelope enters instead of the player; she carries the Penelope tag and a collider.
		Enter(trigger.gameObject, penelope);
		Assert.True(Hint == "h1" && Triggered(penelope, Constant.TRIGGERS.ThrowPurse));
		Host.Run(1.55f);
		Assert.True(!bag.activeSelf && bed.activeSelf);
	}

	[Fact]
	public void TheStunTutorialFreezesTheGuardPointsAtTheButtonThenAtTheGuardAndTheFirstTapFires()
	{
		GameObject guard = Guard(20, 20), buttonHand = Obj("ButtonHand"), guardHand = Obj("GuardHand", on: false), camera = Obj("Camera"), tutorial = Obj("Tutorial", on: false);
		StunGun gun = Gun();
		Add<StunGunTutorial>(tutorial, new { HandForStunBtn = buttonHand, HandForStunGuard = guardHand });
		Component trigger = Trigger<PlayerMovementZero>(new { cameraForStunTutorial = camera, stunnGunTutorial = tutorial });
		Load();
		// The HUD is hidden first, so seeing it shown again proves the tutorial trigger restored
		// it.
		hud.HUD_Items.SetActive(false);
		// The guard enters the trigger, not the player, and is frozen with both nav speed and
		// animator speed at 0.
		Enter(trigger.gameObject, guard);
		NPC_Controller npc = guard.GetComponent<NPC_Controller>();
		Assert.True(hud.HUD_Items.activeSelf && Hint == "h1" && !camera.activeSelf && tutorial.activeSelf);
		Assert.True(npc.NavAgent.speed == 0 && npc.npcAnimationController.animatorController.speed == 0);
		gun.TakeAim();
		Host.Step();
		Assert.True(!buttonHand.activeSelf && guardHand.activeSelf && Hint == "h2");
		// The first tap after aiming fires the gun and sets both of the guard's speeds back to 1.
		Input.Tap();
		Host.Step();
		Assert.True(!guardHand.activeSelf && npc.NavAgent.speed == 1 && npc.npcAnimationController.animatorController.speed == 1 && Triggered(player, Constant.TRIGGERS.Shoot));
	}
}
