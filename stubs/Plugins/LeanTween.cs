// Replacement of the LeanTween plug-in (written here, not LeanTween's code): tweens of position,
// scale, alpha and plain values that run on the engine stand-in's player loop, with their
// easing, delays, loops and callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
    notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
    easeInQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeOutCirc,
    easeInBack, easeOutBack, easeOutBounce
}

public class LTDescr
{
    static int lastId;

    internal enum Kind { Move, MoveLocal, MoveLocalX, MoveY, Scale, Alpha, AlphaCanvas, TextAlpha, Value, Delayed }

    internal Kind kind;
    internal GameObject target;
    internal Component component;
    internal Vector3 from, to;
    internal bool fromSet;
    internal float time, delay, passed;
    internal bool started, paused, pingPong, reversed;
    internal int loops = 1;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action onStart, onComplete;
    internal Action<object> onCompleteParam;
    internal object completeParam;
    internal Action<float> onUpdate;
    internal Action<float, float> onUpdateRatio;
    internal float completeDelay;

    public readonly int uniqueId = ++lastId;
    public int id { get { return uniqueId; } }

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setOnComplete(Action<object> onComplete, object param) { onCompleteParam = onComplete; completeParam = param; return this; }
    public LTDescr setOnCompleteDelay(float delay, Action onComplete) { completeDelay = delay; this.onComplete = onComplete; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
    public LTDescr setOnUpdate(Action<float, float> onUpdate) { onUpdateRatio = onUpdate; return this; }
    public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; loops = -1; return this; }
    public LTDescr setRepeat(int repeat) { loops = repeat; return this; }
    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setEaseOutBack() { return setEase(LeanTweenType.easeOutBack); }
    public LTDescr setEaseInBack() { return setEase(LeanTweenType.easeInBack); }
    public LTDescr setEaseInQuint() { return setEase(LeanTweenType.easeInQuint); }
    public LTDescr setEaseInOutSine() { return setEase(LeanTweenType.easeInOutSine); }
    public LTDescr setEaseInSine() { return setEase(LeanTweenType.easeInSine); }
    public LTDescr setEaseOutQuad() { return setEase(LeanTweenType.easeOutQuad); }
    public LTDescr setEaseInQuad() { return setEase(LeanTweenType.easeInQuad); }
    public LTDescr setEaseOutExpo() { return setEase(LeanTweenType.easeOutExpo); }
    public LTDescr setEaseOutCirc() { return setEase(LeanTweenType.easeOutCirc); }
    public LTDescr pause() { paused = true; return this; }
    public LTDescr resume() { paused = false; return this; }

    Vector3 Current()
    {
        Transform t = target.transform;
        switch (kind)
        {
            case Kind.Move: case Kind.MoveY: return t.position;
            case Kind.MoveLocal: case Kind.MoveLocalX: return t.localPosition;
            case Kind.Scale: return t.localScale;
            case Kind.Alpha: return new Vector3(Alpha(), 0f, 0f);
            case Kind.AlphaCanvas: return new Vector3(((CanvasGroup)component).alpha, 0f, 0f);
            case Kind.TextAlpha:
                Text text = component.GetComponent<Text>();
                return new Vector3(text != null ? text.color.a : 1f, 0f, 0f);
        }
        return from;
    }

    float Alpha()
    {
        Graphic g = target.GetComponent<Graphic>();
        if (g != null) return g.color.a;
        Renderer r = target.GetComponent<Renderer>();
        return r != null ? r.material.color.a : 1f;
    }

    void Apply(Vector3 v)
    {
        Transform t = target.transform;
        switch (kind)
        {
            case Kind.Move: t.position = v; break;
            case Kind.MoveY: t.position = new Vector3(t.position.x, v.x, t.position.z); break;
            case Kind.MoveLocal: t.localPosition = v; break;
            case Kind.MoveLocalX: t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z); break;
            case Kind.Scale: t.localScale = v; break;
            case Kind.AlphaCanvas: ((CanvasGroup)component).alpha = v.x; break;
            case Kind.Alpha:
                foreach (Graphic g in target.GetComponentsInChildren<Graphic>()) SetAlpha(g, v.x);
                foreach (Renderer r in target.GetComponentsInChildren<Renderer>())
                {
                    Color c = r.material.color;
                    r.material.color = new Color(c.r, c.g, c.b, v.x);
                }
                break;
            case Kind.TextAlpha:
                foreach (Text text in component.GetComponentsInChildren<Text>()) SetAlpha(text, v.x);
                break;
        }
    }

    static void SetAlpha(Graphic g, float a)
    {
        Color c = g.color;
        g.color = new Color(c.r, c.g, c.b, a);
    }

    // One frame of the tween; false when it has ended.
    internal bool Step(float dt)
    {
        if (paused) return true;
        if ((object)target != null && target == null) return false;
        passed += dt;
        if (!started)
        {
            if (passed < delay) return true;
            passed -= delay;
            started = true;
            if (!fromSet) from = Current();
            if (onStart != null) onStart();
        }
        if (kind == Kind.Delayed)
        {
            if (passed < time) return true;
            Complete();
            return false;
        }
        float ratio = time <= 0f ? 1f : Mathf.Clamp01(passed / time);
        float eased = Ease(ease, reversed ? 1f - ratio : ratio);
        Vector3 v = from + (to - from) * eased;
        if (kind == Kind.Value)
        {
            if (onUpdate != null) onUpdate(v.x);
            if (onUpdateRatio != null) onUpdateRatio(v.x, ratio);
        }
        else
        {
            Apply(v);
            if (onUpdate != null) onUpdate(ratio);
        }
        if (ratio < 1f) return true;
        if (loops < 0 || --loops > 0)
        {
            passed = 0f;
            if (pingPong) reversed = !reversed;
            return true;
        }
        Complete();
        return false;
    }

    void Complete()
    {
        if (completeDelay > 0f)
        {
            LTDescr d = LeanTween.delayedCall(completeDelay, onComplete);
            d.target = target;
            return;
        }
        if (onComplete != null) onComplete();
        if (onCompleteParam != null) onCompleteParam(completeParam);
    }

    static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case LeanTweenType.easeInCubic: return t * t * t;
            case LeanTweenType.easeOutCubic: return 1f - Mathf.Pow(1f - t, 3f);
            case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(2f - 2f * t, 3f) / 2f;
            case LeanTweenType.easeInQuint: return Mathf.Pow(t, 5f);
            case LeanTweenType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case LeanTweenType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
            case LeanTweenType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * t - 10f);
            case LeanTweenType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case LeanTweenType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
            case LeanTweenType.easeInBack: return (s + 1f) * t * t * t - s * t * t;
            case LeanTweenType.easeOutBack: return 1f + (s + 1f) * Mathf.Pow(t - 1f, 3f) + s * Mathf.Pow(t - 1f, 2f);
            case LeanTweenType.easeOutBounce:
                if (t < 1f / 2.75f) return 7.5625f * t * t;
                if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
        }
        return t;
    }
}

public class LTSeq
{
    float end;

    // Each appended tween starts when the ones before it have ended.
    public LTSeq append(LTDescr tween)
    {
        tween.delay += end;
        end = tween.delay + tween.time;
        return this;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static bool hooked;

    static LTDescr Add(LTDescr d)
    {
        if (!hooked)
        {
            hooked = true;
            PlayerLoop.OnFrame(Update);
        }
        tweens.Add(d);
        return d;
    }

    static void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            bool more;
            try { more = d.Step(Time.deltaTime); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more) tweens.Remove(d);
        }
    }

    static LTDescr Tween(LTDescr.Kind kind, GameObject go, Vector3 to, float time)
    {
        return Add(new LTDescr { kind = kind, target = go, to = to, time = time });
    }

    public static LTDescr move(GameObject go, Vector3 to, float time) { return Tween(LTDescr.Kind.Move, go, to, time); }
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { return Tween(LTDescr.Kind.MoveLocal, go, to, time); }
    public static LTDescr moveLocalX(GameObject go, float to, float time) { return Tween(LTDescr.Kind.MoveLocalX, go, new Vector3(to, 0f, 0f), time); }
    public static LTDescr moveY(GameObject go, float to, float time) { return Tween(LTDescr.Kind.MoveY, go, new Vector3(to, 0f, 0f), time); }
    public static LTDescr scale(GameObject go, Vector3 to, float time) { return Tween(LTDescr.Kind.Scale, go, to, time); }
    public static LTDescr alpha(GameObject go, float to, float time) { return Tween(LTDescr.Kind.Alpha, go, new Vector3(to, 0f, 0f), time); }

    public static LTDescr alphaCanvas(CanvasGroup canvas, float to, float time)
    {
        return Add(new LTDescr { kind = LTDescr.Kind.AlphaCanvas, target = canvas.gameObject, component = canvas, to = new Vector3(to, 0f, 0f), time = time });
    }

    public static LTDescr textAlpha(RectTransform rect, float to, float time)
    {
        return Add(new LTDescr { kind = LTDescr.Kind.TextAlpha, target = rect.gameObject, component = rect, to = new Vector3(to, 0f, 0f), time = time });
    }

    public static LTDescr value(float from, float to, float time) { return value(null, from, to, time); }

    public static LTDescr value(GameObject go, float from, float to, float time)
    {
        return Add(new LTDescr { kind = LTDescr.Kind.Value, target = go, from = new Vector3(from, 0f, 0f), fromSet = true, to = new Vector3(to, 0f, 0f), time = time });
    }

    public static LTDescr value(GameObject go, Action<float, float> callOnUpdate, float from, float to, float time)
    {
        return value(go, from, to, time).setOnUpdate(callOnUpdate);
    }

    public static LTDescr delayedCall(float delay, Action callback)
    {
        return Add(new LTDescr { kind = LTDescr.Kind.Delayed, time = delay, onComplete = callback });
    }

    public static LTDescr delayedCall(GameObject go, float delay, Action callback)
    {
        LTDescr d = delayedCall(delay, callback);
        d.target = go;
        return d;
    }

    public static LTSeq sequence(bool initSequence) { return new LTSeq(); }

    public static bool isTweening(GameObject go) { return tweens.Exists(d => d.target == go && go != null); }

    public static void cancel(GameObject go) { tweens.RemoveAll(d => (object)d.target == go); }

    public static void cancel(GameObject go, int uniqueId) { tweens.RemoveAll(d => (object)d.target == go && d.uniqueId == uniqueId); }

    public static void cancelAll() { tweens.Clear(); }
}
