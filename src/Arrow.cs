/*
 * Makes an object trail the player horizontally at the offset it had at Start, keeping its own
 * height, and turns only its yaw toward target.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public Transform target;
    public GameObject player;
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - player.transform.position;
    }
    void Update()
    {
        if (player != null)
        {
            transform.position = new Vector3(
                player.transform.position.x + offset.x,
                transform.position.y,
                player.transform.position.z + offset.z
            );
        }
        if (target != null)
        {
            transform.LookAt(target);
            // Zeroes pitch and roll so the object stays level.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
    }
}
