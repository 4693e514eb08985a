/*
 * A checkpoint action that snaps the player to a set position and turns them to its rotation over
 * a tenth of a second. After five seconds it shows the selfie module and ends the checkpoint
 * action.
 */
using UnityEngine;

public class UseSpray : CheckPoint
{

	[SerializeField]
	private Transform PlayerPositionAtSprayUse;
	[SerializeField]
	private GameObject selfieModule;


	public override void PerformAction()
	{
		base.PerformAction();
		hintManager.UpdateHint();
		player_control.transform.position = PlayerPositionAtSprayUse.position;
		iTween.RotateTo(player_control.gameObject, PlayerPositionAtSprayUse.eulerAngles, 0.1f);
		Invoke("ShowSelfieModule", 5.0f);
	}

	private void ShowSelfieModule()
	{
		selfieModule.SetActive(true);
		player_control.EndCheckPointAction();
	}
}
