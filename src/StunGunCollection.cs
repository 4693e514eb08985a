/*
 * Collectible stun gun tool. Interacting runs the base Tool behaviour, logs the tutorial step and
 * swaps the first washroom guard for the second. One second later it sets up the stun tutorial
 * through fields inherited from Tool: it hides the HUD items, enables the tutorial camera and stun
 * gun button, and places the player at the tutorial spot under automatic control, looking at the
 * focus point.
 */
using UnityEngine;

public class StunGunCollection : Tool {

    public GameObject WashroomGuard1;
    public GameObject WashroomGuard2;
    public GameObject stunnGunTutorial;
    public GameObject cameraForStunTutorial;
    public GameObject playerPositionAtStunTurotial;
    public GameObject cameraFocusPointAtStunTutorial;

    public override void Interact() {
        base.Interact();
        GA_Manager.LogDesignEvent("Tutorial:Level3:Step1");
        WashroomGuard1.SetActive(false);
        WashroomGuard2.SetActive(true);
        Invoke("cameraForStunEnable",1);
    }

    void cameraForStunEnable() {
        hud.HUD_Items.SetActive(false);
        cameraForStunTutorial.SetActive(true);
        hud.EnableStunGunBtn();
        player.transform.position = playerPositionAtStunTurotial.transform.position;
        player.transform.eulerAngles = playerPositionAtStunTurotial.transform.eulerAngles;
        playerControler.SetLookCamCheckPointTransform(cameraFocusPointAtStunTutorial.transform);
        playerControler.controller_3D.isAutoControled = true;
    }

    void EnableMyCollider() {
        GetComponent<Collider>().enabled = true;
        cameraForStunTutorial.SetActive(true);
    }

}//class
