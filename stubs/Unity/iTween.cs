// Stand-in of the iTween plug-in (its called members only): MoveTo, ScaleTo and RotateAdd really move,
// scale and turn the transform over "time" after "delay", driven by the stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInBack, easeOutBack, easeOutExpo, easeInOutExpo }

    enum Kind { Move, Scale, Rotate }

    class Tween
    {
        public GameObject target;
        public Kind kind;
        public Vector3 from, to;
        public float time, delay, elapsed;
        public bool local;
        public EaseType ease;
        public Hashtable args;
        public bool begun;
        public Vector3 last;
    }

    static readonly List<Tween> tweens = new List<Tween>();
    static bool hooked;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd argument count drops the last argument here, whereas iTween's Hash logs an error
        // and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float F(Hashtable h, string key, float fallback) { return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : fallback; }

    static void Add(GameObject target, Kind kind, Hashtable h)
    {
        if (target == null) return;
        if (!hooked) { hooked = true; Engine.Tick += Update; }
        // Only islocal, time, delay, easetype and x, y, z are read. Other keys, such as
        // oncomplete, are ignored here, whereas iTween acts on them.
        tweens.Add(new Tween
        {
            target = target, kind = kind, args = h, local = h.ContainsKey("islocal") && (bool)h["islocal"],
            time = F(h, "time", 1f), delay = F(h, "delay", 0f),
            ease = h.ContainsKey("easetype") ? (EaseType)h["easetype"] : EaseType.easeOutExpo,
        });
    }

    /// <summary>The start and end are taken when the delay is over, as iTween does.</summary>
    static void Begin(Tween tw)
    {
        Transform t = tw.target.transform;
        Hashtable h = tw.args;
        tw.begun = true;
        tw.from = tw.kind == Kind.Scale ? t.localScale : tw.kind == Kind.Rotate ? Vector3.zero : tw.local ? t.localPosition : t.position;
        tw.to = tw.kind == Kind.Rotate
            ? new Vector3(F(h, "x", 0), F(h, "y", 0), F(h, "z", 0))
            : new Vector3(F(h, "x", tw.from.x), F(h, "y", tw.from.y), F(h, "z", tw.from.z));
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args); }
    public static void RotateAdd(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args); }
    public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

    static float Ease(EaseType ease, float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
            default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    static void Update()
    {
        foreach (Tween tw in tweens.ToArray())
        {
            if (tw.target == null) { tweens.Remove(tw); continue; }
            if (!tw.target.activeInHierarchy) continue;
            tw.elapsed += Time.deltaTime;
            if (tw.elapsed < tw.delay) continue;
            if (!tw.begun) Begin(tw);
            float p = tw.time <= 0 ? 1 : Mathf.Clamp01((tw.elapsed - tw.delay) / tw.time);
            Transform t = tw.target.transform;
            Vector3 v = tw.from + (tw.to - tw.from) * Ease(tw.ease, p);
            if (tw.kind == Kind.Scale) t.localScale = v;
            else if (tw.kind == Kind.Move) { if (tw.local) t.localPosition = v; else t.position = v; }
            else
            {
                t.localRotation = t.localRotation * Quaternion.Euler(v - tw.last);
                tw.last = v;
            }
            if (p >= 1) tweens.Remove(tw);
        }
    }
}
