/*
 * Selfie spot for the player. About 1.5 seconds after entry, the player's animator freezes, a
 * flash sound plays and the selfie UI appears. One second later the whole game pauses with a time
 * scale of 0. Share, or SelfieDone directly, resumes time, restores the animator and hides the UI.
 * On level-ending spots it also asks the player controller to end the selfie and show the
 * completion screen.
 */
using UnityEngine;

public class SelfiePoint : MonoBehaviour {

    [SerializeField]
    GameObject SelfieUIEffect;
    [SerializeField]
    GameObject SelfiePoint3DEffects;
    [SerializeField]
    Transform CamFocusPoint;
    [SerializeField]
    Transform PlayerPositionAtSelfiePoint;
    [SerializeField]
    Texture2D selfieToShare;
    private HintManager hint;
    private PlayerContoller playr_control;
    [SerializeField]
    bool isLevelCompleteOnSelfie;
    [SerializeField]
    bool IsSelfieWithPenelopeMobile;
    [SerializeField]
    bool shouldCCTVmovementStop = true;

    private void Start() {
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }

    public void OnTriggerEnter(Collider collidingObj) {
        if(collidingObj.tag == Constant.TAG.PLAYER) {
            hint.UpdateHint();
            SelfiePoint3DEffects.SetActive(false);
            // The controller is cached here because ShowSelfieEffect and SelfieDone use it later,
            // so both need the player to have entered first.
            playr_control = collidingObj.GetComponent<PlayerContoller>();
            this.GetComponent<Collider>().enabled = false;
            Invoke("ShowSelfieEffect", 1.5f);
        }
    }

    public void ShowSelfieEffect() {
        playr_control.GetComponent<Animator>().speed = 0;
        FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.CAMERA_FLASH);
        SelfieUIEffect.SetActive(true);
        Invoke("TimeZero", 1);
    }

    private void TimeZero(){
        Time.timeScale = 0;
    }

    public void Share() {
        Constant.ShareImage(Constant.PLAYSTOR_RATEUS,"Sophie Adventure", selfieToShare);
        // Invoke runs on scaled time, so the selfie's pause must end first.
        Time.timeScale = 1;
        Invoke("SelfieDone", 1f);
    }

    public void SelfieDone() {
        Time.timeScale = 1;
        playr_control.GetComponent<Animator>().speed = 1;
        SelfieUIEffect.SetActive(false);
        if(isLevelCompleteOnSelfie) {
            // The 0.8 and 1 second delays let the selfie action end before the level-complete
            // screen shows.
            playr_control.Invoke("EndSelfieAction", 0.8f);
            playr_control.Invoke("ShowCompleteLevel", 1f);
        }
        else {
            Debug.Log(string.Empty);
        }
    }
}
