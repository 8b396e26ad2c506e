// Stand-in for the NGUI-style UI library: UIButtonColor, a control that tints its tween target by state (nothing is drawn; the fields are kept).
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    /// <summary>The object whose widget shows the button's state.</summary>
    public GameObject tweenTarget;

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }
}
