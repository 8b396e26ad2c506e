// Stand-in for the NGUI-style UI library: UIEventTrigger, runs its onClick list when its GameObject is clicked while it is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public static UIEventTrigger current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (!enabled || current != null) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
