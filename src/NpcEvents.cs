/*
 * Shows and hides an NPC's perfume and pan props, both hidden at Start; each method checks for
 * null, so either prop may be left unassigned.
 */
using UnityEngine;

public class NpcEvents : MonoBehaviour
{
    [SerializeField]
    GameObject Perfume;
    [SerializeField]
    GameObject pan;
    // Start is called before the first frame update
    void Start()
    {
        if(Perfume != null)
        {
            Perfume.SetActive(false);
        }
        if(pan != null)
        {
            pan.SetActive(false);
        }
    }

    public void ShowPerfume()
    {
        if (Perfume != null)
        {
            Perfume.SetActive(true);
        }
    }

    /// <summary>
    /// waitTime is in seconds; HidePerfume is invoked by its name as a string, so renaming it
    /// breaks the delay.
    /// </summary>
    public void HidePerfumeWithTime(int waitTime)
    {
        Invoke("HidePerfume", waitTime);
    }

    void HidePerfume()
    {
        if (Perfume != null)
        {
            Perfume.SetActive(false);
        }
    }

    void ShowPan()
    {
        if (pan != null)
        {
            pan.SetActive(true);
        }
    }

    void HidePan()
    {
        if (pan != null)
        {
            pan.SetActive(false);
        }
    }
}
