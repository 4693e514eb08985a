using UnityEngine;

public class ConstantRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Ten reverse turns per 120 s, one every 12 s; linear avoids pauses.
        iTween.RotateBy(gameObject,iTween.Hash("y",-10,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.loop, "time", 120f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
