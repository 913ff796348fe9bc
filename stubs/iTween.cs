// Stand-in for the iTween tweening library: linear moves and rotations stepped by the host clock. Not the project's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class iTween
{
    /// <summary>
    /// Only linear exists here, and Make never reads an easetype argument, so every tween in this
    /// stub runs linearly, unlike iTween, whose default ease is easeOutExpo.
    /// </summary>
    public enum EaseType
    {
        linear,
    }

    enum Kind { Move, Rotate }

    class Tween
    {
        public GameObject go;
        public Kind kind;
        public bool local, started;
        public float? x, y, z;
        public Vector3 from, to;
        public float time, delay;
        public double elapsed;
        public int createdFrame;
        public string oncomplete;
        public GameObject target;
        public object completeParams;
    }

    static readonly List<Tween> s_tweens = new List<Tween>();

    static iTween()
    {
        UnityEngine.Engine.frameHooks.Add(Step);
        UnityEngine.Engine.resetHooks.Add(s_tweens.Clear);
    }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        // With an odd count this stub logs and still returns the complete pairs, whereas iTween
        // logs the error and returns null.
        if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: odd number of arguments");
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(Make(target, args, Kind.Move));

    // Puts the given axes at once, then tweens back to where the object was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        var t = Make(target, args, Kind.Move);
        Vector3 here = Get(t), there = Apply(here, t);
        t.from = there;
        t.to = here;
        t.started = true;
        Set(t, there);
        Add(t);
    }

    // Turns the given number of full turns about each axis over the time.
    public static void RotateBy(GameObject target, Hashtable args) => Add(Make(target, args, Kind.Rotate));

    static Tween Make(GameObject go, Hashtable raw, Kind kind)
    {
        if (go is null) throw new ArgumentNullException(nameof(go));
        var a = new Dictionary<string, object>();
        foreach (DictionaryEntry e in raw) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        // Arguments such as speed, easetype or looptype are ignored here, though iTween honours
        // them, so passing speed in place of time still gives a one-second tween in this stub.
        var t = new Tween
        {
            go = go,
            kind = kind,
            x = Num(a, "x"), y = Num(a, "y"), z = Num(a, "z"),
            time = Num(a, "time") ?? 1f,
            delay = Num(a, "delay") ?? 0f,
            local = a.TryGetValue("islocal", out var l) && l is bool b && b,
            oncomplete = a.TryGetValue("oncomplete", out var oc) ? oc as string : null,
            target = a.TryGetValue("oncompletetarget", out var tg) ? tg as GameObject : null,
            completeParams = a.TryGetValue("oncompleteparams", out var p) ? p : null,
            createdFrame = Time.frameCount,
        };
        if (kind == Kind.Move && a.TryGetValue("position", out var pos) && pos is Vector3 v) { t.x = v.x; t.y = v.y; t.z = v.z; }
        return t;
    }

    static float? Num(Dictionary<string, object> a, string key)
        => a.TryGetValue(key, out var v) && v != null ? Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture) : (float?)null;

    // A new tween of the same kind on an object replaces the running one.
    static void Add(Tween t)
    {
        s_tweens.RemoveAll(o => ReferenceEquals(o.go, t.go) && o.kind == t.kind);
        s_tweens.Add(t);
    }

    static Vector3 Get(Tween t)
        => t.kind == Kind.Rotate ? t.go.transform.m_localEuler : t.local ? t.go.transform.localPosition : t.go.transform.position;

    static void Set(Tween t, Vector3 v)
    {
        if (t.kind == Kind.Rotate) t.go.transform.m_localEuler = v;
        else if (t.local) t.go.transform.localPosition = v;
        else t.go.transform.position = v;
    }

    static Vector3 Apply(Vector3 v, Tween t)
        => t.kind == Kind.Rotate
            ? new Vector3(v.x + (t.x ?? 0) * 360f, v.y + (t.y ?? 0) * 360f, v.z + (t.z ?? 0) * 360f)
            : new Vector3(t.x ?? v.x, t.y ?? v.y, t.z ?? v.z);

    static void Step(float dt)
    {
        ExceptionDispatchInfo first = null;
        foreach (var t in s_tweens.ToArray())
        {
            if (!s_tweens.Contains(t)) continue;
            if (t.go == null) { s_tweens.Remove(t); continue; }
            if (t.createdFrame >= Time.frameCount || !t.go.activeInHierarchy) continue;
            t.elapsed += dt;
            if (t.elapsed < t.delay - 1e-4) continue;
            if (!t.started)
            {
                t.started = true;
                t.from = Get(t);
                t.to = Apply(t.from, t);
            }
            double run = t.elapsed - t.delay;
            bool done = t.time <= 0 || run >= t.time - 1e-4;
            float k = done ? 1f : (float)(run / t.time);
            Set(t, done ? t.to : t.from + (t.to - t.from) * k);
            if (!done) continue;
            s_tweens.Remove(t);
            var target = t.target ?? t.go;
            if (t.oncomplete != null && target != null)
            {
                try { target.SendMessage(t.oncomplete, t.completeParams, SendMessageOptions.DontRequireReceiver); }
                catch (Exception e) { if (first is null) first = ExceptionDispatchInfo.Capture(e); else Debug.LogError(e); }
            }
        }
        first?.Throw();
    }
}
