/*
 * Shows a modal waiting panel while a server request is pending and hides it by itself after
 * TimeoutToHide seconds. A lazily created component serves all callers. Show activates the panel,
 * restarts the timeout and wires the optional click handler onto the "Mask" child. ShowTip adds a
 * message after Show has cleared the label. Hide cancels the timeout, deactivates the panel and
 * removes every click handler from the mask.
 */
using UnityEngine;

/// <summary>
/// Sys - waiting
/// 
/// 接入服务器请求时显示
/// </summary>
public class SysWaiting : MonoBehaviour
{
    static SysWaiting _instance = null;

    public UILabel LbTip;

    [Tooltip("超时多少秒自动隐藏")]
    public float TimeoutToHide = 10f;

    public static SysWaiting Instance
    {
        get
        {
            // The panel is rebuilt from the prefab under the UI camera when none exists, or when
            // the cached object is gone. The getter returns null if no UI camera is found.
            if (_instance == null || _instance.gameObject == null)
            {
                Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                if (cam == null)
                {
                    return null;
                }

                GameObject obj = Instantiate(Resources.Load("Prefabs/GUI/Panel - Waiting")) as GameObject;
                obj.name = "Panel - Waiting";
                obj.transform.parent = cam.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localEulerAngles = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                _instance = obj.GetComponent<SysWaiting>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// A second copy destroys its own GameObject, so only one panel is kept.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        _instance = null;
    }

    public void Show(UIEventListener.VoidDelegate clickHandler = null)
    {
        NGUITools.SetActive(gameObject, true);

        if (LbTip != null)
        {
            LbTip.text = string.Empty;
        }

        // Cancelling first means repeated Show calls push the deadline back rather than stacking
        // several Hide calls.
        CancelInvoke("Hide");
        if (TimeoutToHide > 0f)
        {
            Invoke("Hide", TimeoutToHide);
        }

        // set mask
        {

            Transform trans = transform.FindChild("Mask");
            if (trans != null)
            {
                UIEventListener ln = trans.GetComponent<UIEventListener>();
                if (ln != null)
                {
                    // 设置回调
                    if (clickHandler != null)
                    {
                        // Handlers accumulate across Show calls until Hide runs or Show is called
                        // without a handler, which clears them all.
                        ln.onClick += clickHandler;
                    }
                    else
                    {
                        ln.onClick = null;
                    }
                }
            }
        }
    }

    public void ShowTip(string tip, UIEventListener.VoidDelegate clickHandler = null)
    {
        Show(clickHandler);

        if (LbTip != null)
        {
            LbTip.text = tip;
        }
    }

    /// <summary>
    /// Hide can also run from the timeout Invoke. It clears any pending call so a manual Hide is
    /// not followed by a late one.
    /// </summary>
    public void Hide()
    {
        CancelInvoke("Hide");

        NGUITools.SetActive(gameObject, false);

        // remove from mask's event listener
        {
            Transform trans = transform.FindChild("Mask");
            if (trans != null)
            {
                UIEventListener ln = trans.GetComponent<UIEventListener>();
                if (ln != null)
                {
                    ln.onClick = null;
                }
            }
        }
    }
}
