using UnityEngine;

/// <summary>
/// Moves the player by the joystick's axes; while auto controlled the input is ignored and the
/// player walks forward at forwardMove.
/// </summary>
public class Controller3D : MonoBehaviour
{
    public bool isAutoControled;
    public float forwardMove;
    public float speed = 3f;

    void Update()
    {
        Vector3 move = isAutoControled ? transform.forward * forwardMove
            : new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        transform.position += move * speed * Time.deltaTime;
    }
}
