using UnityEngine;

public class DoorManager : MonoBehaviour {

	public Door[] envDoors;

	/// <summary>
	/// To provide Doors State for Different Floors i-e Uping the stairs and Coming to first floor.
	/// </summary>
	/// <param name="pDoorState">Array of Doors Start</param>
	public void setDoorState(DOOR_STATE[] pDoorState)
	{
		// Applies states by index, so pDoorState must not be longer than envDoors.
		for(int i=0;i<pDoorState.Length;i++)
		{
			envDoors[i].SetDoorState(pDoorState[i]);
		}
	}

	public void OpenSpecificDoor(int doorID)
	{
		// doorID is 1-based, so ID 1 is envDoors[0]; 0 or less throws.
		envDoors [doorID - 1].OpenDoor ();
	}

}
