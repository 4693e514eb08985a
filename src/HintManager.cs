using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level's hints one after another; Constant.HintCount is the next one.
/// </summary>
public class HintManager : MonoBehaviour
{
    public Text hintText;
    public string[] hints = new string[0];

    void Awake()
    {
        Constant.HintCount = 0;
    }

    public void UpdateHint()
    {
        // Past the last hint the last one stays shown.
        if (Constant.HintCount < hints.Length)
        {
            hintText.text = hints[Constant.HintCount];
            Constant.HintCount++;
        }
    }
}
