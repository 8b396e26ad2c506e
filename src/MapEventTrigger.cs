/*
 * A one-shot trigger that broadcasts its eventID on "TankCreateEvent" when a Player-tagged
 * collider enters, then destroys its object. The triggered flag blocks further broadcasts before
 * the deferred Destroy takes effect.
 */
using UnityEngine;

/// <summary>
/// 地图对象:特殊事件触发器
/// </summary>
public class MapEventTrigger : MonoBehaviour
{
    /// <summary>
    /// 特殊事件编号
    /// </summary>
    [Tooltip("敌方坦克出生的特殊事件编号, 对应坦克生成顺序表的前置条件1参数(前置条件1为\"特殊事件\")")]
    public int eventID;

    // 是否已经触发
    private bool triggered = false;

    //-----------------------------------------------------------------------------
    // Monobehavior

    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.CompareTag("Player") && !triggered)
        {
            Messenger.Broadcast<int>("TankCreateEvent", eventID);   // 通知坦克出生管理者
            triggered = true;

            Destroy(this.gameObject);
        }
    }
}
