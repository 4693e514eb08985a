using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class TemporaryTrigger : MonoBehaviour
{	// This script is for all the triggers which are used to act as checkpoints for the player. This script helps in resuming the normal behavior of the player.

	protected HintManager hint;
	protected SoundManager soundMgr;
	public GameObject nextCheckPoint;
	[SerializeField]
	private WayPointMovement waypointMovement;
	public bool isLevelCompleted;
	protected PlayerContoller playr_control;

	// Use this for initialization
	void Start()
	{
		// Lookups run in Start, so a trigger entered before Start has run finds these fields null.
		hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
		playr_control = FindObjectOfType<PlayerContoller>();
		soundMgr = FindObjectOfType<SoundManager>();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public virtual void OnTriggerEnter(Collider collidingObj)
	{
		if (collidingObj.tag == Constant.TAG.PLAYER)
		{
			soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);									// This step is used to call the checkpoint sound in the sound manager for the trigger in the game
			// The waypoint reference is optional; when it is empty the trigger only plays the
			// sound, updates the hint and activates the next checkpoint.
			if (waypointMovement != null)
			{
				waypointMovement.enabled = true;													// This step is used to turn on the waypoint system for the individud. Waypoint system is used to specify the individuds path throughout the game. Enable it to turn on the pre scripted movement for the individual. 
			}
			hint.UpdateHint();                                                                      // This function is used to update the player about the next instructions. Hint manager is used for that purpose

			if (nextCheckPoint)
			{
				nextCheckPoint.SetActive(true);														// This step is used to show the next checkpoint the player is supposed to go to
			}

			// The level-complete screen is delayed 1 second and is invoked on the player
			// controller, so it still runs after this object is disabled below.
			if (isLevelCompleted)
			{
				playr_control.Invoke("ShowCompleteLevel", 1f);										// This step is used to check if the game has been completed by the player or not and performs according to it
			}
			// Disabling makes the trigger one-shot; it must come last, because an Invoke on this
			// object would be cancelled.
			gameObject.SetActive(false);															// This step is used to finally turn off the checkpoint system in the game that has been cleared.
		}
	}
}
