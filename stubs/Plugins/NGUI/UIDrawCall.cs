// Stand-in for the NGUI-style UI library: UIDrawCall, the batch a panel draws widgets with (never made, since nothing is drawn).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue = 3000;
}
