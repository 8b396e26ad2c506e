/*
 * Gives one non-NGUI mesh a chosen render queue at start, so it draws in order with NGUI widgets.
 */
using UnityEngine;

public class SetUIRenderQueue : MonoBehaviour {
   	[Tooltip("需要特殊排序的非NGUI对象")]
    public MeshRenderer NoneNGUIWidget;  

    [Tooltip("指定一个RenderQueue值")]
    public int TargetQueue; 

    void Start()
    {
        if (NoneNGUIWidget.renderer != null)
            NoneNGUIWidget.renderer.material.renderQueue = TargetQueue;
    }
}
