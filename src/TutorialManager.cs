using UnityEngine;

/// <summary>
/// OBSOLETE
/// </summary>
public class TutorialManager : MonoBehaviour
{
}
