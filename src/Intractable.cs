/*
 * Base class for tappable objects: Start looks up shared scene services such as sound, HUD,
 * player, inventory and hints for subclasses, and a click or tap on the object's collider calls
 * the virtual Interact.
 */
using UnityEngine;


public class Intractable : MonoBehaviour
{

	protected GameObject playerCam;
	protected GameObject player;
  protected PlayerContoller playerControler;	
	protected Inventory inventoryManager;
	public int keyValue;
	public HUD hud;
    protected HintManager hintManager;
    protected SoundManager soundMgr;

    /// <summary>
    /// Subclasses that override Start must call base.Start, or these references stay null.
    /// </summary>
    protected virtual void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        hud = FindObjectOfType<HUD>();
        playerControler = FindObjectOfType<PlayerContoller>();
        player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        inventoryManager = FindObjectOfType<Inventory>();
        hintManager = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }
    protected virtual void Update()
    {

    }

    public virtual void Interact()
    {
        
    }

    // A tap on the pickup interacts with it.
    void OnMouseDown()
    {
        Interact();
    }
}
