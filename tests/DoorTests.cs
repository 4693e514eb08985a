/*
 * Checks how doors open, move and close, how DoorManager picks doors by index and by id, and how
 * keys are kept, stepping time with Host.Run.
 */
using UnityEngine;
using Xunit;

public class DoorTests : Scene
{
	/// <summary>
	/// A door counts as open when its left leaf's collider is off.
	/// </summary>
	static bool Open(Door door) => !door.LeftDoor_Obj.GetComponent<Collider>().enabled;

	[Fact]
	public void ADoorSwingsOpenAndClosesASecondAfterTheLastOneInsideLeaves()
	{
		Door door = Door<Door>();
		GameObject guard = Guard();
		(float, float) Yaws() => (door.LeftDoor_Obj.transform.localEulerAngles.y, door.RightDoor_Obj.transform.localEulerAngles.y);
		Load();
		Enter(door.gameObject);
		Host.Run(1.1f);
		// After 1.1 s the leaves have swung to 90° and 270° (that is, -90°), while the door's own
		// trigger collider stays on.
		Assert.Equal((90f, 270f), Yaws());
		Assert.True(Open(door) && !door.RightDoor_Obj.GetComponent<Collider>().enabled && door.GetComponent<Collider>().enabled);
		Leave();
		Host.Run(1.3f);
		// With the player and a guard inside again, the door is still open at 0.9 s and has shut
		// by 2.2 s.
		Enter(player, guard);
		Host.Run(0.9f);
		Assert.True(Open(door));
		Host.Run(1.3f);
		Assert.Equal((0f, 0f), Yaws());
		Assert.False(Open(door));
	}

	[Fact]
	public void AClosedDoorKeepsOutThePlayerButOpensForAGuard()
	{
		Door door = Door<Door>();
		GameObject guard = Guard(0, 20);
		Load();
		door.SetDoorState(DOOR_STATE.CLOSED);
		Enter(door.gameObject);
		Assert.False(Open(door));
		Leave();
		Enter(door.gameObject, guard);
		Assert.True(Open(door));
	}

	[Fact]
	public void AKeyDoorOpensOnlyForThePlayerHoldingItsKey()
	{
		Door door = Door<Door>();
		Load();
		door.SetDoorState(DOOR_STATE.KEYDOOR);
		Enter(door.gameObject);
		Assert.False(Open(door));
		Leave();
		inventory.AddKeyToInventory(1);
		Enter(door.gameObject);
		Assert.True(Open(door));
	}

	[Fact]
	public void ASingleDoorSlidesByItsVectorAndBack()
	{
		Door door = Set(Door<SingleDoor>(), new { sliding_magnitude_Vector = new Vector3(2, 0, 0), Door_Sliding_time = 1f });
		Load();
		Enter(door.gameObject);
		Host.Run(1.1f);
		// Opening carries the leaf by the (2, 0, 0) vector from x = -1 to 1, and closing brings it
		// back.
		Assert.Equal(1, door.LeftDoor_Obj.transform.position.x, 3);
		Leave();
		Host.Run(2.2f);
		Assert.Equal(-1, door.LeftDoor_Obj.transform.position.x, 3);
	}

	[Fact]
	public void ARoundDoorSoundsTheIronGateAndDrivesItsAnimator()
	{
		Door door = Door<RoundDoor>();
		Animator animator = Add<Animator>(door.gameObject);
		Load();
		Enter(door.gameObject);
		Assert.True(Logged("Sound: IRONGATE") && animator.GetBool("DoorOpen"));
		Leave();
		Host.Run(1.05f);
		Assert.False(animator.GetBool("DoorOpen"));
	}

	[Fact]
	public void TheDoorManagerSetsStatesByIndexAndOpensADoorByItsOneBasedId()
	{
		Door first = Door<Door>(), second = Door<Door>(20);
		DoorManager manager = Add<DoorManager>(Obj("DoorManager"), new { envDoors = new[] { first, second } });
		Load();
		// A one-entry array sets only the first door, and OpenSpecificDoor(2) opens the second, so
		// ids count from 1.
		manager.setDoorState(new[] { DOOR_STATE.CLOSED });
		Enter(first.gameObject);
		Assert.False(Open(first));
		manager.OpenSpecificDoor(2);
		Assert.True(Open(second) && !Open(first));
	}

	[Fact]
	public void KeysAreAddedOnceAndCheckedById()
	{
		Load();
		inventory.AddKeyToInventory(3);
		inventory.AddKeyToInventory(3);
		// Adding key 3 twice stores it once.
		Assert.Single(inventory.DoorKeys);
		Assert.True(inventory.CheckKeyFromInventory(3));
		Assert.False(inventory.CheckKeyFromInventory(4));
	}
}
