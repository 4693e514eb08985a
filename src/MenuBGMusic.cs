/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class MenuBGMusic : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
