/*
 * Waypoint that, when an NPC enters, plays the reach animation and restarts the NPC's route after
 * waitTime. It then parks itself far away, re-enabling its collider after two seconds.
 */
using UnityEngine;

public class DistractWayPoint : WayPoint
{
    private void OnTriggerEnter(Collider collisionObj)
    {
       if(collisionObj.tag == Constant.TAG.NPC)
        {
            Debug.Log(collisionObj.name);
            GetComponent<Collider>().enabled = false;

            Animation_Controller m_Animation_Controller = collisionObj.GetComponent<Animation_Controller>();
            WayPointMovement m_WayPointMovement = collisionObj.GetComponent<WayPointMovement>();
            m_Animation_Controller.ChangeAnimationState(Animation_OnReach_WayPoint);
            m_WayPointMovement.redowayPointsMovementWithWait(waitTime);

            // Parking it at (100, 100, 100) with its collider off keeps the same NPC from
            // retriggering it on the spot.
            transform.position = Vector3.one * 100f;
            Invoke("ColliderEnable", 2f);
        }
    }
    void ColliderEnable()
    {
        GetComponent<Collider>().enabled = true;
    }
}
