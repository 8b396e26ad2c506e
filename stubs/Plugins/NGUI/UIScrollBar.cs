// Stand-in for the NGUI-style UI library: UIScrollBar, a slider showing and setting a scroll view's position.
public class UIScrollBar : UISlider
{
}
