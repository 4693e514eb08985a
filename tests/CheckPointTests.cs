/*
 * Drives each check-point script through its timed sequence. A test builds objects with Obj,
 * Trigger and Add, calls Load and sends the player in with Enter. It then advances the clock with
 * Host.Run and asserts on object states, the hint, logged sounds, player triggers and the game
 * state. Run lengths land just past a scripted step, and the times add up from the Enter call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CheckPointTests : Scene
{
	/// <summary>
	/// True once the player stands exactly at (3, 0, 3), where each test puts its "At" object, so
	/// it shows the check point moved the player there.
	/// </summary>
	bool Placed => player.transform.position.Equals(new Vector3(3, 0, 3));

	[Fact]
	public void ADependentCheckPointWaitsForItsKeyThenHidesTheArrowTakesTheCameraAndHoldsThePlayerOnce()
	{
		GameObject target = Obj("Target", on: false);
		CheckPoint checkPoint = Trigger<CheckPoint>(new { Is_dependant = true, dependance_id = 2, CheckPointCameraTransform = Obj("View").transform,
			relatedParticle = Obj("Particle"), ShouldArrowChangedAfterPerformFunctionality = true, arrowTarget = target.transform });
		Load();
		// On the first entry the player lacks key 2, so the arrow, the particle and free movement
		// must all stay as they were.
		Enter(checkPoint.gameObject);
		Assert.True(control.myArrow.gameObject.activeSelf && !Held && checkPoint.relatedParticle.activeSelf);
		Leave();
		// Key 2 matches dependance_id, and with it in the inventory the next entry goes through.
		inventory.AddKeyToInventory(2);
		Enter(checkPoint.gameObject);
		Assert.True(!control.myArrow.gameObject.activeSelf && Held && !checkPoint.relatedParticle.activeSelf && !checkPoint.GetComponent<Collider>().enabled);
		Assert.True(control.lookcam.checkPointView == checkPoint.CheckPointCameraTransform && control.myArrow.target == target.transform && target.activeSelf);
	}

	[Fact]
	public void ChangeDressSwapsTheDressAtOneAndAHalfSecondsAndGivesBackControlAndTheSelfiePointAtTwoAndAHalf()
	{
		Texture dress = new Texture();
		GameObject selfie = Obj("Selfie", on: false);
		Component checkPoint = Trigger<ChangeDress>(new { PlayerPositionAtEnterPassword = Obj("At", 3, 3), SelfieCheckPoint = selfie,
			SpiralParticleEffect = Obj("Spiral", on: false), SophieDressTexture = dress });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(Placed);
		// 1.55 s lands just after the dress swap at 1.5 s; one more second reaches 2.55 s, past
		// the release at 2.5 s.
		Host.Run(1.55f);
		Assert.True(Hint == "h1" && control.selfMeshRenderer.material.mainTexture == dress && Held && !selfie.activeSelf);
		Host.Run(1f);
		Assert.True(!Held && selfie.activeSelf);
	}

	/// <summary>
	/// The check point is a child of the closet, so a test can check that the parent is hidden at
	/// the end. The dress collider starts disabled and the green beeper inactive, and counterText
	/// falls back to a fresh Text.
	/// </summary>
	ClosetAlarmOff Closet(int count, GameObject guard, Text counterText = null)
	{
		GameObject closet = Obj("Closet"), checkPoint = Obj("ClosetCheckPoint", parent: closet);
		Add<BoxCollider>(checkPoint, new { isTrigger = true });
		Add<AudioSource>(checkPoint);
		return Add<ClosetAlarmOff>(checkPoint, new { counterText = counterText ?? Add<Text>(Obj("Count")), count, BathroomGuard = guard, ParticlesOnDress = Obj("Particles", on: false),
			dressCollider = Add<BoxCollider>(Obj("Dress", 20, 20), new { enabled = false }), PlayerPositionAtEnterPassword = Obj("At", 3, 3).transform,
			redBeeper = Obj("Red", parent: closet), greenBeeper = Obj("Green", on: false, parent: closet), counter = Obj("Counter") });
	}

	[Fact]
	public void TheClosetCountdownBlinksUntilThePlayerEntersThenTheBeeperTurnsGreenAndTheDressIsReady()
	{
		Text count = Add<Text>(Obj("Count"));
		ClosetAlarmOff closet = Closet(5, Guard(0, 30, false), count);
		Load();
		// The counter shows the starting count at load; at 0.6 s the red beeper is off between
		// blinks, and by 1.1 s the count is 4 with the beeper back on.
		Assert.Equal("5", count.text);
		Host.Run(0.6f);
		Assert.False(closet.redBeeper.activeSelf);
		Host.Run(0.5f);
		Assert.True(count.text == "4" && closet.redBeeper.activeSelf);
		Enter(closet.gameObject);
		Assert.True(Placed && Triggered(player, Constant.TRIGGERS.EnterPassword));
		Host.Run(6.05f);
		// The bare !closet.redBeeper tests the object through its bool conversion rather than
		// activeSelf, so the red beeper must read as gone.
		Assert.True(closet.greenBeeper.activeSelf && !closet.redBeeper && !closet.counter.activeSelf && Held);
		Host.Run(1f);
		// One more second hides the whole closet (the check point's parent), releases the player
		// and silences the alarm.
		Assert.False(Held || closet.transform.parent.gameObject.activeSelf || sound.alarmSource.isPlaying);
	}

	[Fact]
	public void WhenTheClosetCountdownRunsOutTheAlarmSoundsAndTheGuardIsSentToThePlayer()
	{
		GameObject guard = Guard(0, 30, false);
		ClosetAlarmOff closet = Closet(1, guard);
		Load();
		// With a count of 1 the countdown is over by 1.1 s without the player ever entering.
		Host.Run(1.1f);
		Assert.True(sound.alarmSource.isPlaying && guard.activeSelf && Distracted(guard) && Held);
		Assert.False(closet.counter.activeSelf || closet.GetComponent<AudioSource>().enabled);
	}

	DoorUnlockMachineCheckPoint Machine(object fields)
	{
		DoorUnlockMachineCheckPoint machine = Trigger<DoorUnlockMachineCheckPoint>(fields);
		// Adds the placement spot and both beepers on top of the fields the test passes in.
		return Set(machine, new { PlayerPositionAtEnterPassword = Obj("At", 3, 3).transform, redBeeper = Obj("Red"), greenBeeper = Obj("Green", on: false) });
	}

	[Fact]
	public void TheDoorMachineTypesTurnsGreenThenOpensItsDoorSetsItDefaultAndGivesControlBack()
	{
		Door door = Door<Door>(10, DOOR_STATE.CLOSED);
		GameObject leaf = door.LeftDoor_Obj;
		Add<DoorManager>(Obj("DoorManager"), new { envDoors = new[] { door } });
		DoorUnlockMachineCheckPoint machine = Machine(new { doorID = 1 });
		Load();
		control.controller_3D.forwardMove = 0.4f;
		Enter(machine.gameObject);
		Assert.True(Placed);
		// By 1.05 s the typing sound and card animation have started; at 3.75 s the beeper is
		// green with the player still held; at 4.05 s the door opens and control returns.
		Host.Run(1.05f);
		Assert.True(Logged("Sound: TYPING") && Triggered(player, Constant.TRIGGERS.EnterCard));
		Host.Run(2.7f);
		Assert.True(machine.greenBeeper.activeSelf && !machine.redBeeper.activeSelf && Logged("Sound: CHECKPOINT") && Held);
		Host.Run(0.3f);
		Assert.True(!leaf.GetComponent<Collider>().enabled && !Held && Hint == "h1");
		// The door began CLOSED; after CloseDoor a fresh entry still opens it, showing the machine
		// reset it to its default state.
		door.CloseDoor();
		Enter(door.gameObject);
		Assert.False(leaf.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void TheDoorMachineCompletesTheLevelTwoSecondsAfterSuccessWhenSetTo()
	{
		DoorUnlockMachineCheckPoint machine = Machine(new { ShouldCompleteLevel = true, doorID = 0 });
		Load();
		Enter(machine.gameObject);
		// Checked either side of 6 s after entering: still IDLE at 5.9 s, COMPLETE by 6.1 s.
		Host.Run(5.9f);
		Assert.Equal(GAME_STATE.IDLE, game.state);
		Host.Run(0.2f);
		Assert.Equal(GAME_STATE.COMPLETE, game.state);
	}

	[Fact]
	public void EnteringThroughTheWindowHidesThePlayerWhileClimbingThenPlacesItAndTurnsTheCamera()
	{
		GameObject climbing = Obj("Climbing", on: false), window = Obj("Window", 5, 5);
		window.transform.eulerAngles = new Vector3(0, 90, 0);
		Component checkPoint = Trigger<EnterThroughWindow>(new { ClimbingGirl = climbing, playerPositionAfterClimb = window.transform });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(!player.activeSelf && climbing.activeSelf);
		Host.Run(3.05f);
		Assert.True(player.activeSelf && !climbing.activeSelf && !Held && Hint == "h1" && control.lookcam.m_LookAngle == 225);
		Assert.True(player.transform.position.Equals(new Vector3(5, 0, 5)) && player.transform.eulerAngles.y == 90);
	}

	[Fact]
	public void TheFirstLevelCheckPointTurnsThePlayerToTheMachineAndWalksItOn()
	{
		GameObject machine = Obj("Machine", 5, 3);
		// Raising the machine by 3 checks that the turn ignores height: the expected angles stay
		// (0, 90, 0), facing +x from the check point at x = 0.
		machine.transform.position += new Vector3(0, 3, 0);
		Add<BoxCollider>(machine, new { enabled = false });
		Component checkPoint = Trigger<Level1CheckPoint>(new { doorUnlockMachine = machine }, 0, 3);
		Load();
		Enter(checkPoint.gameObject);
		Host.Run(0.15f);
		Assert.True(player.transform.eulerAngles.Equals(new Vector3(0, 90, 0)) && machine.GetComponent<Collider>().enabled && Held);
		Host.Run(1f);
		Assert.InRange(player.transform.position.x, 1, 1.5f);
	}

	/// <summary>
	/// No collider is added here, so a test that enters must add its own trigger box.
	/// </summary>
	Level2CheckPoint Level2(int count, GameObject guard, GameObject end) => Add<Level2CheckPoint>(Add<AudioSource>(Obj("Level2")).gameObject,
		new { count, GameRoomGuard = guard, end_CheckPoint = end, PlayerPositionAtEnterPassword = Obj("At", 3, 3).transform, redBeeper = Obj("Red"),
			greenBeeper = Obj("Green", on: false), counter = Obj("Counter") });

	[Fact]
	public void EnteringTheSecondLevelCheckPointStopsItsCountdownInjectsAndShowsTheEndCheckPoint()
	{
		GameObject guard = Guard(0, 30, false), end = Obj("End", on: false);
		Level2CheckPoint checkPoint = Level2(3, guard, end);
		Add<BoxCollider>(checkPoint.gameObject, new { isTrigger = true });
		Load();
		Enter(checkPoint.gameObject);
		// By 1.05 s the inject animation has started; at 6.05 s the beeper is green; at 8.75 s the
		// end check point shows, the alarm is off and the guard is hidden.
		Host.Run(1.05f);
		Assert.True(Triggered(player, Constant.TRIGGERS.Inject) && Placed);
		Host.Run(5f);
		Assert.True(checkPoint.greenBeeper.activeSelf && !checkPoint.redBeeper);
		Host.Run(2.7f);
		Assert.True(end.activeSelf && !sound.alarmSource.isPlaying && !guard.activeSelf);
	}

	[Fact]
	public void WhenTheSecondLevelCountdownRunsOutTheAlarmSoundsAndTheGuardIsSent()
	{
		GameObject guard = Guard(0, 30, false);
		Level2CheckPoint checkPoint = Level2(2, guard, Obj("End", on: false));
		Load();
		// A count of 2 is used up by 2.2 s with no entry.
		Host.Run(2.2f);
		Assert.True(sound.alarmSource.isPlaying && Distracted(guard) && Held && !checkPoint.counter.activeSelf);
	}

	[Fact]
	public void SystemShutDownTurnsTheLasersOffUnderACutoutThenTheTimerRunsOutAndThePlayerDies()
	{
		GameObject[] lasers = { Obj("Laser1"), Obj("Laser2") };
		GameObject cutout = Obj("Cutout", on: false), timer = Obj("Timer", on: false), smoke = Obj("Smoke", on: false);
		BoxCollider detection = Add<BoxCollider>(Obj("Detection", 20, 20));
		Text text = Add<Text>(Obj("TimerText"));
		Component checkPoint = Trigger<SystemShutDown>(new { LaserOffCutout = cutout, positionForPlayer = Obj("At", 3, 3), TimerUI = timer, SmokeEffect = smoke,
			LaserToOff = lasers, timerValue = 1f, laserDetectionCollider = detection, timerText = text });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(Placed && Triggered(player, Constant.TRIGGERS.EnterPassword));
		// At 3.05 s the cutout is up, the HUD and detection collider are off and only the first
		// laser is out; the second follows by 4.05 s.
		Host.Run(3.05f);
		Assert.True(cutout.activeSelf && !hud.HUD_Items.activeSelf && !detection.enabled && !Held && !lasers[0].activeSelf && lasers[1].activeSelf);
		Host.Run(1f);
		Assert.False(lasers[1].activeSelf);
		Host.Run(2.1f);
		// At 6.15 s the timer replaces the cutout, showing timerValue 1 as "1"; it runs out by
		// 8.15 s, and 5 s later the level has failed.
		Assert.True(timer.activeSelf && !cutout.activeSelf && hud.HUD_Items.activeSelf && Hint == "h1" && text.text == "1");
		Host.Run(2f);
		Assert.True(smoke.activeSelf && Held && Triggered(player, Constant.TRIGGERS.Die));
		Host.Run(5.05f);
		Assert.True(game.state == GAME_STATE.FAIL && !timer.activeSelf);
	}

	[Fact]
	public void TheDoorMatTurnsOnItsColliderUpdatesTheHintAndShowsItsUiTwoSecondsLater()
	{
		Collider mat = Add<BoxCollider>(Obj("Mat", 20, 20), new { enabled = false });
		GameObject ui = Obj("UI", on: false);
		Component checkPoint = Trigger<TriggerForDoorMat>(new { matCollider = mat, UI = ui });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(mat.enabled && Hint == "h1" && !ui.activeSelf);
		Host.Run(2.05f);
		Assert.True(ui.activeSelf);
	}

	[Fact]
	public void TheGuardActivationUpdatesTheHintThenStartsThePatrolAndShowsTheNextObject()
	{
		GameObject guard = Guard(20, 20), next = Obj("Next", on: false);
		Component checkPoint = Trigger<TriggerForGuardActivation>(new { nextObj = next, npc_Guard = guard.GetComponent<WayPointMovement>() });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(Hint == "h1" && !next.activeSelf);
		Host.Run(1.55f);
		Assert.True(guard.GetComponent<WayPointMovement>().enabled && next.activeSelf);
	}

	[Fact]
	public void UsingTheSprayPlacesThePlayerThenOpensTheSelfieModuleAndGivesControlBack()
	{
		GameObject selfie = Obj("Selfie", on: false);
		Component checkPoint = Trigger<UseSpray>(new { PlayerPositionAtSprayUse = Obj("At", 3, 3).transform, selfieModule = selfie });
		Load();
		Enter(checkPoint.gameObject);
		Assert.True(Placed && Hint == "h1" && Held);
		Host.Run(5.05f);
		Assert.True(selfie.activeSelf && !Held);
	}
}
