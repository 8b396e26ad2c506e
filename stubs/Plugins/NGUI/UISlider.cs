// Stand-in for the NGUI-style UI library: UISlider, a progress bar the player can drag (the value and its onChange are the bar's).
public class UISlider : UIProgressBar
{
}
