/*
 * A countdown starts in Awake and steps once per second from count. If it reaches zero before the
 * machine is used, the alarm starts and a guard is sent to the player's position. Using the
 * checkpoint stops the countdown and moves the player to a pose. The inject animation then plays
 * at 1 s, the beeper turns green at 6 s, and the end checkpoint appears at 8.7 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level2CheckPoint : CheckPoint {

	[SerializeField]
	private Text counterText;
	[SerializeField]
	private GameObject GameRoomGuard;
	[SerializeField]
	private GameObject end_CheckPoint;
	[SerializeField]
	private int count = 60;
	[SerializeField]
	private Transform PlayerPositionAtEnterPassword;
	
	public GameObject redBeeper, greenBeeper, counter;

	private bool MachineDisabled;

	private void Awake()
	{
		soundMgr = FindObjectOfType<SoundManager>();
		StartCoroutine (CounterManager ());
	}

	IEnumerator CounterManager()
	{

		yield return new WaitForEndOfFrame ();

		while (count > 0 && !MachineDisabled) {
						
			// Two half-second waits make one step, so the default of 60 runs out after about 60
			// seconds of scaled game time.
			yield return new WaitForSeconds (0.5f);
			yield return new WaitForSeconds (0.5f);			
			count--;
		}

		if(!MachineDisabled)
		{
			GetComponent<AudioSource>().enabled = false;
			soundMgr.startCCTVAlarm();
			AlertGuard();
			counter.SetActive(false);
		}
	}

	private void AlertGuard()
	{
		GameRoomGuard.SetActive (true);

		// Player input is taken over before the guard is sent toward the player.
		player_control.controller_3D.isAutoControled = true;
		GameRoomGuard.GetComponentInChildren<WayPointMovement> ().Distract (player_control.transform.position);
	}

	public override void PerformAction ()
	{
		base.PerformAction ();
		player_control.transform.position = PlayerPositionAtEnterPassword.position;
		player_control.transform.eulerAngles = PlayerPositionAtEnterPassword.eulerAngles;
		timerOff ();
		Invoke ("ChangeBeeper", 6f);
		Invoke ("StartEnteringPassword", 1f);
	}

	private void StartEnteringPassword()
	{
		player_control.GetComponent<Animation_Controller> ().SetTriggerOfAnimator (Constant.TRIGGERS.Inject);
		Invoke("ShowLevelEndCheckPoint",7.7f);
	}

	private void ShowLevelEndCheckPoint()
	{
		end_CheckPoint.SetActive (true);
	}

	private void timerOff()
	{
		MachineDisabled = true;
	}

	private void ChangeBeeper()
	{
		soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
		counter.SetActive(false);
		Destroy(redBeeper);
		greenBeeper.SetActive(true);
	}

}
