/*
 * Runs a visible countdown that blinks a red beeper. If the countdown reaches zero before the
 * player triggers this checkpoint, it raises the alarm and sends a guard to the player. Triggering
 * it stops the countdown and plays a password animation; on timers it shows the green beeper, then
 * enables the dress pickup and hides this object's parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClosetAlarmOff : CheckPoint
{
    [SerializeField]
    private Text counterText;
    [SerializeField]
    private int count = 60;

    [SerializeField]
    private GameObject BathroomGuard;
    [SerializeField]
    private GameObject ParticlesOnDress;
    [SerializeField]
    private Collider dressCollider;
    [SerializeField]
    private Transform PlayerPositionAtEnterPassword;
    private Quaternion angleToLookDoorUnlockMachine;

    public GameObject redBeeper;
    public GameObject greenBeeper;
    public GameObject counter;

    bool MachineDisabled;
    private void Awake()
    {
        counterText.text = count.ToString();
        StartCoroutine(CounterManager());
    }
    /// <summary>
    /// Each loop takes one second, half off and half on, so a count of 60 lasts about 60 s; a count
    /// of 0 skips the loop and raises the alarm after the first frame unless already disabled.
    /// </summary>
    IEnumerator CounterManager()
    {   
        yield return new WaitForEndOfFrame();
        // MachineDisabled is checked only between iterations, so the count can drop once more
        // after the player acts.
        while (count > 0 && !MachineDisabled)
        {
            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(false);

            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(true);

            count--;
            counterText.text = count.ToString();
        }
        if (!MachineDisabled)
        {
            GetComponent<AudioSource>().enabled = false;
            soundMgr.startCCTVAlarm();
            AlertGuard();
            counter.SetActive(false);


        }
    }
    private void AlertGuard()
    {
        BathroomGuard.SetActive(true);
        player_control.controller_3D.isAutoControled = true;
        BathroomGuard.GetComponentInChildren<WayPointMovement>().Distract(player_control.transform.position);
    }
    public override void PerformAction()
    {
        base.PerformAction();
        player_control.transform.position = PlayerPositionAtEnterPassword.position;
        iTween.RotateTo(player_control.gameObject, PlayerPositionAtEnterPassword.eulerAngles, 0.1f);
        MachineDisabled = true;
        Invoke("ChangeBeeper", 6f);

        player_control.GetComponent<Animation_Controller>().SetTriggerOfAnimator("EnterPassword");
        Invoke("ShowLevelEndCheckPoint", 7f);
    }

    void ShowLevelEndCheckPoint()
    {
        hintManager.UpdateHint ();
        dressCollider.enabled = true;
        ParticlesOnDress.SetActive(true);
        player_control.EndCheckPointAction ();
        transform.parent.gameObject.SetActive(false);
    }
    private void ChangeBeeper()
    {
        counter.SetActive(false);
        Destroy(redBeeper);
        greenBeeper.SetActive(true);
    }
}
