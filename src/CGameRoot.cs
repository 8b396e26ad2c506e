/*
 * Creates and drives every game system. Awake builds the list in a fixed order with the
 * EventDispatcher first, then calls SysInitialComm and SysInitial on each system in that order and
 * records each one by type. Update and LateUpdate forward to each enabled system in the same
 * order. GetGameSystem and GetInterface find systems by scanning the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CGameRoot : MonoBehaviour 
{
    public const string cRootName = "_GameRoot";

    // system managment
    private static List<CGameSystem> m_GameSystems = null;
    private static Dictionary<Type, CGameSystem> m_GameSystemMap = null;
    private static EventDispatcher m_GameEventDispatcher = null;

    static bool initialized = false;
    void Awake()
    {
        Debug.Log("static game root con");
        m_GameSystems = new List<CGameSystem>();
        m_GameSystemMap = new Dictionary<Type, CGameSystem>();

        // add EventDispatcher
        m_GameEventDispatcher = new EventDispatcher();
        // The dispatcher goes first so every system gets it through SysInitialComm, and later
        // systems can register listeners in their SysInitial.
        m_GameSystems.Add(m_GameEventDispatcher);

        // add basic system
        m_GameSystems.Add(new NetworkSystem());
        m_GameSystems.Add(new ResCtrlSystem());

        // add game system
        m_GameSystems.Add(new CPlayerSystem());
        m_GameSystems.Add(new CGameSafe());
        m_GameSystems.Add(new GameRoomSystem());
        m_GameSystems.Add(new PvpManagerSystem());
        m_GameSystems.Add(new CTankRoleSystem());
        m_GameSystems.Add(new CTankArmSystem());
        m_GameSystems.Add(new CTaskSystem());
        m_GameSystems.Add(new PvpSceneRecorderSystem());
        m_GameSystems.Add(new CItemSystem());
        m_GameSystems.Add(new CSkillSystem());
        m_GameSystems.Add(new CSoldierSystem());
        m_GameSystems.Add(new CTopRankSystem());
		m_GameSystems.Add(new CTradeSystem());
        m_GameSystems.Add(new GuideSystem());
        m_GameSystems.Add(new CTimerSyncSystem());
		// 活动
		m_GameSystems.Add(new CActivitySystem());
        m_GameSystems.Add(new CFortSystem());
        // initial systems
        foreach ( CGameSystem iter in m_GameSystems )
        {
            // The list is complete before this loop, so one system's SysInitial can look up a
            // system added after it, although that system has not yet run SysInitial.
            iter.SysInitialComm(m_GameEventDispatcher);
            iter.SysInitial();
            // Dictionary.Add throws if two systems of the same type are added.
            m_GameSystemMap.Add(iter.GetType(), iter);
        }
        // Set only after every system has initialized; hasInit exposes it.
        initialized = true;
    }

    public static bool hasInit
    {
        get { return initialized; }
    }
    public void Start()
    {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        gameObject.AddComponent<ImageDownloader>();
    }

	// Update is called once per frame
	public void Update () 
    {        
        // system update
        if (m_GameSystems == null) return;
        foreach ( CGameSystem iter in m_GameSystems )
        {
            // Disabled systems stay in the list and are skipped, not removed.
            if (iter.IsSysEnable)
                iter.SysUpdate();
        }
	}

    // late update time
    public void LateUpdate()
    {        
        // system update
        if (m_GameSystems == null) return;
        foreach (CGameSystem iter in m_GameSystems)
        {
            if (iter.IsSysEnable)
                iter.SysLateUpdate();
        }
    }

    public static T GetGameSystem<T>() where T : CGameSystem
    {
        if (m_GameSystems == null) return null;
        foreach (CGameSystem iter in m_GameSystems)
        {
            // The "is" check also matches subclasses and implementers; the first match in list
            // order wins. Before Awake, the method returns null.
            if (iter is T)
                return (T)iter;
        }
        return null;
    }

    public static CGameSystem GetInterface<T>() where T :class
    {
        if (m_GameSystems == null) return null;
        foreach (CGameSystem iter in m_GameSystems)
        {
            // The match is returned as CGameSystem, so the caller must cast it to the interface.
            if (iter is T)
                return iter;
        }
        return null;
    }
}
