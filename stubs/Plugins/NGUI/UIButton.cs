// Stand-in for the NGUI-style UI library: UIButton, runs its onClick list when its GameObject gets the OnClick message while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>A button is enabled while the component is and its collider (if any) is; disabling turns the collider off.</summary>
    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            else enabled = value;
        }
    }

    protected void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
