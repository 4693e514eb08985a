/*
 * Tests for tools and small helper components: the stun gun, thrown toys, the arrow, the selfie
 * point, the static Constant helpers, NPC animation events, the tutorial hand, rotation,
 * level-specific hiding and event logging. Each test builds its objects and calls Load. It then
 * triggers the behaviour by tap, SendMessage or a direct call, and checks the timed parts after
 * Host.Run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : Scene
{
	[Fact]
	public void ATapOnAGuardWhileAimingAndChargedFiresNotWhileRechargingAndTheFireEventStunsItForItsTime()
	{
		StunGun gun = Gun();
		GameObject guard = Guard(5, -50), second = Guard(-5, -50);
		NPC_Controller npc = guard.GetComponent<NPC_Controller>();
		Load();
		// A tap before TakeAim must not shoot.
		Tap(npc);
		Assert.False(Triggered(player, Constant.TRIGGERS.Shoot));
		gun.TakeAim();
		Tap(npc);
		// EmptyStunGun returning true shows that the shot used up the charge.
		Assert.True(Triggered(player, Constant.TRIGGERS.Aim) && Triggered(player, Constant.TRIGGERS.Shoot) && Logged("Sound: STUN_GUN") && hud.EmptyStunGun());
		// The guard at (5, -50) lies straight along +x from the player at (0, -50), so the player
		// turns to a yaw of 90.
		Assert.Equal(90, player.transform.eulerAngles.y, 3);
		// Tapping the second guard while the gun is spent leaves the bolt still ending at the
		// first guard.
		Tap(second.transform);
		Assert.Equal(guard, gun.lighting_script.EndObject);
		// A second TakeAim lowers the gun.
		gun.TakeAim();
		Assert.True(Triggered(player, Constant.TRIGGERS.GunDown));
		// Fire is sent as an animation event would send it, and that is when the stun lands.
		player.SendMessage("Fire");
		Assert.True(npc.stunned && npc.NavAgent.isStopped && Triggered(guard, Constant.TRIGGERS.Stunn) && gun.Stunn_effect.activeSelf);
		// 2.05 seconds is past the 2-second stun_time set in Gun, so the guard stands up again. By
		// 3 seconds later the charge is back.
		Host.Run(2.05f);
		Assert.True(!npc.stunned && !npc.NavAgent.isStopped && Triggered(guard, Constant.TRIGGERS.StandUp) && !gun.Stunn_effect.activeSelf);
		Host.Run(3f);
		Assert.False(hud.EmptyStunGun());
	}

	[Fact]
	public void AThrownToyDistractsTheFirstGuardItTouchesToWhereItRestsThenDestroysItself()
	{
		// The prefab stays inactive. GameObject.Find skips inactive objects, and the prefab's name
		// differs, so the lookup below can only return the spawned toy.
		GameObject prefab = Obj("ToyPrefab", on: false), guard = Guard(0, -47);
		Add<Rigidbody>(prefab);
		Add<BoxCollider>(prefab, new { isTrigger = true });
		Add<Toy>(prefab, new { should_Destroy = true, selfDestroyTime = 4 });
		DistractByToys toys = Add<DistractByToys>(player, new { toyThrowPower = 5f, player = player.transform,
			PositionForThrowToys = Obj("Hand", 0, -49).transform, ToysToThrow = new List<GameObject> { prefab } });
		Load();
		// This call only triggers the Throw animation; the toy leaves on the ThrowToy event.
		toys.DistractGuardsUsingToys(player.GetComponent<Animation_Controller>());
		Assert.True(Triggered(player, Constant.TRIGGERS.Throw));
		player.SendMessage("ThrowToy");
		GameObject toy = GameObject.Find("Toy");
		Host.Run(2.2f);
		// At 2.2 seconds the guard is distracted and the toy still exists. By 3.7 seconds the
		// guard stands up to one unit short of the toy, and by 4.2 seconds, past selfDestroyTime
		// 4, the toy is destroyed, which Unity's overloaded bool check reports as false.
		Assert.True(Distracted(guard) && toy);
		Host.Run(1.5f);
		Assert.InRange(guard.transform.position.z, toy.transform.position.z - 1, toy.transform.position.z);
		Host.Run(0.5f);
		Assert.False(toy);
	}

	[Fact]
	public void TheArrowFollowsThePlayerAtItsOffsetAndHeightAndTurnsOnlyItsYawToTheTarget()
	{
		GameObject target = Obj("Target", 12, -40);
		target.transform.position += new Vector3(0, 5, 0);
		Arrow arrow = Set(control.myArrow, new { target = target.transform });
		arrow.transform.position = new Vector3(0, 2, -49);
		Load();
		// The arrow started at (0, 2, -49), one unit ahead of the player in z. After the move it
		// keeps that x and z offset but stays at height 2. The target at (12, 5, -40) is then 9
		// units along both x and z, giving a yaw of 45 with no pitch, even though the target is
		// higher.
		player.transform.position = new Vector3(3, 1, -50);
		Host.Step();
		Assert.Equal(new Vector3(3, 2, -49), arrow.transform.position);
		// Comparing as strings ignores float error below the printed precision.
		Assert.Equal(new Vector3(0, 45, 0).ToString(), arrow.transform.eulerAngles.ToString());
	}

	[Fact]
	public void ASelfieFreezesFlashesAndPausesThenShareSendsItResumesAndCompletesTheLevel()
	{
		GameObject ui = Obj("SelfieUI", on: false), effects = Obj("Effects");
		SelfiePoint selfie = Trigger<SelfiePoint>(new { SelfieUIEffect = ui, SelfiePoint3DEffects = effects, selfieToShare = new Texture2D(4, 4), isLevelCompleteOnSelfie = true });
		Load();
		Enter(selfie.gameObject);
		Assert.True(Hint == "h1" && !effects.activeSelf);
		// The timings trace the selfie: the flash and freeze come at 1.55 seconds, the pause by
		// 2.6 seconds, then sharing resumes time. The UI hides 1.05 seconds after sharing and the
		// level completes 1.05 seconds after that.
		Host.Run(1.55f);
		Assert.True(ui.activeSelf && Logged("Sound: CAMERA_FLASH") && player.GetComponent<Animator>().speed == 0);
		Host.Run(1.05f);
		Assert.Equal(0, Time.timeScale);
		selfie.Share();
		Assert.True(Logged("startActivity") && Time.timeScale == 1);
		Host.Run(1.05f);
		Assert.True(!ui.activeSelf && player.GetComponent<Animator>().speed == 1);
		Host.Run(1.05f);
		Assert.Equal(GAME_STATE.COMPLETE, game.state);
	}

	[Fact]
	public void ConstantOpensItsLinksSharesTextOrAPngAndFindsTheListedPackage()
	{
		// Each link helper's target is read back from Application.lastURL; the store link is built
		// from the bundle identifier.
		Constant.RateUs();
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, Application.lastURL);
		Constant.GotoTwitter();
		Assert.StartsWith("https://twitter.com/", Application.lastURL);
		Constant.Likeus();
		Assert.StartsWith("https://www.facebook.com/", Application.lastURL);
		Constant.ShareImage("url", "message");
		Assert.True(Logged("putExtra(EXTRA_TEXT, message\nurl)") && Logged("startActivity"));
		// With a texture, the image is written as a png under persistentDataPath. The newest file
		// by write time is taken, its first four bytes are compared, and its path must appear in
		// the logged file URI.
		Constant.ShareImage("url", "message", new Texture2D(2, 3));
		string png = Directory.GetFiles(Application.persistentDataPath, "*.png").OrderBy(File.GetLastWriteTimeUtc).Last();
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png).Take(4));
		Assert.True(Logged("parse(file://" + png + ")"));
		AndroidJavaObject.installedPackages.Add("com.example");
		// The package lookup is case-sensitive, so a different capitalisation is not found.
		Assert.True(Constant.checkPackageAppIsPresent("com.example") && !Constant.checkPackageAppIsPresent("com.Example"));
	}

	[Fact]
	public void NpcEventsHideThePerfumeAndPanAtStartAndShowAndHideThemOnEvents()
	{
		GameObject perfume = Obj("Perfume"), pan = Obj("Pan"), npc = Obj("Npc");
		Add<NpcEvents>(npc, new { Perfume = perfume, pan });
		Load();
		// Both objects were created active, so their being hidden here comes from NpcEvents at
		// start.
		Assert.False(perfume.activeSelf || pan.activeSelf);
		npc.SendMessage("ShowPerfume");
		npc.SendMessage("ShowPan");
		Assert.True(perfume.activeSelf && pan.activeSelf);
		npc.SendMessage("HidePan");
		// With a time of 1, the perfume stays visible until about a second has passed.
		npc.SendMessage("HidePerfumeWithTime", 1);
		Assert.True(perfume.activeSelf && !pan.activeSelf);
		Host.Run(1.05f);
		Assert.False(perfume.activeSelf);
	}

	[Fact]
	public void TheTutorialHandMovesAlongXOrPulsesInScaleWhilePaused()
	{
		GameObject move = Obj("MoveHand"), scale = Obj("ScaleHand");
		Add<TutorialHandMovement>(move, new { movementType = MovementType.Move });
		Add<TutorialHandMovement>(scale, new { movementType = MovementType.Scale });
		Load();
		// The time scale is zero, so the hand must animate in unscaled time. At 0.5 seconds x is
		// near 1, at 1.75 seconds the scale is near 3, and at 3.45 seconds it is back near 1.
		Time.timeScale = 0;
		Host.Run(0.5f);
		Assert.InRange(move.transform.localPosition.x, 0.9f, 1.1f);
		Host.Run(1.25f);
		Assert.InRange(scale.transform.localScale.x, 2.9f, 3);
		Host.Run(1.7f);
		Assert.InRange(scale.transform.localScale.x, 1, 1.1f);
	}

	[Fact]
	public void ConstantRotateMakesOneReverseTurnEveryTwelveSeconds()
	{
		GameObject rotating = Obj("Rotating");
		Add<ConstantRotate>(rotating);
		Load();
		// After 3 seconds the yaw is about 270, a reverse quarter turn, which makes one full turn
		// every 12 seconds.
		Host.Run(3f);
		Assert.InRange(rotating.transform.eulerAngles.y, 269, 271);
	}

	[Fact]
	public void DisableNextHidesItsObjectOnLevelFourteenOnly()
	{
		// Each object is loaded while its own level is current. The second Load only activates the
		// newer object, so the first one's state stays as set at level 14.
		Constant.CurrLevel = 14;
		GameObject hidden = Obj("Next");
		Add<DisableNext>(hidden);
		Load();
		Constant.CurrLevel = 13;
		GameObject shown = Obj("Next");
		Add<DisableNext>(shown);
		Load();
		Assert.True(!hidden.activeSelf && shown.activeSelf);
	}

	[Fact]
	public void TheTemporaryHudTurnsItsImageOnAndOff()
	{
		TemporaryHUD temporary = Add<TemporaryHUD>(Obj("TempHUD"), new { image = Obj("Image", on: false) });
		Load();
		temporary.EnableImage();
		Assert.True(temporary.image.activeSelf);
		temporary.DisableImage();
		Assert.False(temporary.image.activeSelf);
	}

	[Fact]
	public void ScriptJustForEventLogsItsEventOnEachEnable()
	{
		GameObject step = Obj("Step");
		Add<ScriptJustForEvent>(step);
		Load();
		step.SetActive(false);
		step.SetActive(true);
		// The Load and the toggle make two enables, which give two identical log lines.
		Assert.Equal(2, Debug.logged.Count(line => line == "Analytics: Tutorial:Level3:Step3"));
	}
}
