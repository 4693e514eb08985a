using UnityEngine;

/// <summary>
/// The Door State Types.
/// </summary>
public enum DOOR_STATE
{
	/// <summary>
	/// CLOSED stops the player from opening the door but still lets NPC and Penelope through;
	/// KEYDOOR requires a key.
	/// </summary>
	CLOSED,DEFAULT,KEYDOOR
}

/// <summary>
/// The Base Clas For All Kind of Doors.
/// Will be attached to every kind of door in the scene where there is possibility of door openings.
/// </summary>



public class Door : MonoBehaviour {
	
	//Script Attributes
	
	//references
	//componentWise
	protected SoundManager soundMgr;
	/// <summary>
	/// Only ever set to true, through SetDoorState(KEYDOOR).
	/// </summary>
	protected bool is_KeyRequired;
	protected bool is_DoorOpen;
	
	public GameObject LeftDoor_Obj,RightDoor_Obj;
	public int doorID;

	protected Inventory inventory;
	private DOOR_STATE currentDoorstate;
	
	//values...
	[TooltipAttribute("The Sliding Magnitude For Doors.")]
	public Vector3 sliding_magnitude_Vector;
	[TooltipAttribute("The Sliding Magnitude For Doors.")]
	public float Door_Sliding_time = 2f;
	
	//internals used in sliding doors
	private Vector3 openStateLdoor,openStateRdoor,closeStateLdoor,closeStateRdoor;
	
	//Script Attributes Done


	//Unity Callbacks
	void Start () {
		//reference initialized...
		soundMgr = FindObjectOfType<SoundManager>();
		//values Initialized to default..
		openStateLdoor.x = LeftDoor_Obj.transform.position.x + sliding_magnitude_Vector.x;
		// Only the left door's open position is computed; it is not used by the rotating open and
		// close.
		openStateLdoor.y = LeftDoor_Obj.transform.position.y + sliding_magnitude_Vector.y;
		openStateLdoor.z = LeftDoor_Obj.transform.position.z + sliding_magnitude_Vector.z;
		
		
		closeStateLdoor = LeftDoor_Obj.transform.position;
		
		// Requires an object tagged Inventory in the scene, or Start throws.
		inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
		is_DoorOpen = false;
	
	}

	void Update () {
		
	}

	public void OnTriggerEnter (Collider collidingObj)
	{
		// Without a key, NPC and Penelope always open the door; the player does only when the
		// state is not CLOSED.
		if(!is_DoorOpen && !is_KeyRequired && CanPass(collidingObj))
		{
			OpenDoor();

		}

		else if(!is_DoorOpen && is_KeyRequired && collidingObj.tag == Constant.TAG.PLAYER && 
		        currentDoorstate != DOOR_STATE.CLOSED &&
		        inventory.CheckKeyFromInventory(doorID))
		{
			// Cancels a pending close from an earlier exit so the door does not shut on the key
			// holder.
			CancelInvoke("CloseDoor");
			OpenDoor();
		}

	}

	private void DisablePopUp()
	{
		GameObject.Find ("TempHUD").GetComponent<TemporaryHUD> ().DisableImage ();
	}
 
	public void OnTriggerExit (Collider collidingObj)
	{
		if(is_DoorOpen)
		{
			if(CanPass(collidingObj))
			{
				// Closes one second after an eligible object leaves the trigger, unless OnTriggerStay
				// finds another still inside.
				Invoke("CloseDoor", 1f);

			}
		}

	}

	public void OnTriggerStay (Collider collidingObj)
	{
		// While one who would close the door on leaving is still inside, a close scheduled by
		// another's exit is cancelled.
		if(is_DoorOpen && CanPass(collidingObj))
		{
			CancelInvoke("CloseDoor");
		}
	}

	// Who opens the door without a key, and whose leaving closes it.
	private bool CanPass (Collider collidingObj)
	{
		return (collidingObj.tag == Constant.TAG.PLAYER && currentDoorstate != DOOR_STATE.CLOSED) ||
		       collidingObj.tag == Constant.TAG.NPC || collidingObj.tag == Constant.TAG.Penelope;
	}

	// PUBLIC MEMBERS

	public virtual void OpenDoor()
	{
		// Child colliders are turned off while the door is open so nothing collides with the
		// swinging leaves.
		disableColliders ();
		// The leaves swing in opposite directions in local space over one second.
		iTween.RotateTo(LeftDoor_Obj,iTween.Hash("rotation", new Vector3 (0, 90, 0), "time", 1f,"islocal",true));
		if(RightDoor_Obj)
			iTween.RotateTo(RightDoor_Obj,iTween.Hash("rotation", new Vector3 (0, -90, 0),"time",1f,"islocal",true));
			
		is_DoorOpen = true;

	}

	private void disableColliders()
	{
		foreach(Collider c in GetComponentsInChildren<Collider>())
		{
			// Skips the root's own collider, which is the trigger that detects entry and exit.
			if(c.gameObject != gameObject)
			{
				c.enabled = false;
			}
		}
	}

	private void EnableColliders()
	{
		foreach(Collider c in GetComponentsInChildren<Collider>())
		{
			if(c.gameObject != gameObject)
			{
				c.enabled = true;
			}
		}
	}

	private void ToggleDoorState()
	{
		if(is_DoorOpen)
			is_DoorOpen=false;
			
		else 
			is_DoorOpen=true;
	}
	
	public virtual void CloseDoor()
	{
			EnableColliders();
			iTween.RotateTo(LeftDoor_Obj,iTween.Hash("rotation", new Vector3 (0, 0, 0), "time", 1f,"islocal",true));
			if(RightDoor_Obj)
				iTween.RotateTo(RightDoor_Obj,iTween.Hash("rotation", new Vector3 (0, 0, 0),"time",1f,"islocal",true));
				
			is_DoorOpen = false;

	}
	
	
	  
	/// <summary>
	/// Changing state never clears is_KeyRequired, so a door set to KEYDOOR stays key-locked.
	/// </summary>
	public void SetDoorState(DOOR_STATE pState) {
		currentDoorstate = pState;
		switch(pState)
		{
		case DOOR_STATE.CLOSED:
		break;

		case DOOR_STATE.DEFAULT:
		
		break;
		case DOOR_STATE.KEYDOOR:
		is_KeyRequired = true;
		break;
		}
	}

	
}
