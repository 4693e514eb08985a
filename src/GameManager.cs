/*
 * Keeps a single outcome in GAME_STATE. Fail, win and exit are each accepted only from IDLE, so
 * the first one wins and later calls do nothing. Fail and win also set timeScale to 0 and show HUD
 * panels.
 */
using UnityEngine;

public enum GAME_STATE
{
	IDLE, FAIL, COMPLETE, EXIT
}

public class GameManager : MonoBehaviour {

	public HUD mHud;
	public GAME_STATE state;
	private GameObject[] _npcList;

	public GameObject[] npcList{
		get
		{
			// The NPC list is found once on the first read and then cached. NPCs added later are
			// missed unless the setter replaces the list.
			if(_npcList==null)
			{
				_npcList = GameObject.FindGameObjectsWithTag(Constant.TAG.NPC);
			}
			return _npcList;
		}
		set
		{
			_npcList = value;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnLevelFail () {
		if(state == GAME_STATE.IDLE)
		{
			state = GAME_STATE.FAIL;
			Time.timeScale = 0;
			mHud.ShowLevelFail(0f);
			AlertModeOff ();
		}
	}
	
	public void OnLevelComplete () {
		if(state == GAME_STATE.IDLE)
		{
			state = GAME_STATE.COMPLETE;
			Time.timeScale = 0;
			// On levels 3 and 6, the rate-us panel shows first and the win panel after it.
			if(Constant.CurrLevel == 3 || Constant.CurrLevel == 6)
			{
				mHud.ShowRateUsPanel();
			}
			mHud.ShowLevelWin();
			AlertModeOff ();
		}
	}

	public void GameExit () {
		if(state == GAME_STATE.IDLE)
		{
			state = GAME_STATE.EXIT;
			AlertModeOff ();
		}
	}

	public void AlertModeOn()
	{
		FindObjectOfType<SoundManager>().startCCTVAlarm();
		mHud.enableAlertMode ();	
	}

	public void AlertModeOff()
	{
		bool anyDistracted = false;
		for(int i=0;i<npcList.Length;i++)
		{
			if(npcList[i].GetComponent<WayPointMovement>().isDistracted)
			{
				anyDistracted = true;
			}
		}
		// The alarm stays on while any NPC is distracted, unless the level has failed or been
		// completed.
		if(!anyDistracted || state == GAME_STATE.FAIL || state ==GAME_STATE.COMPLETE)
		{
			FindObjectOfType<SoundManager>().stopCCTVAlarm();
			mHud.disableAlertMode ();
		}
	}
}
