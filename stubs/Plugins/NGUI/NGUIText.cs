// Stand-in for the NGUI-style UI library: NGUIText, text helpers (colour markup).
using UnityEngine;

public static class NGUIText
{
    /// <summary>The colour as six hex digits rrggbb, as written inside [..] colour markup.</summary>
    public static string EncodeColor(Color c)
    {
        return Channel(c.r) + Channel(c.g) + Channel(c.b);
    }

    static string Channel(float v)
    {
        int i = (int)System.Math.Round(v * 255f);
        return (i < 0 ? 0 : i > 255 ? 255 : i).ToString("X2");
    }
}
