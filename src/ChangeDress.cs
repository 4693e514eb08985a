/*
 * Checkpoint that snaps the player into place and plays a spiral effect, then on timers swaps the
 * player's texture and enables the selfie checkpoint.
 */
using UnityEngine;

public class ChangeDress : CheckPoint
{
    [SerializeField]
    private GameObject PlayerPositionAtEnterPassword;
    [SerializeField]
    private GameObject SelfieCheckPoint;
    [SerializeField]
    private GameObject SpiralParticleEffect;
    [SerializeField]
    private Texture SophieDressTexture;

    public override void PerformAction()
    {
        base.PerformAction();
        player_control.transform.position = PlayerPositionAtEnterPassword.transform.position;
        iTween.RotateTo(player_control.gameObject, PlayerPositionAtEnterPassword.transform.eulerAngles, 0.1f);
        SpiralParticleEffect.SetActive(true);
        // Invoke calls by method name, so renaming EffectEnd or SelfieCheckPointEnable silently
        // stops these; the 1.5 s effect ends a second before control returns.
        Invoke("EffectEnd", 1.5f);
        Invoke("SelfieCheckPointEnable", 2.5f);
    }
    private void EffectEnd()
    {
        hintManager.UpdateHint ();
        SpiralParticleEffect.SetActive(false);
        player_control.selfMeshRenderer.material.mainTexture = SophieDressTexture;
    }
    private void SelfieCheckPointEnable()
    {
        player_control.EndCheckPointAction();
        SelfieCheckPoint.SetActive(true);
    }
}
