// Stand-in for the NGUI-style UI library: UIAtlas, a set of named sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// <summary>The sprite of that name, or null.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in spriteList)
            if (s != null && s.name == name) return s;
        return null;
    }
}
