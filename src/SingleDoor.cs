/*
 * Slides one door leaf with iTween over Door_Sliding_time, adding sliding_magnitude_Vector to its
 * current position to open and subtracting it to close.
 */
using UnityEngine;

public class SingleDoor : Door
{

	public override void OpenDoor()
	{
		is_DoorOpen = true;
		iTween.MoveTo(LeftDoor_Obj,new Vector3(LeftDoor_Obj.transform.position.x+sliding_magnitude_Vector.x,
		                                       LeftDoor_Obj.transform.position.y+sliding_magnitude_Vector.y,
		                                       LeftDoor_Obj.transform.position.z+sliding_magnitude_Vector.z),
		              Door_Sliding_time);		
	}

	public override void CloseDoor()
	{
		is_DoorOpen = false;
		// The target is taken from where the leaf is now, so an opening slide of x 0 to 2 followed
		// by this close slide brings it back to 0.
		iTween.MoveTo(LeftDoor_Obj,new Vector3(LeftDoor_Obj.transform.position.x-sliding_magnitude_Vector.x,
		                                       LeftDoor_Obj.transform.position.y-sliding_magnitude_Vector.y,
		                                       LeftDoor_Obj.transform.position.z-sliding_magnitude_Vector.z),
		              Door_Sliding_time);	
	}

}
