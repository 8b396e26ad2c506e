/*
 * Closes a UI mask on click, but ignores clicks for the first ShieldClick seconds after Start,
 * then hides itself and broadcasts OnClickUIMask.
 */
using cs;
using GCGame;
using GCGame.Table;
using UnityEngine;

/// <summary>
/// 一开始可以屏蔽输入
/// </summary>
public class ClickContinueGameEx : MonoBehaviour
{
    [Tooltip("一开始要屏蔽点击多少秒")]
    public float ShieldClick = 1.0f;

    float _time = 0.0f;

    void Start()
    {
        // Real time is stamped here; with ShieldClick 1.0, a click 0.6 s later is ignored.
        _time = Time.realtimeSinceStartup;
    }

    public void OnClick()
    {
        // 需要显示才相应点击
        if (!gameObject.activeSelf)
        {
            return;
        }

        // 先显示一会，才响应点击
        if(Time.realtimeSinceStartup - _time < ShieldClick)
        {
            return;
        }

        // The object is hidden before the broadcast, so a second click is dropped by the
        // activeSelf check.
        NGUITools.SetActive(gameObject, false);

        // 点击关闭，并继续游戏
        UIRoot.Broadcast("OnClickUIMask");
    }
}
