/*
 * A checkpoint action that swaps the player for a climbing figure for three seconds, then restores
 * the player at a preset position and rotation and ends the checkpoint action.
 */
using UnityEngine;

public class EnterThroughWindow : CheckPoint
{
    [SerializeField]
    GameObject ClimbingGirl;

   [SerializeField]
    Transform playerPositionAfterClimb;
    public override void PerformAction()
    {
        base.PerformAction();
        ClimbingGirl.SetActive(true);
        player_control.gameObject.SetActive(false);
        // AfterClimb is invoked by its name as a string, so renaming that method silently breaks
        // the delayed return.
        Invoke("AfterClimb", 3);
    }

    void AfterClimb()
    {
        hintManager.UpdateHint();
        ClimbingGirl.SetActive(false);
        player_control.gameObject.SetActive(true);
        player_control.transform.position = playerPositionAfterClimb.transform.position;
        player_control.transform.eulerAngles = playerPositionAfterClimb.transform.eulerAngles;
        player_control.EndCheckPointAction();
        player_control.lookcam.m_LookAngle = 225;
        
	}
}
