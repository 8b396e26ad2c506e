// Stand-in for the NGUI-style UI library: TweenAlpha, fades the alpha of its object's widget or panel from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    public float value
    {
        get { return Rect() != null ? mRect.alpha : 1f; }
        set { if (Rect() != null) mRect.alpha = value; }
    }

    UIRect Rect()
    {
        if (mRect == null) mRect = GetComponent<UIRect>();
        return mRect;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from + (to - from) * factor;
    }

    /// <summary>Fades the object from its alpha to alpha over the duration (at once when the duration is 0).</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
