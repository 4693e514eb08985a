/*
 * Tests for collectibles. Each test adds a Tool or a Tool subclass to a fresh object, loads the
 * scene and taps the pickup through OnMouseDown. It then checks what happens on the tap and, after
 * Host.Run, what the pickup's delayed steps do.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Scene
{
	[Fact]
	public void ATappedToolRisesFloatsTowardThePlayerVanishesThenRetargetsTheArrowAndCompletesTheLevel()
	{
		GameObject target = Obj("Target", on: false);
		Tool tool = Add<Tool>(Obj("Tool"), new { relatedParticle = Obj("Related"), targetParticle = Obj("TargetParticle", on: false),
			ShouldChangeArrowAfterCollection = true, arrowTarget = target.transform, ShouldLevelCompleteAfterCollection = true });
		Load();
		Tap(tool);
		// On the tap itself, the tool plays a collection sound, shows the first hint and swaps the
		// related particle for the target particle.
		Assert.True(Logged("Sound: COLLECTION") && Hint == "h1" && !tool.relatedParticle.activeSelf && tool.targetParticle.activeSelf);
		// The timed checks follow the pickup's path: it is about half a unit high at 0.5 seconds,
		// and still active but behind z -20 at 1.05 seconds. It is inactive by 1.55 seconds, when
		// the arrow retarget and level completion have run.
		Host.Run(0.5f);
		Assert.InRange(tool.transform.position.y, 0.4f, 0.6f);
		Host.Run(0.55f);
		Assert.True(tool.gameObject.activeSelf && tool.transform.position.z < -20);
		Host.Run(0.5f);
		Assert.False(tool.gameObject.activeSelf);
		Assert.True(control.myArrow.target == target.transform && target.activeSelf && game.state == GAME_STATE.COMPLETE);
	}

	[Fact]
	public void TheVaccineIsAppliedOnceCollected()
	{
		Tool vaccine = Add<ApplyVaccine>(Obj("Vaccine"));
		Load();
		Tap(vaccine);
		// 1.6 seconds is past the 1.55 seconds by which the first test's tool has vanished, so the
		// subclass reaction has had time to run.
		Host.Run(1.6f);
		Assert.True(Logged("Vaccine Applied"));
	}

	[Fact]
	public void CollectedDogToysShowTheirTutorialAndButton()
	{
		GameObject tutorial = Obj("Tutorial", on: false);
		Tool toys = Add<DogToysCollection>(Obj("DogToys"), new { DogToysTutorial = tutorial });
		Load();
		Tap(toys);
		Host.Run(1.6f);
		Assert.True(tutorial.activeSelf && hud.dogToysBtn.activeSelf && Logged("Tutorial:Level4:Step1"));
	}

	[Fact]
	public void TheMainDoorKeyCardHidesItsObjectAndGivesControlBack()
	{
		GameObject card = Obj("Card");
		Tool keyCard = Add<MainDoorKeyCardCollection>(Obj("KeyCard"), new { currentObj = card });
		Load();
		// Held is forced on first, so that Held reading false afterwards shows the key card gave
		// control back.
		control.controller_3D.isAutoControled = true;
		Tap(keyCard);
		Host.Run(1.6f);
		Assert.False(card.activeSelf || Held);
	}

	[Fact]
	public void TheStunGunPickupSwapsTheGuardsThenPlacesAndHoldsThePlayerForItsTutorial()
	{
		StunGunCollection stunGun = Add<StunGunCollection>(Obj("StunGun"), new { WashroomGuard1 = Obj("Guard1"), WashroomGuard2 = Obj("Guard2", on: false),
			cameraForStunTutorial = Obj("Camera", on: false), playerPositionAtStunTurotial = Obj("At", 7, 7), cameraFocusPointAtStunTutorial = Obj("Focus") });
		Load();
		Tap(stunGun);
		// The guards swap at the tap, while the camera, button and player placement are only
		// checked after 1.05 seconds.
		Assert.True(!stunGun.WashroomGuard1.activeSelf && stunGun.WashroomGuard2.activeSelf);
		Host.Run(1.05f);
		Assert.True(stunGun.cameraForStunTutorial.activeSelf && hud.stunGunBtn.activeSelf && !hud.HUD_Items.activeSelf && Held);
		// Obj always sets height 0, so the At marker created at (7, 7) gives the position (7, 0,
		// 7).
		Assert.Equal(new Vector3(7, 0, 7), player.transform.position);
		Assert.Equal(stunGun.cameraFocusPointAtStunTutorial.transform, control.lookcam.checkPointView);
	}

	[Fact]
	public void TheDressHidesItselfAndPutsItsKeyInTheInventory()
	{
		DressCollection dress = Add<DressCollection>(Obj("Dress"), new { keyValue = 4, relatedParticle = Obj("Related"), targetParticle = Obj("Target", on: false) });
		Load();
		Tap(dress);
		// Unlike the other tools, the dress is checked without any wait: it hides and stores key 4
		// on the tap.
		Assert.True(!dress.gameObject.activeSelf && inventory.CheckKeyFromInventory(4) && !dress.relatedParticle.activeSelf && dress.targetParticle.activeSelf);
	}
}
