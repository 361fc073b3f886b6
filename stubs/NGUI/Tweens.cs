// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenColor): values moved over unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;

    readonly List<EventDelegate> onFinished = new List<EventDelegate>();
    bool started;
    float startTime, factor, direction = 1f;

    void Update()
    {
        if (!started)
        {
            started = true;
            startTime = Time.unscaledTime + delay;
        }
        if (Time.unscaledTime < startTime) return;
        // The factor reaches OnUpdate unshaped, so every tween here is linear, whereas NGUI's
        // tweener first passes it through its easing method and animation curve.
        factor += (duration > 0f ? 1f / duration : 1000f) * direction * RealTime.deltaTime;
        if (style == Style.Loop)
        {
            if (factor > 1f) factor -= (float)Math.Floor(factor);
        }
        else if (style == Style.PingPong && (factor > 1f || factor < 0f))
        {
            factor = factor > 1f ? 1f - (factor - (float)Math.Floor(factor)) : -factor - (float)Math.Floor(-factor);
            direction = -direction;
        }
        if (style == Style.Once && (duration == 0f || factor > 1f || factor < 0f))
        {
            factor = Mathf.Clamp01(factor);
            OnUpdate(factor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else OnUpdate(factor, false);
    }

    /// <summary>Applies the tween at factor (0 = from, 1 = to); a tween of nothing (what a blank prefab holds) applies nothing.</summary>
    protected virtual void OnUpdate(float factor, bool isFinished) { }

    public void PlayForward() { Play(1f); }
    public void PlayReverse() { Play(-1f); }
    void Play(float dir)
    {
        direction = dir;
        if (!enabled)
        {
            enabled = true;
            started = false;
        }
    }

    public void ResetToBeginning()
    {
        started = false;
        factor = direction < 0f ? 1f : 0f;
        OnUpdate(factor, false);
    }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

    /// <summary>Starts a tween of type T on go from the beginning (adding it if needed).</summary>
    internal static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.started = false;
        comp.duration = duration;
        comp.factor = 0f;
        comp.direction = 1f;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}

/// <summary>Tweens the alpha of the widget on the same object.</summary>
public class TweenAlpha : UITweener
{
    float from = 1f, to = 1f;

    float value
    {
        // Here only a UIWidget is read or written: without one, alpha reads as 1 and writes are
        // dropped, while NGUI's TweenAlpha also drives a UIPanel.
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : 1f; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return comp;
    }
}

public class TweenScale : UITweener
{
    Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.LerpUnclamped(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        return comp;
    }
}

/// <summary>Tweens the colour of the widget on the same object.</summary>
public class TweenColor : UITweener
{
    Color from = Color.white, to = Color.white;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Only a UIWidget takes the colour here, while NGUI's TweenColor also colours a light or a
        // renderer's material when the object has no widget.
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, factor);
    }
}
