/*
 * Deactivates its own object on wake when Constant.CurrLevel is 14.
 */
using UnityEngine;

public class DisableNext : MonoBehaviour
{
    void Awake()
    {
        if(Constant.CurrLevel == 14)
        {
            this.gameObject.SetActive(false);
        }
    }
}
