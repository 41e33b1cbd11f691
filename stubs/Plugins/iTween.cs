// Stand-in for the iTween tweening library (an outside Unity script): a small working replacement
// written from this game's calls. Each call adds an iTween component to the target GameObject that
// steps in Update by Time.deltaTime (game time, so Time.timeScale 0 freezes it) and removes itself
// when done. Argument keys and ease names are read in any case; numbers may be int, float or double.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Value, MoveTo, MoveBy, ScaleTo, FadeTo, AudioTo, PunchScale, ShakePosition }

    // Every tween still running, so that Stop can find all of those on one object.
    static readonly List<iTween> running = new List<iTween>();

    Kind kind;
    Hashtable args;          // the caller's arguments, keys in lower case
    GameObject target;
    string ease;
    float delay, duration, elapsed;
    bool started, done;

    // Taken when the tween starts (after its delay).
    Vector3 from3, to3;
    bool maskX = true, maskY = true, maskZ = true;   // the axes this tween writes
    float fromF, toF;
    Vector3[] points;        // MoveTo along a path: the start position, then each path point
    float[] reach;           // distance along the path at each point

    // ---- the calls ----

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.FadeTo); }
    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, args, Kind.AudioTo); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }

    /// <summary>Removes every tween running on target, without callbacks.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in running.ToArray())
        {
            if (tween != null && !tween.done && tween.target == target)
            {
                tween.done = true;
                Destroy(tween);
            }
        }
        running.RemoveAll(t => t == null || t.done);
    }

    /// <summary>Editor drawing of a path: nothing to draw here.</summary>
    public static void DrawPath(Transform[] path) { }

    static void Launch(GameObject target, Hashtable callerArgs, Kind kind)
    {
        Hashtable args = new Hashtable();
        foreach (DictionaryEntry entry in callerArgs) args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;

        iTween tween = target.AddComponent<iTween>();
        tween.target = target;
        tween.kind = kind;
        tween.args = args;
        tween.delay = args.Contains("delay") ? Num(args["delay"]) : 0f;
        tween.duration = args.Contains("time") ? Num(args["time"]) : 1f;
        tween.ease = args.Contains("easetype") ? args["easetype"].ToString().ToLowerInvariant() : "linear";

        running.RemoveAll(t => t == null || t.done);
        running.Add(tween);
    }

    // ---- running ----

    void Update()
    {
        if (done) return;
        if (!running.Contains(this)) running.Add(this);   // a copy made by Instantiate
        float dt = Time.deltaTime;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f) return;
            dt = -delay;          // the part of this frame left after the delay
            BeginTween();
            started = true;
        }
        elapsed += dt;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        ApplyTween(t);
        if (t >= 1f) FinishTween();
    }

    void BeginTween()
    {
        Transform tr = target.transform;
        switch (kind)
        {
            case Kind.Value:
                fromF = Num(args["from"]);
                toF = Num(args["to"]);
                break;
            case Kind.MoveTo:
                from3 = tr.position;
                if (args.Contains("path")) BuildPath();
                else to3 = Goal(from3);
                break;
            case Kind.MoveBy:
                from3 = tr.position;
                to3 = from3 + Goal(Vector3.zero);
                break;
            case Kind.ScaleTo:
                from3 = tr.localScale;
                to3 = Goal(from3);
                break;
            case Kind.PunchScale:
                from3 = tr.localScale;
                to3 = Goal(Vector3.zero);
                break;
            case Kind.ShakePosition:
                from3 = tr.position;
                to3 = Goal(Vector3.zero);
                break;
            case Kind.FadeTo:
                fromF = GetAlpha();
                toF = Num(args["alpha"]);
                break;
            case Kind.AudioTo:
                fromF = target.audio.volume;
                toF = Num(args["volume"]);
                break;
        }
        // A path at a speed takes as long as its length needs.
        if (points != null && args.Contains("speed")) duration = reach[reach.Length - 1] / Num(args["speed"]);
    }

    void ApplyTween(float t)
    {
        bool end = t >= 1f;
        float e = end ? 1f : Ease(ease, t);
        Transform tr = target.transform;
        switch (kind)
        {
            case Kind.Value:
                if (args.Contains("onupdate")) target.SendMessage(Str("onupdate"), end ? toF : fromF + (toF - fromF) * e);
                break;
            case Kind.MoveTo:
            case Kind.MoveBy:
                tr.position = Masked(tr.position, end ? to3 : points != null ? OnPath(e) : from3 + (to3 - from3) * e);
                break;
            case Kind.ScaleTo:
                tr.localScale = Masked(tr.localScale, end ? to3 : from3 + (to3 - from3) * e);
                break;
            case Kind.PunchScale:
                // A wobble that starts outward and dies away, back at the start at the end.
                tr.localScale = Masked(tr.localScale, end ? from3 : from3 + to3 * (Mathf.Sin(t * Mathf.PI * 6f) * (1f - t)));
                break;
            case Kind.ShakePosition:
                Vector3 jolt = new Vector3(Random.Range(-1f, 1f) * to3.x, Random.Range(-1f, 1f) * to3.y, Random.Range(-1f, 1f) * to3.z);
                tr.position = Masked(tr.position, end ? from3 : from3 + jolt * (1f - t));
                break;
            case Kind.FadeTo:
                SetAlpha(end ? toF : fromF + (toF - fromF) * e);
                break;
            case Kind.AudioTo:
                target.audio.volume = end ? toF : fromF + (toF - fromF) * e;
                break;
        }
    }

    void FinishTween()
    {
        done = true;
        running.Remove(this);
        Destroy(this);
        if (!args.Contains("oncomplete")) return;
        GameObject receiver = args["oncompletetarget"] as GameObject;
        (ReferenceEquals(receiver, null) ? target : receiver).SendMessage(Str("oncomplete"));
    }

    // ---- helpers ----

    static float Num(object o) { return System.Convert.ToSingle(o); }

    string Str(string key) { return args[key].ToString(); }

    // The goal vector: the Vector3 "amount", else start with the axes "x", "y", "z" that are
    // given replaced; only those axes are then written.
    Vector3 Goal(Vector3 start)
    {
        if (args["amount"] is Vector3 amount) return amount;
        Vector3 goal = start;
        if (args.Contains("x")) goal.x = Num(args["x"]);
        if (args.Contains("y")) goal.y = Num(args["y"]);
        if (args.Contains("z")) goal.z = Num(args["z"]);
        maskX = args.Contains("x");
        maskY = args.Contains("y");
        maskZ = args.Contains("z");
        return goal;
    }

    Vector3 Masked(Vector3 current, Vector3 value)
    {
        if (maskX) current.x = value.x;
        if (maskY) current.y = value.y;
        if (maskZ) current.z = value.z;
        return current;
    }

    void BuildPath()
    {
        List<Vector3> list = new List<Vector3>();
        list.Add(from3);
        foreach (Transform t in (Transform[])args["path"]) list.Add(t.position);
        points = list.ToArray();
        reach = new float[points.Length];
        for (int i = 1; i < points.Length; i++) reach[i] = reach[i - 1] + Vector3.Distance(points[i - 1], points[i]);
        to3 = points[points.Length - 1];
    }

    // The point at fraction f of the path's length (f may overshoot with a back ease).
    Vector3 OnPath(float f)
    {
        if (points.Length == 1) return points[0];
        float d = f * reach[reach.Length - 1];
        for (int i = 1; i < points.Length; i++)
        {
            if (d <= reach[i] || i == points.Length - 1)
            {
                float segment = reach[i] - reach[i - 1];
                float k = segment > 0f ? (d - reach[i - 1]) / segment : 1f;
                return points[i - 1] + (points[i] - points[i - 1]) * k;
            }
        }
        return to3;
    }

    float GetAlpha()
    {
        if (target.guiTexture != null) return target.guiTexture.color.a;
        if (target.guiText != null) return target.guiText.material.color.a;
        if (target.renderer != null) return target.renderer.material.color.a;
        return 1f;
    }

    void SetAlpha(float alpha)
    {
        if (target.guiTexture != null)
        {
            Color c = target.guiTexture.color;
            c.a = alpha;
            target.guiTexture.color = c;
        }
        else if (target.guiText != null)
        {
            Material m = target.guiText.material;
            Color c = m.color;
            c.a = alpha;
            m.color = c;
        }
        else if (target.renderer != null)
        {
            Material m = target.renderer.material;
            Color c = m.color;
            c.a = alpha;
            m.color = c;
        }
    }

    // Eased fraction for t in 0..1; a name not known here runs linear.
    static float Ease(string name, float t)
    {
        const float back = 1.70158f;
        switch (name)
        {
            case "easeinquad": return t * t;
            case "easeoutquad": return t * (2f - t);
            case "easeinoutquad": return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case "easeoutsine": return Mathf.Sin(t * Mathf.PI / 2f);
            case "easeinback": return t * t * ((back + 1f) * t - back);
            case "bounce": return Bounce(t);
            default: return t;
        }
    }

    // Falls to 1 and bounces back up three times, each bounce lower.
    static float Bounce(float t)
    {
        const float k = 7.5625f, w = 2.75f;
        if (t < 1f / w) return k * t * t;
        if (t < 2f / w) { t -= 1.5f / w; return k * t * t + 0.75f; }
        if (t < 2.5f / w) { t -= 2.25f / w; return k * t * t + 0.9375f; }
        t -= 2.625f / w;
        return k * t * t + 0.984375f;
    }
}
