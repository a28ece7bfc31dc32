// Replacement for iTween, the tweening library the garage uses (not served by any registry), written
// from its callers: a tween is a component on its target that the frame loop advances.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeOutBack }

    Hashtable args;
    float elapsed;
    Vector3 scaleFrom;

    // Keys in any case, values of any type, in pairs.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args).scaleFrom = target.transform.localScale;

    static iTween Launch(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        return tween;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static float Ease(object type, float from, float to, float t)
    {
        // A missing easetype gives linear here, unlike iTween, whose default is easeOutExpo; a
        // name outside these four makes Enum.Parse throw.
        EaseType ease = type is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true) : type is EaseType e ? e : EaseType.linear;
        float c = to - from;
        switch (ease)
        {
            case EaseType.easeInQuad: return from + c * t * t;
            case EaseType.easeOutQuad: return from - c * t * (t - 2);
            case EaseType.easeOutBack: { const float s = 1.70158f; t -= 1; return from + c * (t * t * ((s + 1) * t + s) + 1); }
            default: return from + c * t;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0), time = Number("time", 1);
        if (elapsed < delay) return;
        float t = time <= 0 ? 1 : Math.Min((elapsed - delay) / time, 1);
        object ease = args["easetype"];
        // Without a from key, the tween scales using only the x, y and z keys here, and iTween's
        // scale key is ignored.
        if (args.ContainsKey("from"))
        {
            float value = Ease(ease, Number("from", 0), Number("to", 0), t);
            if (args["onupdate"] is string update) gameObject.SendMessage(update, value);
        }
        else
            transform.localScale = new Vector3(Ease(ease, scaleFrom.x, Number("x", scaleFrom.x), t),
                Ease(ease, scaleFrom.y, Number("y", scaleFrom.y), t), Ease(ease, scaleFrom.z, Number("z", scaleFrom.z), t));
        if (t < 1) return;
        Destroy(this);
        if (args["oncomplete"] is string complete) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(complete);
    }

    // The point at that fraction of a Catmull-Rom curve through the points, the ends held in place.
    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        int sections = path.Length - 1;
        float u = Math.Clamp(percent, 0, 1) * sections;
        int i = Math.Min((int)Math.Floor(u), sections - 1);
        u -= i;
        Vector3 a = path[Math.Max(i - 1, 0)].position, b = path[i].position, c = path[i + 1].position, d = path[Math.Min(i + 2, sections)].position;
        return 0.5f * ((-a + 3 * b - 3 * c + d) * (u * u * u) + (2 * a - 5 * b + 4 * c - d) * (u * u) + (c - a) * u + 2 * b);
    }

    public static void PutOnPath(GameObject target, Transform[] path, float percent) => PutOnPath(target.transform, path, percent);

    public static void PutOnPath(Transform target, Transform[] path, float percent) => target.position = PointOnPath(path, percent);

    public static void DrawPath(Transform[] path, Color color)
    {
        Gizmos.color = color;
        int lines = (path.Length - 1) * 4;
        for (int i = 0; i < lines; i++) Gizmos.DrawLine(PointOnPath(path, (float)i / lines), PointOnPath(path, (float)(i + 1) / lines));
    }
}
