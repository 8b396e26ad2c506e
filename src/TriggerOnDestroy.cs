/*
 * Sends the configured receiver's signals, with this GameObject, when the object is destroyed.
 */
using UnityEngine;

public class TriggerOnDestroy : MonoBehaviour
{
    [Tooltip("配置将发送消息给谁")]
    public SignalSender Reciever;

    void OnDestroy()
    {
        if (Reciever != null)
        {
            Reciever.SendSignals(this, gameObject);
        }
    }
}
