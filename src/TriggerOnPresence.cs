/*
 * Watches colliders with matching tags inside this trigger zone. It sends enterSignals when the
 * first one arrives and exitSignals when the last one leaves. The objects list holds what is
 * inside. Update runs only while the list is non-empty and drops entries that became null or
 * inactive, because those produce no exit event.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerOnPresence : MonoBehaviour
{
    [Tooltip("选中的话，如果对方是trigger将不触发消息")]
    public bool ignoreTrigger = false;
    [Tooltip("监控哪些游戏对象的碰撞行为")]
    public List<GameObject> objects;
    [Tooltip("配置碰撞一进入将发送消息给谁")]
    public SignalSender enterSignals;
    [Tooltip("配置碰撞一退出将发送消息给谁")]
    public SignalSender exitSignals;
    [Tooltip("填写哪种Tag的物体才能触发，多种tag使用|分隔开")]
    public string triggerTag = "Player";

    /// <summary>
    /// The list is created empty and Update stays off until something enters.
    /// </summary>
    void Awake()
    {
        objects = new List<GameObject>();
        enabled = false;
    }

    void Update()
    {
        bool removed = false;
        GameObject gone = null;
        // Walking backwards keeps the indices valid while RemoveAt shifts later entries.
        for (int i = objects.Count - 1; i >= 0; i--)
        {
            if (objects[i] == null || !objects[i].activeInHierarchy)
            {
                gone = objects[i];
                objects.RemoveAt(i);
                removed = true;
            }
        }
        if (removed && objects.Count == 0)
        {
            if (exitSignals != null)
            {
                // A destroyed object cannot be read by the receivers, so the zone itself is sent.
                exitSignals.SendSignals(this, gone != null ? gone : gameObject);
            }
            enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (enterSignals == null)
        {
            return;
        }

        if (ignoreTrigger && other.isTrigger)
        {
            return;
        }

        // This is a plain substring test against the whole string. For example, a triggerTag of
        // "Player|Enemy" accepts the tag "Player".
        if (!string.IsNullOrEmpty(triggerTag) && !triggerTag.Contains(other.gameObject.tag))
        {
            //只有符合tag的才能触发
            return;
        }
        // An object with several colliders is added once per collider, and each exit removes only
        // one entry.
        bool isEmpty = (objects.Count == 0);
        objects.Add(other.gameObject);
        if (isEmpty)
        {
            enterSignals.SendSignals(this, other.gameObject);
            enabled = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (exitSignals == null)
        {
            return;
        }

        if (ignoreTrigger && other.isTrigger)
        {
            return;
        }

        // Exit checks no tag; only a tracked collider leaving can send the exit signal, once the list is empty.
        if (!objects.Remove(other.gameObject))
        {
            return;
        }
        if (objects.Count == 0)
        {
            exitSignals.SendSignals(this, other.gameObject);
            enabled = false;
        }
    }
}
