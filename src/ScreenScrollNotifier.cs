/*
 * Turns timer ticks into camera speed changes. While enabled, the notifier listens for the float
 * "OnTimerTick" message. On each tick it walks its configured entries, and for every TimerTick
 * condition whose first parameter the tick value has reached, it broadcasts that entry's speed as
 * "OnCameraSpeedChange". The condition and change classes are plain serializable data holding each
 * entry's settings.
 */
using UnityEngine;

[System.Serializable]
public class ScreenScrollCondition
{
    public ScreenScrollConditionType type;
    public int param1;
    public int param2;

    public ScreenScrollCondition() {
        type = ScreenScrollConditionType.TimerTick;
        param1 = 0;
        param2 = 0;
    }
}

[System.Serializable]
public class ScreenScrollChange
{
    /// <summary>
    /// Only this speed is forwarded by the notifier; time and easeType stay in the config.
    /// </summary>
    public float speed;
    public float time;
    public ScreenScrollEaseType easeType; 

    public ScreenScrollChange()
    {
        speed = 0.0f;
        time = 0.0f;
        easeType = ScreenScrollEaseType.Linear;
    }
}

[System.Serializable]
public class ScreenScrollConfig
{
    public ScreenScrollCondition condition;
    public ScreenScrollChange change;

    public ScreenScrollConfig() {
        condition = new ScreenScrollCondition();
        change = new ScreenScrollChange();
    }
}

/// <summary>
/// 镜头移动通知/接收器
/// 处理计时器结算的信息并传给镜头跟随管理，调整移动速度
/// </summary>
public class ScreenScrollNotifier : MonoBehaviour
{
    public ScreenScrollConfig[] configs;

    /// <summary>
    /// Registration follows enable and disable, so the listener exists only while the component is
    /// active and is not left behind on a disabled object.
    /// </summary>
    private void OnEnable()
    {
        RegisterMessage();
    }

    private void OnDisable()
    {
        UnregisterMessage();
    }

    private void RegisterMessage()
    {
        Messenger.AddListener<float>("OnTimerTick", OnTimerTick);
    }

    private void UnregisterMessage()
    {
        Messenger.RemoveListener<float>("OnTimerTick", OnTimerTick);
    }

    private void ScrollChange(ScreenScrollChange change) {
        Messenger.Broadcast<float>("OnCameraSpeedChange", change.speed);
    }

    private void OnTimerTick(float timer) {
        if (configs == null) return;
        
        foreach (ScreenScrollConfig config in configs)
        {
            // Conditions are checked again on every tick. Once the timer passes param1, the speed
            // is broadcast on each later tick too. For example, param1 5 fires at ticks 5, 6, 7
            // and onward. When several entries match, the one latest in the array is broadcast
            // last.
            if (config.condition.type == ScreenScrollConditionType.TimerTick)
                if (timer >= config.condition.param1)
                    ScrollChange(config.change);
        }
    }
}
