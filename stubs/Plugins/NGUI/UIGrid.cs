// Stand-in for the NGUI-style UI library: UIGrid, lays its children out in cells, row by row or column by column.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    /// <summary>Cells per row (or column when vertical); 0 = one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Inactive children take no cell.</summary>
    public bool hideInactive = true;
    /// <summary>Set to lay the children out on the next frame.</summary>
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    /// <summary>
    /// Places the children from the grid's origin: along +x by cellWidth and down (-y) by cellHeight,
    /// starting a new line every maxPerLine cells; each child keeps its z.
    /// </summary>
    public void Reposition()
    {
        repositionNow = false;
        Transform t = transform;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) children.Add(child);
        }
        if (sorting == Sorting.Alphabetic) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) children.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) children.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));

        int x = 0, y = 0;
        foreach (Transform child in children)
        {
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, 0f - cellHeight * y, z)
                : new Vector3(cellWidth * y, 0f - cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
