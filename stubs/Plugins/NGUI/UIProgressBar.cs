// Stand-in for the NGUI-style UI library: UIProgressBar, a 0..1 value that runs its onChange list when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    /// <summary>The bar whose onChange list is running.</summary>
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = value < 0f ? 0f : value > 1f ? 1f : value;
            if (v == mValue) return;
            mValue = v;
            UIProgressBar prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }
}
