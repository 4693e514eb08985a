/*
 * Sweeps a camera's yaw back and forth. When a Target_Tag object enters its trigger and is in line
 * of sight, it sends the nearest unstunned NPC to investigate and turns on alert mode through
 * GameManager. The static stop flag halts every camera's sweep at once.
 */
using UnityEngine;

public class CCTV : MonoBehaviour
{
    public float movementSpeed = 2.0f;         // Speed of the rotation
    public float rotationLimit = 50.0f;        // Maximum rotation angle in degrees from the initial position

    public string Target_Tag;
    public GameObject pointForRaycast;
    public GameObject[] waypointMovement;

    public static bool shouldStopCameraMovement = false;
    private int nearest_NPC_wayPoint;
    private float feedForCameraMovement;

    public GameManager mGameManager;
    void Start()
    {
        if (mGameManager == null)
        {
            mGameManager = FindObjectOfType<GameManager>();
            Debug.Log("GameManager has been assigned.");
        }
        feedForCameraMovement = 0.0f;
    }
    void Update()
    {
        if (shouldStopCameraMovement == false)
        {
            feedForCameraMovement += Time.deltaTime;
            // Sets yaw absolutely, swinging between -rotationLimit and +rotationLimit degrees
            // around world yaw 0; with speed 2 one full cycle takes about 3.14 s, reaching 50
            // degrees at about 0.785 s.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.Sin(feedForCameraMovement * movementSpeed) * rotationLimit, transform.eulerAngles.z);
        }
    }
    public void OnTriggerEnter(Collider collision_obj)
    {
        if (collision_obj.gameObject.tag == Target_Tag)
        {
            // Casts up to 20 units toward a point 1 unit above the target's position; only a first
            // hit on a Target_Tag collider counts as seen.
            if (Physics.Raycast(pointForRaycast.transform.position,
                new Vector3(
                    collision_obj.gameObject.transform.position.x,
                    collision_obj.gameObject.transform.position.y + 1,
                    collision_obj.gameObject.transform.position.z) - pointForRaycast.transform.position, out var hit, 20f))
            {
                if (hit.collider.gameObject.tag == Target_Tag)
                {
                    nearest_NPC_wayPoint = -1;

                    waypointMovement = GameObject.FindGameObjectsWithTag(Constant.TAG.NPC);

                    // Seeds the search with index 0 only if that NPC is not stunned; -1 means no
                    // candidate yet.
                    if (waypointMovement.Length > 0)
                    {
                        NPC_Controller m_NPC_Controller = waypointMovement[0].GetComponent<NPC_Controller>();
                        if (!m_NPC_Controller.stunned)
                        {
                            nearest_NPC_wayPoint = 0;
                        }
                    }

                    // Each pass looks at index i + 1. It takes the first unstunned NPC as the
                    // candidate, then replaces the candidate with any unstunned NPC at least as
                    // close to the seen object, so ties go to the later index.
                    for (int i = 0; i < waypointMovement.Length - 1; i++)
                    {
                        if (nearest_NPC_wayPoint == -1)
                        {
                            NPC_Controller m_NPC_Controller = waypointMovement[i + 1].GetComponent<NPC_Controller>();
                            if (!m_NPC_Controller.stunned)
                            {
                                nearest_NPC_wayPoint = i + 1;
                            }
                        }

                        if (nearest_NPC_wayPoint != -1)
                        {
                            NPC_Controller m_NPC_Controller = waypointMovement[i + 1].GetComponent<NPC_Controller>();
                            if (!m_NPC_Controller.stunned)
                            {
                                float distance1 = CalculateDistanceFromCCTV(waypointMovement[nearest_NPC_wayPoint].transform.position, hit.collider.gameObject.transform.position);
                                float distance2 = CalculateDistanceFromCCTV(waypointMovement[i + 1].transform.position, hit.collider.gameObject.transform.position);
                                if (distance1 >= distance2)
                                {
                                    nearest_NPC_wayPoint = i + 1;
                                }
                            }
                        }
                    }
                    // Stays -1 when every NPC is stunned or none exists; then nothing is
                    // distracted and no alert starts.
                    if (nearest_NPC_wayPoint >= 0)
                    {
                        waypointMovement[nearest_NPC_wayPoint].GetComponent<WayPointMovement>().Distract(hit.transform.position);
                        mGameManager.AlertModeOn();
                    }
                }
            }
        }
    }
    float CalculateDistanceFromCCTV(Vector3 point1, Vector3 point2)
    {
        return Mathf.Abs(Vector3.Distance(point1, point2));
    }
}
