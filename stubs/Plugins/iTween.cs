// Stand-in for the iTween plugin: Hash, and ValueTo with from, to, time, easetype and onupdate, run on the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutSine, easeOutExpo }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Calls the onupdate method on the target's behaviours each frame with the eased value.
    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        EaseType ease = args["easetype"] is EaseType e ? e : EaseType.easeOutExpo;
        string onUpdate = args["onupdate"] as string;
        float elapsed = 0f;
        Engine.tickers.Add(() =>
        {
            if (target == null) return false;
            elapsed += Time.deltaTime;
            float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
            if (onUpdate != null) target.SendMessage(onUpdate, from + (to - from) * Ease(ease, t));
            return t < 1f;
        });
    }

    static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            default: return t;
        }
    }
}
