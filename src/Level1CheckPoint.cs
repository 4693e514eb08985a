/*
 * At this checkpoint, logs a tutorial step and turns the player to face the unlock machine around
 * the vertical axis only. It then enables the machine's collider, disables its own, and sets
 * forward movement to 0.4.
 */
using UnityEngine;

public class Level1CheckPoint : CheckPoint {

	[SerializeField]
	private GameObject doorUnlockMachine;

	private Quaternion angleToLookDoorUnlockMachine;

	public override void PerformAction ()
	{
		GA_Manager.LogDesignEvent("Tutorial:Level1:Step6:Start");
		base.PerformAction ();
		angleToLookDoorUnlockMachine = Quaternion.LookRotation(doorUnlockMachine.transform.position - player_control.transform.position);
		angleToLookDoorUnlockMachine.eulerAngles = new Vector3(0, angleToLookDoorUnlockMachine.eulerAngles.y, 0);
		iTween.RotateTo(player_control.gameObject,angleToLookDoorUnlockMachine.eulerAngles,0.1f);
		doorUnlockMachine.GetComponent<Collider>().enabled = true;
		GetComponent<Collider>().enabled = false;
		player_control.controller_3D.forwardMove = 0.4f;
	}

}
