/*
 * Ends the controls step of the first tutorial when the player enters. It advances the hint, swaps
 * the active checkpoints, puts the player under automatic control with camera tilt stopped, logs
 * analytics and hides the first child of the tutorial hand.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class TriggerForControls : MonoBehaviour
{	

	private HintManager hint;

	public GameObject currentCheckPoint;

	public GameObject nextCheckPoint;

	// Use this for initialization
	void Start ()
	{
		hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
	}

	public virtual void OnTriggerEnter(Collider collidingObj)
	{
		if (collidingObj.tag == Constant.TAG.PLAYER)
		{			
			hint.UpdateHint();

			if (nextCheckPoint)
			{
				nextCheckPoint.SetActive(true);
			}

			// The entering collider must carry a PlayerContoller, because its controller is used
			// here with no null check.
			collidingObj.GetComponent<PlayerContoller>().controller_3D.isAutoControled = true;
			collidingObj.GetComponent<PlayerContoller>().StopCameraTilt();

			if (currentCheckPoint)
			{
				currentCheckPoint.SetActive(false);
			}

			// Analytics for Controls
			GA_Manager.LogDesignEvent("Tutorial:Level1:Step1:Completed");
			// Analytics for Npc
			GA_Manager.LogDesignEvent("Tutorial:Level1:Step2:Start");

			if (GameObject.FindGameObjectWithTag(Constant.TAG.Level1TutorialHand).transform.GetChild(0))
			{
				GameObject.FindGameObjectWithTag(Constant.TAG.Level1TutorialHand).transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
}
