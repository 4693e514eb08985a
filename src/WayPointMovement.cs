/*
 * Runs a patrol coroutine that sends the NavMeshAgent to each waypoint in turn, waits until its
 * remaining distance is within reachDistance, plays the stop's arrival state, waits its waitTime
 * and moves on, wrapping to the first. Enabling the component starts that coroutine. Distract
 * stops both the patrol and any pending end of a distraction before sending the agent to the
 * tagged DistractWayPoint. After its wait, redowayPointsMovementWithWait clears the distraction,
 * restarts the patrol only if the component is enabled, and turns alert mode off through
 * GameManager either way.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks a guard or Penelope along its waypoints while enabled. A distraction sends it to a point
/// instead; DistractWayPoint resumes the patrol.
/// </summary>
public class WayPointMovement : MonoBehaviour
{
    public WayPoint[] wayPoints = new WayPoint[0];
    public bool isDistracted;
    public float reachDistance = 0.1f;

    private NavMeshAgent agent;
    private Animation_Controller animationController;
    private IEnumerator patrol;
    private IEnumerator ending;
    /// <summary>
    /// Kept across restarts, so a resumed patrol heads for the stop it had not yet finished.
    /// </summary>
    private int current;

    void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        animationController = GetComponent<Animation_Controller>();
    }

    void OnEnable()
    {
        StartPatrol();
    }

    void StartPatrol()
    {
        patrol = Patrol();
        StartCoroutine(patrol);
    }

    IEnumerator Patrol()
    {
        while (wayPoints.Length > 0)
        {
            WayPoint point = wayPoints[current];
            agent.SetDestination(point.transform.position);
            animationController.ChangeAnimationState(ANIMATION_STATES.WALK);
            while (agent.remainingDistance > reachDistance)
            {
                yield return null;
            }
            animationController.ChangeAnimationState(point.Animation_OnReach_WayPoint);
            yield return new WaitForSeconds(point.waitTime);
            // With two stops the index goes 0, 1, 0.
            current = (current + 1) % wayPoints.Length;
        }
    }

    /// <summary>
    /// Moves the scene's DistractWayPoint to the point and walks there.
    /// </summary>
    public void Distract(Vector3 point)
    {
        isDistracted = true;
        if (patrol != null)
        {
            StopCoroutine(patrol);
        }
        if (ending != null)
        {
            StopCoroutine(ending);
        }
        GameObject.FindGameObjectWithTag(Constant.TAG.DISTRACT_WAY_POINT).transform.position = point;
        agent.SetDestination(point);
        animationController.ChangeAnimationState(ANIMATION_STATES.WALK);
    }

    public void redowayPointsMovementWithWait(float wait)
    {
        ending = EndDistraction(wait);
        StartCoroutine(ending);
    }

    IEnumerator EndDistraction(float wait)
    {
        yield return new WaitForSeconds(wait);
        isDistracted = false;
        if (enabled)
        {
            StartPatrol();
        }
        FindObjectOfType<GameManager>().AlertModeOff();
    }
}
