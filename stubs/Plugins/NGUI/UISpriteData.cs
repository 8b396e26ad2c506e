// Stand-in for the NGUI-style UI library: UISpriteData, one named sprite of an atlas.
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
}
