// Stand-in for the NGUI-style UI library: UIToggle, an on/off control; toggles of one group switch each other off; groupStop is a local addition (the tab index).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    /// <summary>The enabled toggles, searched for the other members of a group.</summary>
    public static List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange list is running.</summary>
    public static UIToggle current;

    /// <summary>0 = no group; toggles sharing a non-zero group have at most one on.</summary>
    public int group;

    /// <summary>Local addition: the index the game gives the toggle within its tab row.</summary>
    public int groupStop;

    /// <summary>Whether the last toggle on in a group may be switched off.</summary>
    public bool optionCanBeNone;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;

    /// <summary>
    /// Switching on turns the other toggles of the group off first, then runs onChange. The one toggle on
    /// in a group cannot be switched off unless optionCanBeNone; another must be switched on instead.
    /// </summary>
    public bool value
    {
        get { return mIsActive; }
        set { if (group == 0 || value || optionCanBeNone) Set(value); }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (state == mIsActive) return;
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other != null && other.group == group && other.mIsActive) other.Set(false);
        }
        mIsActive = state;
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}
