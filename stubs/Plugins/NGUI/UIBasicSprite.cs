// Stand-in for the NGUI-style UI library: UIBasicSprite, a widget drawn from an image, keeping its fill amount and draw region.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;
    Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    /// <summary>The part of the widget that is drawn, as fractions (left, bottom, right, top).</summary>
    public Vector4 drawRegion
    {
        get { return mDrawRegion; }
        set { mDrawRegion = value; }
    }

    public override Vector4 drawingDimensions
    {
        get
        {
            Vector4 d = base.drawingDimensions;
            float w = d.z - d.x, h = d.w - d.y;
            return new Vector4(d.x + mDrawRegion.x * w, d.y + mDrawRegion.y * h, d.x + mDrawRegion.z * w, d.y + mDrawRegion.w * h);
        }
    }
}
