// Stand-in for the iTween plug-in, written from its callers, not the plug-in's code: each tween is a
// component on its object that moves or turns it evenly over its time (every ease is linear). A new
// tween of the same kind on an object replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, loop }

    bool turns, local, loops;
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => Begin(target, false, false, position, time, false);

    /// <summary>
    /// Reads only position or y, plus time; other keys iTween honours, such as easetype, delay or
    /// oncomplete, are ignored here.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        Vector3 to = args.ContainsKey("position") ? (Vector3)args["position"] : new Vector3(p.x, Number(args["y"]), p.z);
        Begin(target, false, false, to, Number(args["time"]), false);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) => Begin(target, true, false, rotation, time, false);

    public static void RotateTo(GameObject target, Hashtable args) =>
        Begin(target, true, args["islocal"] is true, (Vector3)args["rotation"], Number(args["time"]), false);

    /// <summary>"y" counts whole turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = Begin(target, true, false, Vector3.zero, Number(args["time"]), args["loopType"] is LoopType.loop);
        tween.to = tween.from + new Vector3(0, Number(args["y"]) * 360, 0);
    }

    static float Number(object value) => System.Convert.ToSingle(value);

    static iTween Begin(GameObject target, bool turns, bool local, Vector3 to, float time, bool loops)
    {
        foreach (iTween running in target.GetComponents<iTween>()) if (running.turns == turns) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.turns = turns;
        tween.local = local;
        tween.loops = loops;
        tween.time = time;
        tween.from = tween.Value;
        tween.to = turns ? tween.from + new Vector3(Turn(tween.from.x, to.x), Turn(tween.from.y, to.y), Turn(tween.from.z, to.z)) : to;
        return tween;
    }

    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    Vector3 Value
    {
        get => !turns ? transform.position : local ? transform.localEulerAngles : transform.eulerAngles;
        set
        {
            if (!turns) transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.eulerAngles = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? System.Math.Min(1f, elapsed / time) : 1f;
        Value = from + (to - from) * t;
        if (t < 1) return;
        if (loops) elapsed = 0;
        else Destroy(this);
    }
}
