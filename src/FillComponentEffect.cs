using UnityEngine;

/// <summary>
/// Has no behaviour yet; attaching it changes nothing.
/// </summary>
public class FillComponentEffect : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
    }
}
