/*
 * Holds an inspector-assigned array of pan objects and has no behaviour.
 */
using UnityEngine;

public class PanScript : MonoBehaviour
{
    [SerializeField]
    GameObject[] pans;
}
