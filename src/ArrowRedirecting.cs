/*
 * When the player enters this trigger, points the player's arrow at newTarget, activates that
 * target if hidden, then deactivates itself so it fires only once.
 */
using UnityEngine;

public class ArrowRedirecting : MonoBehaviour
{
    [SerializeField]
    private Transform newTarget;
	public void OnTriggerEnter(Collider collidingObj)
	{
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            collidingObj.GetComponent<PlayerContoller>().myArrow.target = newTarget;
            if(!newTarget.gameObject.activeInHierarchy)
            {
                newTarget.gameObject.SetActive(true);
            }
            gameObject.SetActive(false);
        }
    }
}
