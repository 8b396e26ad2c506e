// Stand-in for the NGUI-style UI library: UICamera, the camera that sends UI events; it keeps the event state a host or test sets and reports screen size changes.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();

    /// <summary>Called when the screen size changes.</summary>
    public static OnScreenResize onScreenResize;

    /// <summary>The enabled UI cameras.</summary>
    public static List<UICamera> list = new List<UICamera>();

    /// <summary>Gets a copy of every event Notify sends.</summary>
    public static GameObject genericEventHandler;

    /// <summary>The object last clicked or selected.</summary>
    public static GameObject selectedObject;

    int mWidth, mHeight;

    /// <summary>The first UI camera's camera.</summary>
    public static Camera mainCamera
    {
        get { return list.Count > 0 && list[0] != null ? list[0].GetComponent<Camera>() : null; }
    }

    /// <summary>The UI camera for objects of that layer: the one on that layer.</summary>
    public static UICamera FindCameraForLayer(int layer)
    {
        foreach (UICamera cam in list)
            if (cam != null && cam.gameObject.layer == layer) return cam;
        return null;
    }

    /// <summary>
    /// Sends a UI event (OnClick, OnPress, ...) to the object and a copy to the generic event handler.
    /// A click selects the object it is sent to.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null) return;
        if (funcName == "OnClick") selectedObject = go;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
        mWidth = Screen.width;
        mHeight = Screen.height;
    }

    void OnDisable() { list.Remove(this); }

    void Update()
    {
        if (list.Count == 0 || list[0] != this) return;
        if (Screen.width == mWidth && Screen.height == mHeight) return;
        mWidth = Screen.width;
        mHeight = Screen.height;
        if (onScreenResize != null) onScreenResize();
    }
}
