// Stand-in for the iTween animation library (iTween.Hash, iTween.MoveBy), as its MoveSample.cs uses it.
using System;
using System.Collections;
using UnityEngine;

// MoveBy adds an iTween component that moves the object on the frame loop. Arguments (keys in any case):
// "amount" (Vector3) and/or "x", "y", "z"; "time" (seconds, default 1); "delay" (seconds);
// "looptype" "none" | "loop" | "pingPong"; "easetype" e.g. "linear", "easeInOutExpo" (default "easeOutExpo").
public class iTween : MonoBehaviour
{
    Vector3 amount;
    float time = 1f, delay, elapsed, applied;
    string loopType = "none";
    Func<float, float> ease;
    bool backwards, done;

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs key/value pairs");
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        object v;
        Vector3 amount = Arg(args, "amount", out v) ? (Vector3)v : new Vector3(0, 0, 0);
        if (Arg(args, "x", out v)) amount = new Vector3(Convert.ToSingle(v), amount.y, amount.z);
        if (Arg(args, "y", out v)) amount = new Vector3(amount.x, Convert.ToSingle(v), amount.z);
        if (Arg(args, "z", out v)) amount = new Vector3(amount.x, amount.y, Convert.ToSingle(v));
        iTween t = target.AddComponent<iTween>();
        t.amount = amount;
        if (Arg(args, "time", out v)) t.time = Math.Max(0f, Convert.ToSingle(v));
        if (Arg(args, "delay", out v)) t.delay = Math.Max(0f, Convert.ToSingle(v));
        if (Arg(args, "looptype", out v)) t.loopType = v.ToString();
        t.ease = Ease(Arg(args, "easetype", out v) ? v.ToString() : "easeOutExpo");
    }

    void Update()
    {
        if (done) return;
        float dt = Time.deltaTime;
        if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
        elapsed += dt;
        while (elapsed >= time)
        {
            MoveTo(backwards ? 0f : 1f);
            if (Is("loop")) { transform.position -= amount; applied = 0; }
            else if (Is("pingpong")) backwards = !backwards;
            else { done = true; Destroy(this); return; }
            if (time <= 0) { elapsed = 0; return; }
            elapsed -= time;
        }
        float p = elapsed / time;
        MoveTo(backwards ? ease(1 - p) : ease(p));
    }

    // Moves by the part of the amount not applied yet, so other movement of the object adds up with this one.
    void MoveTo(float fraction)
    {
        transform.position += amount * (fraction - applied);
        applied = fraction;
    }

    bool Is(string loop)
    {
        return string.Equals(loopType, loop, StringComparison.OrdinalIgnoreCase);
    }

    static bool Arg(Hashtable args, string key, out object value)
    {
        foreach (DictionaryEntry e in args)
            if (e.Key is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) { value = e.Value; return true; }
        value = null;
        return false;
    }

    // easeIn<Family>, easeOut<Family>, easeInOut<Family> for quad, cubic, quart, quint, sine, expo, circ; or linear.
    static Func<float, float> Ease(string name)
    {
        string n = name.ToLowerInvariant();
        if (n == "linear") return t => t;
        string family = n.StartsWith("easeinout") ? n.Substring(9) : n.StartsWith("easein") ? n.Substring(6) : n.StartsWith("easeout") ? n.Substring(7) : "";
        Func<float, float> fin;
        switch (family)
        {
            case "quad": fin = t => t * t; break;
            case "cubic": fin = t => t * t * t; break;
            case "quart": fin = t => t * t * t * t; break;
            case "quint": fin = t => t * t * t * t * t; break;
            case "sine": fin = t => 1f - (float)Math.Cos(t * Math.PI / 2); break;
            case "expo": fin = t => t <= 0 ? 0f : t >= 1 ? 1f : (float)Math.Pow(2, 10 * (t - 1)); break;
            case "circ": fin = t => 1f - (float)Math.Sqrt(Math.Max(0, 1 - t * t)); break;
            default: return Ease("easeOutExpo");
        }
        if (n.StartsWith("easeinout")) return t => t < 0.5f ? fin(2 * t) / 2 : 1 - fin(2 - 2 * t) / 2;
        if (n.StartsWith("easein")) return fin;
        return t => 1 - fin(1 - t);
    }
}
