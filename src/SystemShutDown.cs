using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SystemShutDown : CheckPoint
{

	[SerializeField]
	private GameObject LaserOffCutout;
	[SerializeField]
	private GameObject positionForPlayer;
	[SerializeField]
	private GameObject TimerUI;
	[SerializeField]
	private GameObject SmokeEffect;
	[SerializeField]
	private GameObject[] LaserToOff;
	[SerializeField]
	private float waitTimeForLaserOff = 1.0f;
	[SerializeField]
	private float timerValue = 60.0f;
	[SerializeField]
	private BoxCollider laserDetectionCollider;

	[SerializeField]
	private Text timerText;

	private GameManager gamemanager;

	void OnEnable()
	{
		gamemanager = FindObjectOfType<GameManager>();
	}

	public override void PerformAction()
	{
		base.PerformAction();
		// The player is snapped to the console pose before the trigger so the animation lines up
		// with it.
		player_control.transform.position = positionForPlayer.transform.position;
		player_control.transform.rotation = positionForPlayer.transform.rotation;
		player_control.SetPlayerTrigger("EnterPassword");
		// Gives the password animation 3 seconds before the cutout takes over the screen.
		Invoke("ShowCutout", 3);
	}

	private void ShowCutout()
	{

		FindObjectOfType<HUD>().HUD_Items.SetActive(false);
		// The detection collider is turned off before any laser goes dark, so nothing trips during
		// the cutout.
		laserDetectionCollider.enabled=false;

		player_control.EndCheckPointAction();
		LaserOffCutout.SetActive(true);
		StartCoroutine(LaserOff());


	}

	private void HideCutout()
	{
		FindObjectOfType<HUD>().HUD_Items.SetActive(true);
		hintManager.UpdateHint();
		TimerUI.SetActive(true);
		LaserOffCutout.SetActive(false);
		StartCoroutine(TimerStart());
	}

	IEnumerator LaserOff()
	{
		// Waits one frame so the cutout is rendered before the first laser is hidden.
		yield return new WaitForEndOfFrame();

		foreach (GameObject laser in LaserToOff)
		{
			laser.SetActive(false);
			// Total shutdown time is the laser count times waitTimeForLaserOff, e.g. 4 lasers at 1
			// s take 4 s, then HideCutout runs 1 s later.
			yield return new WaitForSeconds(waitTimeForLaserOff);
		}
		Invoke("HideCutout", 1.0f);
	}

	void Update()
	{

		// to hide the UI when player loses or game is over
		if (gamemanager.state != GAME_STATE.IDLE)
		{
			// Runs every frame for as long as the level is not IDLE.
			TimerUI.SetActive(false);
		}
	}

	IEnumerator TimerStart()
	{
		yield return new WaitForEndOfFrame();

		// Counts down inclusive of zero, so a value of 60 shows 61 ticks over about 61 seconds;
		// leaving IDLE stops the count.
		while (timerValue >= 0 && gamemanager.state==GAME_STATE.IDLE)
		{
			// timerValue is never reset, so a second start continues from where it stopped.
			timerText.text = timerValue.ToString();
			timerValue--;
			yield return new WaitForSeconds(1.0f);
		}

		// Only a timeout while still playing kills the player; a win or loss already in progress
		// is left alone.
		if (gamemanager.state == GAME_STATE.IDLE)
		{
			player_control.controller_3D.isAutoControled = true;
			// The smoke keeps its own height and takes only the player's x and z.
			SmokeEffect.transform.position = new Vector3(player_control.transform.position.x, SmokeEffect.transform.position.y, player_control.transform.position.z);
			SmokeEffect.SetActive(true);
			FindObjectOfType<PlayerContoller>().SetPlayerTrigger("Die");

			// to ensure player does not gets into clowns map
			Constant.clownReached = false;
			// The 5 second delay lets the death animation and smoke play before the fail screen.
			gamemanager.Invoke("OnLevelFail", 5);
		}
	}

}
