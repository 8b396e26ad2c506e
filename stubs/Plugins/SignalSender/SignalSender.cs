// Stand-in for SignalSender of Unity's AngryBots sample (as this game changed it): sends a message to each receiver, optionally delayed.
using System;
using System.Collections;
using UnityEngine;

public class SignalSender : MonoBehaviour
{
    public bool onlyOnce;
    public ReceiverItem[] receivers = new ReceiverItem[0];

    private bool hasFired;

    /// <summary>
    /// Sends each receiver's action to its GameObject with <paramref name="go"/> as the argument,
    /// after the receiver's delay (run as a coroutine of <paramref name="sender"/>).
    /// </summary>
    public void SendSignals(MonoBehaviour sender, GameObject go)
    {
        if (onlyOnce && hasFired)
        {
            return;
        }
        foreach (ReceiverItem item in receivers)
        {
            if (item.delay > 0f)
            {
                sender.StartCoroutine(item.SendWithDelay(go));
            }
            else
            {
                item.Send(go);
            }
        }
        hasFired = true;
    }
}

[Serializable]
public class ReceiverItem
{
    public GameObject receiver;
    public string action = "OnSignal";
    public float delay;

    public IEnumerator SendWithDelay(GameObject go)
    {
        yield return new WaitForSeconds(delay);
        Send(go);
    }

    internal void Send(GameObject go)
    {
        if (receiver != null)
        {
            receiver.SendMessage(action, go);
        }
        else
        {
            Debug.LogWarning("No receiver of signal \"" + action + "\"");
        }
    }
}
