using UnityEngine;

/// <summary>
/// The camera that follows the player at its look angle (yaw) and tilt, or holds a checkpoint's
/// view while one is set.
/// </summary>
public class LookCam : MonoBehaviour
{
    public Transform target;
    public float m_LookAngle;
    public float m_TiltAngle;
    public bool canTilt = true;
    public Transform checkPointView;

    void LateUpdate()
    {
        if (checkPointView)
        {
            transform.position = checkPointView.position;
            transform.eulerAngles = checkPointView.eulerAngles;
            return;
        }
        m_LookAngle += Input.GetAxis("Mouse X");
        if (canTilt)
        {
            m_TiltAngle += Input.GetAxis("Mouse Y");
        }
        transform.position = target.position;
        transform.eulerAngles = new Vector3(m_TiltAngle, m_LookAngle, 0);
    }
}
