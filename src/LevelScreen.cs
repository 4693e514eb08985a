/*
 * A level-select button that, whenever enabled, compares its index with the saved unlock index:
 * lower is open, higher is locked and unclickable, equal is open and marked selected.
 */
using UnityEngine;

public class LevelScreen : MonoBehaviour {

    public int index;

    public GameObject locked, selected;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	void OnEnable () {

        // Example: with an unlock index of 3, buttons 0 to 2 are open, 3 is selected, and 4 upward
        // are locked.
        if(index<PreferenceManager.getLevelLockingIndex())
        {
            locked.SetActive(false);
            selected.SetActive(false);
            gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        else if(index > PreferenceManager.getLevelLockingIndex())
        {
            locked.SetActive(true);
            selected.SetActive(false);
            gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
        else if( index == PreferenceManager.getLevelLockingIndex())
        {
            selected.SetActive(true);
            locked.SetActive(false);
            gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
    }

    void Update ()
    {

    }
}
