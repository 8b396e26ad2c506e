// Stand-in for the NGUI-style UI library: UITweener, the base of the tweens; each frame (Update) it moves its factor by the time passed and, played to its end, runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tween whose onFinished list is running.</summary>
    public static UITweener current;

    public Style style = Style.Once;
    /// <summary>Runs on RealTime (unaffected by Time.timeScale) when true.</summary>
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mFactor;
    /// <summary>+1 playing forward, -1 in reverse.</summary>
    float mDirection = 1f;

    /// <summary>How far the tween is, 0 (from) .. 1 (to).</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Clamp01(value); }
    }

    public float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * mDirection; } }

    protected void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
            // The first frame only starts the clock.
            delta = 0f;
        }
        if (time < mStartTime) return;

        mFactor += amountPerDelta * delta;
        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= (float)System.Math.Floor(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onFinished); }
                finally { current = null; }
            }
        }
        else Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Plays from the current factor in that direction (a finished Once tween is reset first by ResetToBeginning).</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction (from when forward, to when reverse), with the delay to wait again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Applies the tween at that factor.</summary>
    public void Sample(float factor, bool isFinished) { OnUpdate(Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>The tween of that type on the object (added when missing), set to play forward once from the start over the duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
}
