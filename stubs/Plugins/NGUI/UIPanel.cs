// Stand-in for the NGUI-style UI library: UIPanel, the owner of a set of widgets, keeping its alpha, depth and clipping (nothing is drawn).
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

    public int depth;
    public Clipping clipping = Clipping.None;
    /// <summary>Clip rectangle (centre x, centre y, width, height) before the clip offset.</summary>
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
    /// <summary>Moves the clip rectangle; scroll views shift it opposite to the content.</summary>
    public Vector2 clipOffset;

    float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    /// <summary>Visible width: the clip width when clipping, else the screen's in UI units.</summary>
    public float width
    {
        get
        {
            if (clipping != Clipping.None) return baseClipRegion.z;
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            return Screen.width * (root != null ? root.pixelSizeAdjustment : 1f);
        }
    }
}
