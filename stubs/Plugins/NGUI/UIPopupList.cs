// Stand-in for the NGUI-style UI library: UIPopupList, a drop-down choice whose value runs its onChange list when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : UIWidgetContainer
{
    /// <summary>The list whose onChange list is running.</summary>
    public static UIPopupList current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }
}
