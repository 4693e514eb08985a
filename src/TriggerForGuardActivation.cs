using UnityEngine;

/// <summary>
/// Level1 - After Onion Soup picked up & Head back to chef kitchen trigger.
/// </summary>
public class TriggerForGuardActivation : CheckPoint
{
/// <summary>
/// Reference for the next Game Object
/// </summary>
[SerializeField]
private GameObject nextObj;
/// <summary>
/// Reference for the Guard NPC
/// </summary>
[SerializeField]
private WayPointMovement npc_Guard;

/// <summary>
/// Performs the action.
/// </summary>
public override void PerformAction()
{
base.PerformAction();
hintManager.UpdateHint();

//Analytics for Level 1 - Chef Attack
GA_Manager.LogDesignEvent("Tutorial:Level1:Step3:Start");
// The guard starts patrolling and the next object appears 1.5 seconds after the hint updates.
Invoke("AfterActionPerform", 1.5f);
}

private void AfterActionPerform()
{
npc_Guard.enabled = true;
nextObj.SetActive(true);
}
}
