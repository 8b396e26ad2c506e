/*
 * Broadcasts "ByHitTargetEnter" with the entering object whenever something tagged Player or Enemy
 * enters the trigger, each tag gated by its own inspector flag. Exits and per-frame updates do
 * nothing.
 */
using UnityEngine;

public class doorTriger : MonoBehaviour
{
    [Tooltip("碰到玩家通知")]
    public bool m_TrigerPlayer = true;
    [Tooltip("碰到敌人通知")]
    public bool m_TrigerEnemy = true;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject == null)
        {
            return;
        }
        
        if (isTargetGameobject(hit.gameObject.tag)) 
        {
            Messenger.Broadcast<GameObject>("ByHitTargetEnter", hit.gameObject);
        }
    }

    void OnTriggerExit(Collider hit)
    { 
    }

    /// <summary>
    /// Any other tag returns false.
    /// </summary>
    bool isTargetGameobject(string hitTag) 
    {
        if (hitTag == "Player" && m_TrigerPlayer)
        {
            return true;
        }
        else if (hitTag == "Enemy" && m_TrigerEnemy)
        {
            return true;
        }
        return false;

    }
}
