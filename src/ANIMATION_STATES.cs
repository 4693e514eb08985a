/// <summary>
/// The animator's "State" values; Animation_Controller sends the integer value.
/// </summary>
public enum ANIMATION_STATES
{
    IDLE, WALK
}
