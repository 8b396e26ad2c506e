// Stand-in for the NGUI-style UI library: UIWidgetContainer, the base of the controls that hold widgets (buttons, toggles, bars, grids).
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
