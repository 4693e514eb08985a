/*
 * Starts the stun gun tutorial when an NPC or Penelope reaches this trigger. It shows the HUD,
 * advances the hint, swaps the tutorial camera for the tutorial object and freezes the NPC.
 */
using UnityEngine;

public class PlayerMovementZero : MonoBehaviour {

    [SerializeField]
    GameObject cameraForStunTutorial;
    [SerializeField]
    GameObject stunnGunTutorial;

    public void OnTriggerEnter(Collider collidingObj) {
        if (collidingObj.tag == Constant.TAG.NPC || collidingObj.tag == Constant.TAG.Penelope) {
            FindObjectOfType<HUD>().HUD_Items.SetActive(true);
            FindObjectOfType<HintManager>().UpdateHint();
            cameraForStunTutorial.SetActive(false);
            stunnGunTutorial.SetActive(true);
            // Both speeds go back to 1 in StunGunTutorial.HideHandOnGuard.
            FindObjectOfType<NPC_Controller>().NavAgent.speed = 0;
            FindObjectOfType<NPC_Controller>().npcAnimationController.animatorController.speed = 0;
        }
    }

}//class
