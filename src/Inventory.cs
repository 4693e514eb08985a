/*
 * Records collected key ids in a dictionary; adding ignores duplicates, and the check reports
 * whether an id was ever added.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
   public Dictionary<int,bool> DoorKeys = new Dictionary<int,bool>();
	
	public void AddKeyToInventory(int keyId)
	{
    if (!DoorKeys.ContainsKey(keyId))
    {
       	DoorKeys.Add(keyId,true);
    }	
  }						 

  public bool CheckKeyFromInventory(int keyId)
	{
    if (DoorKeys.ContainsKey(keyId))
    {
       return true;
	  }
	  return false;
  }								 

	private void Start()
	{

    
	}

	private void Update()
	{

	}
}
