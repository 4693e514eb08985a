/*
 * Runs a timed laser hazard. Start launches a coroutine that, after startTimeDelay, switches the
 * beam, box collider and audio on for onTime and off for offTime while isActive holds. A player
 * touching the laser is put under auto control and sent the Die trigger, and the level fail is
 * scheduled four seconds later. enableLaser and disableLaser restart or stop the cycle.
 */
using System.Collections;
using UnityEngine;
public class LaserModule : MonoBehaviour
{
    public float startTimeDelay = 1.5f;

    public bool laserBool;
    public bool isActive;

    public GameObject laserBeam;

    public float onTime;
    public float offTime;

    private SoundManager soundMgr;

    /// <summary>
    /// Limits the hurt sound to the first player hit in this component's life; nothing resets it.
    /// </summary>
    private bool once = true;

    private void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        StartCoroutine(laserToggle());
    }
    public void OnTriggerEnter(Collider collidingObj)
    {

        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            Debug.Log("LaserTrigger");
            FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = true;
            FindObjectOfType<PlayerContoller>().SetPlayerTrigger("Die");
            // Only the sound is guarded; each entry still re-sends Die and schedules another
            // OnLevelFail.
            if (once) {
                soundMgr.PlaySound(SoundManager.SoundEfect.HURT_SOUND);
                once = false;
            }
            Constant.clownReached = false;
            FindObjectOfType<GameManager>().Invoke("OnLevelFail",4f);
        }
    }
    public void OnCollisionEnter(Collision collidingObj)
    {

        if (collidingObj.gameObject.tag == Constant.TAG.PLAYER)
        {
            Debug.Log("LaserTrigger");
            FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = true;
            FindObjectOfType<PlayerContoller>().SetPlayerTrigger("Die");
            if (once) {
                soundMgr.PlaySound(SoundManager.SoundEfect.HURT_SOUND);
                once = false;
            }
            Constant.clownReached = false;
            FindObjectOfType<GameManager>().Invoke("OnLevelFail",4f);
        }
    }
    void LaserOnOff()
    {
        laserBool = !laserBool;
        laserBeam.SetActive(laserBool);
    }

   
    IEnumerator laserToggle()
    {
        // isActive is read only after this delay and at each loop start, so clearing it ends the
        // cycle after the current off period; if it is false when Start runs, the laser never
        // cycles.
        yield return new WaitForSeconds(startTimeDelay);
        
        while (isActive)
        {

            laserBeam.SetActive(true);
            gameObject.GetComponent<BoxCollider>().enabled = true;
            gameObject.GetComponent<AudioSource>().enabled = true;
            yield return new WaitForSeconds(onTime);
            laserBeam.SetActive(false);
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = false;
            yield return new WaitForSeconds(offTime);
        }
    }

    public void enableLaser()
    {
        isActive = true;
        StartCoroutine(laserToggle());
        // The beam shows at once, but the collider stays off until the coroutine's delay ends.
        laserBeam.SetActive(true);
    }
    public void disableLaser()
    {
        isActive = false;
        StopAllCoroutines();
        laserBeam.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<AudioSource>().enabled = false;
    }



}
