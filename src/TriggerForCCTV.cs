using UnityEngine;

public class TriggerForCCTV : MonoBehaviour
{
	// This step is use to define the next object for the Trigger for CCTV
	[SerializeField]
	private GameObject nextObj;

	// This step is use to define the current object for the Trigger for CCTV
	[SerializeField]
	private GameObject currentObj;

	// This step is use to define the camera for CCTV View for the Trigger for CCTV
	[SerializeField]
	private GameObject camForCCTVView;

	public void OnTriggerEnter(Collider collidingObj)
	{
		if (collidingObj.tag == Constant.TAG.PLAYER)
		{
			GA_Manager.LogDesignEvent("Tutorial:Level1:Step4:Start");
			// Disabling the collider stops a second entry from restarting the CCTV sequence.
			GetComponent<Collider>().enabled = false;
			camForCCTVView.SetActive(true);
			// Player input is locked while the CCTV camera shows; Continue gives control back.
			FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = true;
			FindObjectOfType<HintManager>().UpdateHint();
			/* After the instructions are presented,the camera moves towards the target
			   to let it be clear to the player about the camera */
			Invoke("Continue", 3.5f);
		}
	}

	public void Continue()
	{
		GA_Manager.LogDesignEvent("Tutorial:Level1:Step4:Completed");
		FindObjectOfType<HintManager>().UpdateHint();
		nextObj.SetActive(true);
		camForCCTVView.SetActive(false);
		currentObj.SetActive(false);
		FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = false;
	}
}
