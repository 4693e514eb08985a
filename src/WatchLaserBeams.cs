/*
 * When the player enters, plays a sound, advances the hint and shows a cutaway camera for 2 s.
 * During that time the player is auto-controlled, the HUD is hidden and CCTV movement stops, and
 * all three are then restored. The trigger disables itself, so it fires once.
 */
using UnityEngine;

public class WatchLaserBeams : TemporaryTrigger {

	[SerializeField]
	private GameObject cutoutCam;

	public override void OnTriggerEnter (Collider collidingObj)
	{
		if(collidingObj.tag == Constant.TAG.PLAYER)
		{
			soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
			hint.UpdateHint();
			if(nextCheckPoint)
			{
				nextCheckPoint.SetActive(true);
			}
			cutoutCam.SetActive(true);
			collidingObj.GetComponent<PlayerContoller>().controller_3D.isAutoControled = true;
			Invoke("cutoutCamoff",2f);
			FindObjectOfType<HUD>().HUD_Items.SetActive(false);
			CCTV.shouldStopCameraMovement = true;
			GetComponent<Collider>().enabled = false;
		}
	}

	private void cutoutCamoff()
	{
		FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = false;
		CCTV.shouldStopCameraMovement = false;
		FindObjectOfType<HUD>().HUD_Items.SetActive(true);
		cutoutCam.SetActive(false);
	}
}
