// Stand-in for the NGUI-style UI library: UISprite, a widget showing a named sprite of an atlas.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}
