using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{

	// a bool turned on to delete all data used for play testing
	public bool deletePref;

	// Use this for initialization
	void Start()
	{
		if (deletePref)
		{
			// Wipes every saved preference before anything else reads them, so the main menu
			// starts from a fresh state.
			PlayerPrefs.DeleteAll();
		}

		GA_Manager.LogDesignEvent("Splash");
		// Loading runs in Start, so the splash scene lasts only one frame.
		SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
	}
}
