/*
 * Base for game systems: it holds a name, an enabled flag and an event dispatcher stored by
 * SysInitialComm, and offers empty virtual hooks for setup, update and late update.
 */
using UnityEngine;

public class CGameSystem
{
    // 系统名称
    public string szSysName;
    // 是否有效
    public bool IsSysEnable;

    // 系统事件分发器
    public EventDispatcher m_GameEventDispatcher;
    public CGameSystem()
    {

    }

    public void SysInitialComm(EventDispatcher eventDispatcher)
    {
        m_GameEventDispatcher = eventDispatcher;
    }

    public virtual void SysInitial()
    {
    }

    public virtual void SysUpdate()
    {
    }

    public virtual void SysLateUpdate()
    {
    }

    /// <summary>
    /// True for any non-null reference; the cast to object makes this a plain reference comparison.
    /// </summary>
    public static implicit operator bool(CGameSystem obj)
    {
        return ((object)obj) != null;
    }
}
