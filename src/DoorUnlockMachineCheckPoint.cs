/*
 * A checkpoint that moves the player to a fixed pose, runs a timed password-entry sequence through
 * Invoke delays, then opens a linked door and either ends the level or gives control back. After
 * PerformAction, StartEnteringPassword runs at 1 s, the beeper turns green at 3.7 s and the
 * success step runs at 4 s.
 */
using UnityEngine;

public class DoorUnlockMachineCheckPoint : CheckPoint {
	
	[SerializeField]
	private bool ShouldCompleteLevel;
	
	[SerializeField]
	private Transform PlayerPositionAtEnterPassword;
	
	/// <summary>
	/// doorID counts from 1 into DoorManager.envDoors, so ID 2 opens envDoors[1]. The default of
	/// -1, like 0, skips both door steps.
	/// </summary>
	[SerializeField]
	private int doorID = -1;
	
	public GameObject redBeeper, greenBeeper;

	private void Awake()
	{
		soundMgr = FindObjectOfType<SoundManager>();
	}

	public override void PerformAction ()
	{
		base.PerformAction ();
		player_control.transform.position = PlayerPositionAtEnterPassword.position;
		player_control.transform.eulerAngles = PlayerPositionAtEnterPassword.eulerAngles;
		Invoke ("StartEnteringPassword", 1f);
	}
	
	private void StartEnteringPassword()
	{
		soundMgr.PlaySound(SoundManager.SoundEfect.TYPING);
		Invoke("ChangeBeeper",2.7f);
		player_control.GetComponent<Animation_Controller>().SetTriggerOfAnimator(Constant.TRIGGERS.EnterCard);
		Invoke("OnEnteringPasswordSuccessfully",3f);
	}
	
	private void OnEnteringPasswordSuccessfully()
	{
		hintManager.UpdateHint();
		if(doorID > 0)
		{
			FindObjectOfType<DoorManager>().OpenSpecificDoor(doorID);
		}
		if(ShouldCompleteLevel)
		{
			// The level ends after 2 more seconds through GameManager's own Invoke. On this path
			// EndCheckPointAction is never called.
			FindObjectOfType<GameManager>().Invoke("OnLevelComplete", 2f);
		}
		else
		{
			player_control.EndCheckPointAction ();
		}
		
		if(doorID > 0)
		{
			// Marking the door DEFAULT means it no longer counts as CLOSED when the player tries
			// to pass.
			FindObjectOfType<DoorManager>().envDoors[doorID-1].SetDoorState(DOOR_STATE.DEFAULT);
		}
	}
	
	private void doorCheckPoint()
	{
		if(relatedParticle)
		{
			relatedParticle.SetActive(true);
		}
		GetComponent<Collider>().enabled = true;
	}
	
	
	
	
	private void ChangeBeeper()
	{
		soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
		redBeeper.SetActive(false);
		greenBeeper.SetActive(true);
	}
	
}
