// Stand-in for NGUI's UITweener (no NGUI here): moves a value from `from` to `to` over `duration`
// seconds of the engine's (virtual) Time.deltaTime while enabled, after `delay`. Once: stops at the
// end, disables itself and runs onFinished; Loop: starts over; PingPong: goes back and forth.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Style style = Style.Once;
    public Method method = Method.Linear;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;
    float mDelayLeft;
    bool mStarted;

    protected void Update()
    {
        if (!mStarted) { mStarted = true; mDelayLeft = delay; }
        if (mDelayLeft > 0f) { mDelayLeft -= Time.deltaTime; return; }

        mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
            else if (mFactor < 0f) mFactor += (float)Math.Ceiling(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
            mFactor = Clamp01(mFactor);
        }
        else if (mFactor >= 1f || mFactor <= 0f)
        {
            mFactor = Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        Sample(mFactor);
    }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    public void PlayForward() { Play(true); }

    /// <summary>Runs toward `to` (forward) or back toward `from`, from where it is now.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction (from when forward), delay to run again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    void Sample(float factor)
    {
        float f = factor;
        switch (method)
        {
            case Method.EaseIn: f = 1f - (float)Math.Sin(0.5f * Math.PI * (1f - f)); break;
            case Method.EaseOut: f = (float)Math.Sin(0.5f * Math.PI * f); break;
            case Method.EaseInOut: f = 0.5f - 0.5f * (float)Math.Cos(Math.PI * f); break;
        }
        OnUpdate(f);
    }

    /// <summary>Sets the tweened value to the point FACTOR (0..1) of the way from `from` to `to`.</summary>
    protected abstract void OnUpdate(float factor);

    protected static float Lerp(float a, float b, float f) { return a + (b - a) * f; }

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
    }

    static float Clamp01(float v) { return v < 0f ? 0f : (v > 1f ? 1f : v); }
}
