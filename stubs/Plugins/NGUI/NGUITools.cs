// Stand-in for the NGUI-style UI library: NGUITools, helpers for activating, adding, finding and destroying UI objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Volume of UI sounds (no sound is played; the value is kept).</summary>
    public static float soundVolume = 1f;

    /// <summary>Activates or deactivates the object; its children keep their own active state.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state) go.SetActive(state);
    }

    /// <summary>How many direct children of the object are active themselves.</summary>
    public static int GetActiveChildCount(GameObject go)
    {
        if (go == null) return 0;
        Transform t = go.transform;
        int count = 0;
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) ++count;
        return count;
    }

    /// <summary>A copy of the prefab under the parent, on the parent's layer, at local origin with no rotation and unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    /// <summary>The component of that type on the object or its nearest ancestor having one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>The camera that draws objects of that layer: the UI camera on that layer, else any camera on it.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        UICamera ui = UICamera.FindCameraForLayer(layer);
        if (ui != null) return ui.GetComponent<Camera>();
        foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
        {
            Camera cam = o as Camera;
            if (cam != null && cam.gameObject.layer == layer) return cam;
        }
        return null;
    }
}
