// Stand-in for the LeanTween plug-in, written from its callers, not the plug-in's code: each tween
// is a component on its object that moves its local X or scales it evenly, looping as set.
using UnityEngine;

public enum LeanTweenType { linear, pingPong }

public static class LeanTween
{
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Vector3 p = gameObject.transform.localPosition;
        return LTDescr.Begin(gameObject, false, p, new Vector3(to, p.y, p.z), time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        LTDescr.Begin(gameObject, true, gameObject.transform.localScale, to, time);
}

/// <summary>A running tween: linear loops start over, pingPong goes back and forth.</summary>
public class LTDescr : MonoBehaviour
{
    bool scales, ignoreTimeScale;
    LeanTweenType loopType;
    Vector3 from, to;
    float time, elapsed;

    internal static LTDescr Begin(GameObject gameObject, bool scales, Vector3 from, Vector3 to, float time)
    {
        LTDescr tween = gameObject.AddComponent<LTDescr>();
        tween.scales = scales;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        return tween;
    }

    public LTDescr setIgnoreTimeScale(bool ignore)
    {
        ignoreTimeScale = ignore;
        return this;
    }

    public LTDescr setLoopType(LeanTweenType type)
    {
        loopType = type;
        return this;
    }

    /// <summary>Units a second, in place of the duration.</summary>
    public LTDescr setSpeed(float speed)
    {
        time = (to - from).magnitude / speed;
        return this;
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = elapsed / time % (loopType == LeanTweenType.pingPong ? 2 : 1);
        if (t > 1) t = 2 - t;
        Vector3 value = from + (to - from) * t;
        if (scales) transform.localScale = value;
        else transform.localPosition = value;
    }
}
