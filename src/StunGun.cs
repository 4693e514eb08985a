/*
 * Player stun gun. FireOnTarget acts only while aiming and while the HUD reports ammo left. It
 * stores the target, turns the player toward it, plays the shoot animation and sound, and resets
 * the HUD stun gun. Fire then uses that stored target to show the effect and stun it for
 * stunn_time, and hides the effect after half a second.
 */
using UnityEngine;
using DigitalRuby.LightningBolt;

public class StunGun : MonoBehaviour {

    [Tooltip("The Stunn Time Of NPC")]
    public float stunn_time;
    public GameObject Player;
    public GameObject Gun;
    public GameObject Stunn_effect;
    public LightningBoltScript lighting_script;
    public Animation_Controller anim_controller;
    NPC_Controller Target_Controller;
    float NPC_rehabilate_NavAgentSpeed;
    public bool is_aiming;
    public SoundManager soundManager;
    private HUD hud;

    // Use this for initialization
    void Start () {
        soundManager = FindObjectOfType<SoundManager>();
        Stunn_effect.SetActive(false);
        Gun.SetActive(false);
        hud = FindObjectOfType<HUD>();
    }
	
	
    public void ShowGun() {
        Gun.SetActive(true);
    }

    public void HideGun() {
        is_aiming = false;
        Gun.SetActive(false);
    }

    /// <summary>
    /// The first call sets is_aiming and raises IsAim. Later calls raise GunDown but keep is_aiming
    /// true, which only HideGun clears.
    /// </summary>
    public void TakeAim() {
        if (!is_aiming) {
            is_aiming = true;
            anim_controller.SetTriggerOfAnimator("IsAim");
        }
        else if(is_aiming) {
            anim_controller.SetTriggerOfAnimator("GunDown");
        }
    }

    public void FireOnTarget(GameObject tar,NPC_Controller tar_controller) {
        if (is_aiming && !hud.EmptyStunGun()) {
            lighting_script.EndObject = tar;
            Target_Controller = tar_controller;
            Player.transform.LookAt(tar.transform);
            // Keeps only the yaw from LookAt so the player never tilts toward a target above or
            // below.
            Player.transform.eulerAngles = new Vector3(0, Player.transform.eulerAngles.y, 0);
            anim_controller.SetTriggerOfAnimator("Shoot");
            soundManager.PlaySound(SoundManager.SoundEfect.STUN_GUN);
            hud.resetStunGun();
        }
    }

    public void Fire() {
        Stunn_effect.SetActive(true);
        // Target_Controller is set only by FireOnTarget, so Fire needs a successful FireOnTarget
        // first.
        Target_Controller.Stunned(stunn_time);
        Invoke("EffectsOff", 0.5f);
    }

    private void EffectsOff() {
        Stunn_effect.SetActive(false);
    }
}
