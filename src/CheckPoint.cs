/*
 * Base for trigger checkpoints. When the player enters and any required key is in the inventory,
 * it disables its own collider, hides its particle and runs the overridable PerformAction. Start
 * looks up the sound, hint, inventory and player objects that subclasses use.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool Is_dependant;
    public int dependance_id;

    public Transform CheckPointCameraTransform;
    protected PlayerContoller player_control;
    protected HintManager hintManager;
    public GameObject relatedParticle;
    Inventory inventory;
    protected SoundManager soundMgr;

    [SerializeField]
    protected bool ShouldArrowChangedAfterPerformFunctionality = false;
    [SerializeField]
    protected Transform arrowTarget = null;

    void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();

        hintManager = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
        inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
        player_control = FindObjectOfType<PlayerContoller>();

    }


    public void OnTriggerEnter(Collider collidingObj)
	{
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            // With Is_dependant false the key check is skipped; otherwise dependance_id must pass
            // the inventory check, or nothing happens and the checkpoint stays armed.
            if (!Is_dependant || (Is_dependant && inventory.CheckKeyFromInventory(dependance_id)))
            {
                if (relatedParticle)
                {
                    relatedParticle.SetActive(false);
                }
                // Disabling the collider before acting keeps the checkpoint from firing twice.
                GetComponent<Collider>().enabled = false;
               PerformAction();
            }	
        }

	}

    public virtual void PerformAction()
    {
        if (player_control == null)
        {
            return;
        }

        player_control.myArrow.gameObject.SetActive(false);
        player_control.SetLookCamCheckPointTransform(CheckPointCameraTransform);
        player_control.controller_3D.isAutoControled = true;
        // Optionally retargets the arrow, activating the new target if hidden; the arrow itself
        // remains hidden here.
        if (ShouldArrowChangedAfterPerformFunctionality)
        {
            player_control.myArrow.target = arrowTarget;
            if(!arrowTarget.gameObject.activeInHierarchy)
            {
                arrowTarget.gameObject.SetActive(true);
            }
        }
     }
}
