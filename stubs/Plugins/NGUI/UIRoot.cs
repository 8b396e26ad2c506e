// Stand-in for the NGUI-style UI library: UIRoot, the top of a UI; scales the screen to a fixed UI height.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>The enabled roots.</summary>
    public static List<UIRoot> list = new List<UIRoot>();

    /// <summary>The UI height in UI units, whatever the screen height.</summary>
    public int manualHeight = 720;

    public int activeHeight { get { return manualHeight; } }

    /// <summary>UI units per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get { return Screen.height > 0 ? activeHeight / (float)Screen.height : 1f; }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>Sends the message to every object under every root.</summary>
    public static void Broadcast(string funcName)
    {
        foreach (UIRoot root in list.ToArray())
            if (root != null) root.BroadcastMessage(funcName, null, SendMessageOptions.DontRequireReceiver);
    }
}
