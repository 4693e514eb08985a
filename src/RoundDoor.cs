/*
 * Drives a door through its Animator's DoorOpen flag and plays the iron gate sound only on
 * opening; Start must run first so the sound manager is set.
 */
using UnityEngine;

public class RoundDoor : Door
{

	// Use this for initialization
	void Start ()
	{
		soundMgr = FindObjectOfType<SoundManager>();
		inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
	}

	public override void OpenDoor()
	{
		soundMgr.PlaySound(SoundManager.SoundEfect.IRONGATE);
		is_DoorOpen = true;
		this.GetComponent<Animator>().SetBool("DoorOpen", true);
	}

	public override void CloseDoor()
	{
		is_DoorOpen = false;
		this.GetComponent<Animator>().SetBool("DoorOpen", false);
	}
}
