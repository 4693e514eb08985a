using UnityEngine;

/// <summary>
/// The player: its arrow, movement and follow camera, which checkpoints take over and hand back.
/// </summary>
public class PlayerContoller : MonoBehaviour
{
    public Arrow myArrow;
    public Controller3D controller_3D;
    public LookCam lookcam;
    public Renderer selfMeshRenderer;

    public void SetLookCamCheckPointTransform(Transform checkPointView)
    {
        lookcam.checkPointView = checkPointView;
        controller_3D.forwardMove = 0;
    }

    /// <summary>
    /// Gives back control, the arrow and the follow camera.
    /// </summary>
    public void EndCheckPointAction()
    {
        controller_3D.isAutoControled = false;
        controller_3D.forwardMove = 0;
        myArrow.gameObject.SetActive(true);
        lookcam.checkPointView = null;
    }

    public void StopCameraTilt()
    {
        lookcam.canTilt = false;
    }

    public void ResumeCameraTilt()
    {
        lookcam.canTilt = true;
    }

    public void SetPlayerTrigger(string triggerName)
    {
        GetComponent<Animation_Controller>().SetTriggerOfAnimator(triggerName);
    }

    // Called by name through Invoke.
    void ShowCompleteLevel()
    {
        FindObjectOfType<GameManager>().OnLevelComplete();
    }

    void EndSelfieAction()
    {
        EndCheckPointAction();
    }
}
