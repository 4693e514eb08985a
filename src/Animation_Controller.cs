/*
 * Stores the current animation state and copies it into the Animator's integer parameter "State"
 * as its enum number; also fires named Animator triggers.
 */
using UnityEngine;

public class Animation_Controller : MonoBehaviour    
{
    
    //Animation Attributes...
    public Animator animatorController;
    public ANIMATION_STATES Curr_State;
    //Animation Attributes Done..
    
    //Change AnimationState
    public void ChangeAnimationState(ANIMATION_STATES newState)
    {
        Curr_State = newState;
        animatorController.SetInteger("State", (int)newState);
    }

	public void SetTriggerOfAnimator(string triggerName)
	{
		animatorController.SetTrigger (triggerName);
	}
}
