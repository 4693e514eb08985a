/*
 * Drives the stun gun tutorial's hand prompts by polling each frame. The first time the StunGun
 * reports aiming, it logs a step, advances the hint and moves the hand from the button to the
 * guard. The first mouse press after that hides the hand, lets the frozen NPC move and animate
 * again at speed 1, and forces its mouse-down handling.
 */
using UnityEngine;
using DigitalRuby.LightningBolt;

public class StunGunTutorial : MonoBehaviour {

    [SerializeField]
    GameObject HandForStunBtn;
    [SerializeField]
    GameObject HandForStunGuard;

    NPC_Controller npcController;
    private bool hasAim;
    private bool hasShoot;
    private StunGun stungun;

    void Start () {
        hasAim = false;
        stungun = FindObjectOfType<StunGun>();
        npcController = FindObjectOfType<NPC_Controller>();
    }

    void LateUpdate () {
        if (stungun.is_aiming && !hasAim) {
            GA_Manager.LogDesignEvent("Tutorial:Level3:Step2");
            FindObjectOfType<HintManager>().UpdateHint();
            hasAim = true;           
            ShowHandOnGuard();
            
        }
        if (hasAim && !hasShoot && Input.GetMouseButtonDown(0)) {
            hasShoot = true;
            HideHandOnGuard();
            npcController.ForceMouseDownForTutorial();           
        }
        
    }

    public void ShowHandOnGuard() {
        HandForStunBtn.SetActive(false);
        HandForStunGuard.SetActive(true);
    }

    public void HideHandOnGuard() {       
        npcController.NavAgent.speed = 1;
        npcController.npcAnimationController.animatorController.speed = 1;
        HandForStunGuard.SetActive(false); 
    }

} //class
