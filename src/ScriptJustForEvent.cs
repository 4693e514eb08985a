using UnityEngine;

public class ScriptJustForEvent : MonoBehaviour
{

	// Use this for initialization
	void OnEnable ()
	{
		// Logs once each time this object is enabled, so reactivating it logs the step again.
		GA_Manager.LogDesignEvent("Tutorial:Level3:Step3");
	}
}
