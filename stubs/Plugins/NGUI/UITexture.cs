// Stand-in for the NGUI-style UI library: UITexture, a widget showing a whole texture (its mainTexture).
public class UITexture : UIBasicSprite
{
}
