/// <summary>
/// How TutorialHandMovement animates the hand.
/// </summary>
public enum MovementType
{
    Move, Scale
}
