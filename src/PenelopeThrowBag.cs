/*
 * When an object tagged as Penelope enters this trigger, the hint advances and the trigger
 * disables itself so it fires only once. The NPC then plays its throw animation, and 1.5 seconds
 * later the carried bag is hidden and the bag on the bed is shown.
 */
using UnityEngine;

public class PenelopeThrowBag : MonoBehaviour {

    private HintManager hint;
    [SerializeField]
    GameObject PenelopeBag;
    [SerializeField]
    GameObject BagOnBed;
    [SerializeField]
    GameObject mobilePhoneOnBed;
    [SerializeField]
    Animation_Controller npcAnimController;

    private void Start() {
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }

    public void OnTriggerEnter(Collider collidingObj) {
        if(collidingObj.tag == Constant.TAG.Penelope) {
            hint.UpdateHint();
            this.GetComponent<Collider>().enabled = false;
            npcAnimController.SetTriggerOfAnimator("ThrowPurse");
            Invoke("Throw", 1.5f);
        }
    }

    void Throw() {
        PenelopeBag.SetActive(false);
        BagOnBed.SetActive(true);
    }
}
