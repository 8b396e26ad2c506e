// Stand-in for the NGUI-style UI library: UIWidget, a drawable rectangle that keeps its colour, size, depth, pivot and texture (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    /// <summary>Custom hit test in world space; a widget with one is only hit where it answers true.</summary>
    public delegate bool HitCheck(Vector3 worldPos);

    public HitCheck hitCheck;

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;

    protected int mWidth = 100;
    protected int mHeight = 100;
    Texture mTexture;

    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public virtual Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>Nothing is drawn, so a widget has no draw call.</summary>
    public UIDrawCall drawCall { get { return null; } }

    /// <summary>The pivot as a fraction of the size, (0,0) at the bottom left.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// <summary>Local corners (left, bottom, right, top) of the drawn area.</summary>
    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 o = pivotOffset;
            float x0 = -o.x * mWidth, y0 = -o.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    /// <summary>Nothing is drawn, so the size is left as it is.</summary>
    public virtual void MakePixelPerfect() { }
}
