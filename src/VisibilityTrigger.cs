/*
 * Once this renderer becomes visible to a camera, waits invokeTime seconds. It then activates the
 * next object and deactivates the current one. If setPlayerFree is set, it also returns the player
 * to manual control with camera tilt resumed.
 */
using UnityEngine;

public class VisibilityTrigger : MonoBehaviour
{

	[SerializeField]
	private bool setPlayerFree;

	[SerializeField]
	private GameObject currentObj;

	[SerializeField]
	private GameObject nextObj;

	[SerializeField]
	private float invokeTime;

	void OnBecameVisible()
	{
		// Each time the object becomes visible again, another call is scheduled.
		Invoke("doAction", invokeTime);
	}

	private void doAction()
	{
		if (nextObj != null)
		{
			nextObj.SetActive(true);
		}

		if (currentObj != null)
		{
			currentObj.SetActive(false);
		}

		if (setPlayerFree)
		{
			//Analytics for Tutorial Trigger after checking the surroundings...
			GA_Manager.LogDesignEvent("Tutorial:Level1:Step2:Completed");
			FindObjectOfType<PlayerContoller>().ResumeCameraTilt();
			FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = false;
			FindObjectOfType<HintManager>().UpdateHint();
		}

	}
}
