// Stand-in for the Tapdaq ad service: no ad is ever loaded; each call logs what it would show.
using UnityEngine;

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    public bool IsVideoAdLoaded => false;

    public void ShowVideo()
    {
        Debug.Log("Ads: no video ad is loaded");
    }
}

public class TapdaqHandler : MonoBehaviour
{
    public void ShowPHCrossPromotion(int level)
    {
        Debug.Log("Ads: cross-promotion after level " + level);
    }
}
