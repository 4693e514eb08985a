using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A guard: a tap on it fires the stun gun at it, and a hit puts it down for a while.
/// </summary>
public class NPC_Controller : MonoBehaviour
{
    public bool stunned;
    public NavMeshAgent NavAgent;
    public Animation_Controller npcAnimationController;

    void Awake()
    {
        NavAgent = GetComponent<NavMeshAgent>();
        npcAnimationController = GetComponent<Animation_Controller>();
    }

    public void Stunned(float time)
    {
        stunned = true;
        NavAgent.isStopped = true;
        npcAnimationController.SetTriggerOfAnimator(Constant.TRIGGERS.Stunn);
        Invoke("StandUp", time);
    }

    void StandUp()
    {
        stunned = false;
        NavAgent.isStopped = false;
        npcAnimationController.SetTriggerOfAnimator(Constant.TRIGGERS.StandUp);
    }

    void OnMouseDown()
    {
        FindObjectOfType<StunGun>().FireOnTarget(gameObject, this);
    }

    public void ForceMouseDownForTutorial()
    {
        OnMouseDown();
    }
}
