// Stand-in for the NGUI-style UI library: UIRect, the base of widgets and panels (alpha, the UIRect above it in the hierarchy).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    /// <summary>The nearest UIRect on an ancestor of this object, or null.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r != null) return r;
            }
            return null;
        }
    }
}
