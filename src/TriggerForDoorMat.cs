using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TriggerForDoorMat : CheckPoint
{
/// <summary>
/// Collider for the mat gameobject.
/// </summary>
[SerializeField]
private Collider matCollider;
/// <summary>
/// UI for the Trigger reference
/// </summary>
[SerializeField]
private GameObject UI;
/// <summary>
/// Performs the action.
/// </summary>
public override void PerformAction()
{
base.PerformAction();
matCollider.enabled = true;
// The UI appears 2 seconds later, after the base checkpoint action has started.
Invoke("EnableUI", 2f);
hintManager.UpdateHint();

//Analytics for Level 1 - Chef Attack
GA_Manager.LogDesignEvent("Tutorial:Level1:Step5:Start");
}

void EnableUI()
{
UI.SetActive(true);
}
}
