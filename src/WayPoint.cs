using UnityEngine;

/// <summary>
/// A patrol stop: the state played on arrival and the seconds spent there.
/// </summary>
public class WayPoint : MonoBehaviour
{
    public ANIMATION_STATES Animation_OnReach_WayPoint;
    public float waitTime;
}
