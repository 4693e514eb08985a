/*
 * Checks waypoint patrols and distractions, the CCTV camera's sweep and choice of guard, alert
 * mode and the laser cycle. The guard's animation is read from the "State" integer on its
 * Animator.
 */
using UnityEngine;
using Xunit;

public class GuardTests : Scene
{
	WayPoint Point(float z) => Add<WayPoint>(Obj("WayPoint", 0, z), new { waitTime = 1f });
	static int State(GameObject guard) => guard.GetComponent<Animator>().GetInteger("State");

	[Fact]
	public void AnEnabledPatrolWalksTheWaypointsInTurnPlayingEachStateAndWaitingThere()
	{
		GameObject guard = Guard();
		WayPointMovement patrol = Set(guard.GetComponent<WayPointMovement>(), new { wayPoints = new[] { Point(2), Point(4) } });
		Load();
		patrol.enabled = true;
		Host.Run(0.3f);
		Assert.Equal((int)ANIMATION_STATES.WALK, State(guard));
		// By 0.8 s the guard stands idle at the first point, z = 2; after its 1 s wait it is at z
		// = 4 by 2.8 s.
		Host.Run(0.5f);
		Assert.Equal(2, guard.transform.position.z, 3);
		Assert.Equal((int)ANIMATION_STATES.IDLE, State(guard));
		Host.Run(2f);
		Assert.Equal(4, guard.transform.position.z, 3);
	}

	[Fact]
	public void ADistractedGuardWalksToThePointPlaysItsStateWaitsThenResumesItsPatrol()
	{
		GameObject guard = Guard();
		WayPointMovement patrol = Set(guard.GetComponent<WayPointMovement>(), new { wayPoints = new[] { Point(-3) } });
		Load();
		patrol.enabled = true;
		patrol.Distract(new Vector3(3, 0, 0));
		Host.Run(1f);
		Assert.Equal(3, guard.transform.position.x, 3);
		// A second distraction sends the guard to (3, 0, 3). While it waits there, the distract
		// point's collider is off. After the wait the point sits at (100, 100, 100) and the guard
		// heads back toward its waypoint at z = -3.
		patrol.Distract(new Vector3(3, 0, 3));
		Host.Run(1.1f);
		Assert.True(Distracted(guard) && !distractPoint.GetComponent<Collider>().enabled);
		Host.Run(1f);
		Assert.True(Distracted(guard) && State(guard) == (int)ANIMATION_STATES.IDLE && distractPoint.transform.position.Equals(Vector3.one * 100));
		Host.Run(1f);
		Assert.True(guard.transform.position.z < 3 && !Distracted(guard));
	}

	CCTV Camera()
	{
		GameObject cctv = Obj("CCTV", 0, 10);
		Add<BoxCollider>(cctv, new { isTrigger = true, size = new Vector3(4, 4, 4) });
		GameObject point = Obj("RayPoint", parent: cctv);
		point.transform.position = new Vector3(0, 1.5f, 8.5f);
		return Add<CCTV>(cctv, new { Target_Tag = Constant.TAG.PLAYER, pointForRaycast = point });
	}

	[Fact]
	public void TheCctvSweepsWithinItsLimitUnlessStoppedAndSendsTheNearestUnstunnedGuardToThePlayerWithTheAlarm()
	{
		GameObject cctv = Camera().gameObject, near = Guard(5, 11), far = Guard(-8, 11);
		Load();
		Host.Run(0.4f);
		float yaw = cctv.transform.eulerAngles.y;
		// After 0.4 s the sweep has turned the camera to a yaw between 30° and 50°; once the
		// static stop flag is set, a further step leaves it unchanged.
		Assert.InRange(yaw, 30, 50);
		CCTV.shouldStopCameraMovement = true;
		Host.Step();
		Assert.Equal(yaw, cctv.transform.eulerAngles.y);
		Enter(cctv);
		// The guard at (5, 11) is chosen over the one at (-8, 11), and within 2 s it reaches the
		// player's x.
		Assert.True(Distracted(near) && !Distracted(far) && sound.alarmSource.isPlaying && hud.alertMode.activeSelf);
		Host.Run(2f);
		Assert.Equal(player.transform.position.x, near.transform.position.x, 3);
	}

	[Fact]
	public void TheCctvSkipsStunnedGuardsAndNobodyComesWhenAllAreStunnedOrAWallHidesThePlayer()
	{
		GameObject cctv = Camera().gameObject, stunned = Guard(3, 11), free = Guard(-8, 11), wall = Obj("Wall", 0, 9.5f, on: false);
		Add<BoxCollider>(wall, new { size = new Vector3(4, 4, 0.2f) });
		Load();
		stunned.GetComponent<NPC_Controller>().stunned = true;
		Enter(cctv);
		Assert.True(Distracted(free) && !Distracted(stunned));
		// The first pick is cleared so the next entry can choose again; with both guards stunned
		// nobody is sent, and with the stun lifted the active wall blocks the view.
		Set(free.GetComponent<WayPointMovement>(), new { isDistracted = false });
		free.GetComponent<NPC_Controller>().stunned = true;
		Leave();
		Enter(cctv);
		Assert.False(Distracted(free));
		free.GetComponent<NPC_Controller>().stunned = false;
		wall.SetActive(true);
		Leave();
		Enter(cctv);
		Assert.False(Distracted(free));
	}

	[Fact]
	public void TheAlertStaysOnWhileAGuardIsDistractedAndEndsAfter()
	{
		GameObject guard = Guard();
		Load();
		game.AlertModeOn();
		guard.GetComponent<WayPointMovement>().isDistracted = true;
		// AlertModeOff leaves the alarm and the alert HUD on while any guard is still distracted.
		game.AlertModeOff();
		Assert.True(sound.alarmSource.isPlaying && hud.alertMode.activeSelf);
		guard.GetComponent<WayPointMovement>().isDistracted = false;
		game.AlertModeOff();
		Assert.False(sound.alarmSource.isPlaying || hud.alertMode.activeSelf);
	}

	LaserModule Laser()
	{
		GameObject laser = Obj("Laser");
		Add<BoxCollider>(laser, new { isTrigger = true, enabled = false });
		Add<AudioSource>(laser);
		return Add<LaserModule>(laser, new { isActive = true, startTimeDelay = 0.5f, onTime = 1f, offTime = 1f, laserBeam = Obj("Beam", on: false, parent: laser) });
	}

	[Fact]
	public void ALaserCyclesAfterItsDelayAndItsTouchHoldsThePlayerPlaysDieHurtsOnceAndFailsTheLevelFourSecondsLater()
	{
		LaserModule laser = Laser();
		bool Lit() => laser.laserBeam.activeSelf || laser.GetComponent<Collider>().enabled || laser.GetComponent<AudioSource>().enabled;
		Load();
		// With a 0.5 s delay and 1 s on, 1 s off, the beam is lit at 0.6 s, dark at 1.6 s and lit
		// again when the player enters at 2.6 s.
		Host.Run(0.6f);
		Assert.True(laser.laserBeam.activeSelf && laser.GetComponent<Collider>().enabled && laser.GetComponent<AudioSource>().enabled);
		Host.Run(1f);
		Assert.False(Lit());
		Host.Run(1f);
		Enter(laser.gameObject);
		Assert.True(Held && Triggered(player, Constant.TRIGGERS.Die) && !Constant.clownReached);
		Leave();
		Enter(laser.gameObject);
		// A second touch does not play the hurt sound again.
		Assert.Single(Debug.logged, line => line == "Sound: HURT_SOUND");
		laser.disableLaser();
		Assert.False(Lit());
		// The level fails 4 s after the touch: not yet at 2.3 s, but by 4.1 s.
		Host.Run(2.3f);
		Assert.NotEqual(GAME_STATE.FAIL, game.state);
		Host.Run(1.8f);
		Assert.Equal(GAME_STATE.FAIL, game.state);
	}
}
