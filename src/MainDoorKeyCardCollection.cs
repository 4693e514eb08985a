/*
 * When the tool action completes, hides the configured object, ends the player's checkpoint action
 * and logs a tutorial-step analytics event.
 */
using UnityEngine;

public class MainDoorKeyCardCollection : Tool
{

    [SerializeField]
    GameObject currentObj;

    public override void OnActionCompleted()
    {
        base.OnActionCompleted();
        currentObj.SetActive(false);
        player.GetComponent<PlayerContoller>().EndCheckPointAction();
        GA_Manager.LogDesignEvent("Tutorial:Level1:Step5:Completed"); 
    }
}
