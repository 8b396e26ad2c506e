/*
 * Drives the scene's panel-based interface from a fixed table of GUIInfo entries, each giving a
 * prefab path, a mutual-exclusion group and flags. ShowGUI is the main entry point. It hides
 * active panels in the same group, creates the panel on demand through GetUIInstance and
 * CreateGUIFromPrefab, and toggles it. It then uses HasGUIShow to switch the blur mask, pinch-zoom
 * camera and city scenery, and broadcasts the change. Panels created on demand are tracked
 * newest-first in a linked list, so inactive ones are destroyed once six or more are loaded. On
 * Start it preloads flagged panels and opens any state left pending in GUIManager, then clears
 * that state.
 */
using System.Collections.Generic;
using UnityEngine;
using cs;
using COMMON;

public class GUIControl : MonoBehaviour
{
    /// <summary>
    /// Configuration and runtime slot for one panel. Because it is a struct, reading an entry into
    /// a local gives a copy, so code that stores the created instance writes through
    /// m_GUIInfoList[id]. This relies on each id equalling its position in the table and the
    /// integer value of the matching GUIState.
    /// </summary>
    public struct GUIInfo
    {
        public GameObject instance;
        public int id;
        public string name;
        /// <summary>
        /// Panels with the same value hide one another when one is shown through ShowGUI; for
        /// example opening Items (1) hides an active DailyTask (1) but leaves TankRoleActive (2)
        /// alone.
        /// </summary>
        public int mutexType;        //互斥类型
        
        public string prefabPath;
        /// <summary>
        /// Preloaded panels are created in Start when AutoLoad is set and are never added to the
        /// eviction list, so that list never destroys them.
        /// </summary>
        public bool isPreload;
        /// <summary>
        /// When set, every show or hide of this panel is reported to MainUILogic.UpdateBackUIList
        /// if that singleton exists.
        /// </summary>
        public bool isBtnBack;
        
        public GUIInfo(int iId, string szName,int iMutex,string szPath,bool bPreload,bool bBtnBack)
        {
            instance = null ;
            id = iId;
            name = szName ;
            mutexType = iMutex;
            
            prefabPath = szPath;
            isPreload = bPreload;
            isBtnBack = bBtnBack;
        }
    } ;
    
    [Tooltip("启动时是否自动创建UI")]
    public bool AutoLoad = true;
    
	/// <summary>
	/// Singleton set in Awake and cleared in OnDestroy; OpenShop also goes through it.
	/// </summary>
	public static GUIControl instance;
    [Tooltip("UI窗口背后的模糊背景")]
    public GameObject BlurMask;

    [Tooltip("主城的粒子特效")]
    public GameObject CityEffect;
    [Tooltip("主城的背景根节点")]
    public GameObject CityRoot;
    [Tooltip("主城的建筑根节点")]
    public GameObject BuildingRoot;
    [Tooltip("道具悬浮tip")]
    public ItemTipPanel ItemTip;

    /// <summary>
    /// Child named Camera that every created panel is parented under.
    /// </summary>
    private Transform m_UICamera;
    /// <summary>
    /// Pinch-zoom component on the main camera, disabled while any counted panel is open; it is
    /// null if the main camera has no such component.
    /// </summary>
    private PinchZoomCamera _pzCamera;

    //所有GUI的配置信息
    private GUIInfo[] m_GUIInfoList =
    {
        new GUIInfo(0,  "Main",      0, @"Prefabs/GUI/Panel - MainUI",                     true,  false),
        new GUIInfo(1,  "StageSelect",21, @"Prefabs/GUI/Stages/Panel - StageSelect",       false, true), 
        new GUIInfo(2,  "StageDesc",  22,   @"Prefabs/GUI/Stages/Panel - StageDesc",      false, true), 
        new GUIInfo(3,  "FightPrepare",1,  @"Prefabs/GUI/Panel - FightPrepare",           false, true), 
        new GUIInfo(4,  "Items",       1,  @"Prefabs/GUI/Panel - Items",                  false, true), 
        new GUIInfo(5,  "DailyTask",   1,  @"Prefabs/GUI/Task/Panel - Task",               false, true), 
        new GUIInfo(6,  "StoryTask",   1,  @"Prefabs/GUI/Task/Panel - StoryTask",           false, true), 
        new GUIInfo(7,  "AchievTask",  1,  @"Prefabs/GUI/Task/Panel - ArchTask",          false, true), 
        new GUIInfo(8,  "ScreenDarker",1,  @"Prefabs/GUI/Panel - ScreenDarker",   false, false), 
        new GUIInfo(9,  "TankRole",    1,  @"Prefabs/GUI/TankRole/Panel - TankRole",        false, true ), 
        new GUIInfo(10, "TankRoleActive", 2, @"Prefabs/GUI/TankRole/Panel - TankRoleActive",       false, false ),
        new GUIInfo(11, "TankRoleUpConfirm", 2, @"Prefabs/GUI/TankRole/Panel - TankRoleUpConfirm",         false, false ),
        new GUIInfo(12, "TankRoleRankUpOk", 3, @"Prefabs/GUI/TankRole/Panel - TankRoleRankUpOk",        false, false ),
        new GUIInfo(13, "TankRoleStarUpOk", 3, @"Prefabs/GUI/TankRole/Panel - TankRoleStarUpOk",         false, false ),
        new GUIInfo(14, "GameSetting",1,   @"Prefabs/GUI/Panel - GameSettings",           false, true), 
        new GUIInfo(15, "Shop",  1,   @"Prefabs/GUI/Panel - Shop",                        false, true), 
        new GUIInfo(16, "ArmyRank",   1,@"Prefabs/GUI/Panel - Rank",                      false, true), 
        new GUIInfo(17, "ArmGetWay",    3, @"Prefabs/GUI/TankArm/Panel - ArmGetWay",         false,false ),
        new GUIInfo(18, "ArmUpgrade",    1, @"Prefabs/GUI/TankArm/Panel - ArmUpgrade",        false,true ),
        new GUIInfo(19, "ArmUpOk",   3, @"Prefabs/GUI/TankArm/Panel - ArmUpOk",           false,false ),
        new GUIInfo(20, "Loot",        4, @"Prefabs/GUI/Panel - AwardLoot",              false, false), 
        new GUIInfo(21, "BoxLoot",        4, @"Prefabs/GUI/Loot/Panel - BoxLoot",              false, false),
        new GUIInfo(22, "SweepLoot",   5, @"Prefabs/GUI/Loot/Panel - SweepLoot",           false, false), 
        new GUIInfo(23, "ArmyRankUp", 4, @"Prefabs/GUI/Panel - RankUp",                   false, false), 
        new GUIInfo(24, "SoldierActive",  1, @"Prefabs/GUI/Soldier/Panel - SoldierCreate",     false, true),
        new GUIInfo(25, "SoldierSelect", 2, @"Prefabs/GUI/Soldier/Panel - SoldierSelect",       false, true),
        new GUIInfo(26, "SoldierEquip", 1, @"Prefabs/GUI/Soldier/Panel - SoldierEquip",        false, true),
        new GUIInfo(27, "SoldierUpgrade", 1, @"Prefabs/GUI/Soldier/Panel - SoldierUpgrade",      false, true),
        new GUIInfo(28, "Mail",        1,  @"Prefabs/GUI/Panel - Mail",                  false, true), 
        new GUIInfo(29, "Recharge",        1,  @"Prefabs/GUI/Panel - Recharge",                  false, true), 
        new GUIInfo(30, "VIPRecharge",        1,  @"Prefabs/GUI/Panel - VIPRecharge",                  false, true), 
        new GUIInfo(31, "BuyGold",     8,  @"Prefabs/GUI/Panel - BuyGold",               false, true), 
        new GUIInfo(32, "CheckIn",         1,  @"Prefabs/GUI/Panel - CheckIn",               false, true), 
        new GUIInfo(33, "AwardGet",         1,  @"Prefabs/GUI/CheckIn/Panel - CheckInAward",  false, true), 
        new GUIInfo(34, "TopRank",        1,  @"Prefabs/GUI/TopRank/Panel - TopRank",      false, true), 
        new GUIInfo(35, "UserDetail",      2,  @"Prefabs/GUI/TopRank/Panel - UserDetail",    false, false), 
        new GUIInfo(36, "WebActivity",     2,	@"Prefabs/GUI/Panel - WebActivity",				false, true),
        new GUIInfo(37, "SteelArena",      13,  @"Prefabs/GUI/PVE/Panel - SteelArena",               false, true ),
        new GUIInfo(38, "SteelVs",		  14,  @"Prefabs/GUI/PVE/Panel - ArenaVs",						 false, true),
        new GUIInfo(39, "Lottery",			1,	@"Prefabs/GUI/Activity/Panel - Lottery",				false, true),
        new GUIInfo(40, "SteelRanking",		12, @"Prefabs/GUI/PVE/Panel -SteelRankTop",					false, true ), 
        new GUIInfo(41, "SteelScore",		12,	@"Prefabs/GUI/PVE/Panel -SteelScore",					false, true ),
        new GUIInfo(42, "Fort",				1,	@"Prefabs/GUI/Fort/Panel - Fort",						false, true),
        new GUIInfo(43, "FortTeamConfig",	3,	@"Prefabs/GUI/Fort/Panel - FortTeamConfig",				false, true),
        new GUIInfo(44, "GetWholeCard",		6,  @"Prefabs/GUI/Loot/Panel - WholeCard",					false, true),
        new GUIInfo(45, "GM",				7,	@"Prefabs/GUI/Panel - GM",									false, true),
        new GUIInfo(46, "MEMBER",				7,	@"Prefabs/GUI/Panel - QQMember",									false, true)
    } ;
    
    
    
    /// <summary>
    /// Ids of panels created on demand, newest at the front and oldest at the back, used to pick
    /// inactive panels for destruction.
    /// </summary>
    private LinkedList<int> m_LoadedUIList = new LinkedList<int>();
    /// <summary>
    /// Once the list holds this many ids, CreateGUIFromPrefab tries to evict before adding another.
    /// </summary>
    private int m_MaxUICount = 6;

	public void Awake(){
		instance = this;

        // Looked up by name among direct children; if it is absent, new panels get a null parent
        // and end up at the scene root.
        m_UICamera = transform.FindChild("Camera");
        
        // Camera.main must exist at this point, since GetComponent is called on it directly.
        _pzCamera = Camera.main.GetComponent<PinchZoomCamera>();
        
        if (BlurMask != null)
        {
            BlurMask.SetActive(false);
        }
        
        // GUIManager.instance must already be set. A pending state means this scene opens straight
        // into a panel, so the main-UI guide component is switched off.
        GUIState nextState = GUIManager.instance.m_nextGUIState;
        if (nextState != GUIState.NONE)
        {
            GuideInMainUI guideger = GetComponent<GuideInMainUI>();
            if(guideger != null)
                guideger.enabled = false;
        }
	}
    
    void OnDestroy()
    {
        instance = null;
    }
	//==============================================
    // Used for initialization
    void Start()
    {
        UIResPool.GetInstance().InitPoolInCurrentScene();

        if (AutoLoad)
        {
            CreatePreloadGUI();
        }
        
        // Consumes the state requested through GUIManager. SHOP goes through OpenShop with mall id
        // 1 so the shop content is also selected; every other state goes through ShowGUI.
        GUIState nextState = GUIManager.instance.m_nextGUIState;
        if (nextState != GUIState.NONE)
        {
            if (nextState == GUIState.SHOP)
            {
                instance.OpenShop(1);
            }
            else
            {
                ShowGUI(nextState);
            }
                
            // Reset so the request is acted on only once.
            GUIManager.instance.m_nextGUIState = GUIState.NONE;
        }
        
        // Runs on every Start regardless of platform, after the pending panel has been opened.
        ShieldFuncInPhone();
    }
    //==============================================
    /// 创建预加载GUI
    private void CreatePreloadGUI()
    {
        // Creates each entry flagged isPreload, in table order; in the current table only Main is
        // flagged.
        for (int i = 0; i < m_GUIInfoList.Length; i++)
        {
            GUIInfo info = m_GUIInfoList[i];
            if (info.isPreload)
            {
                CreateGUIFromPrefab(m_GUIInfoList[i]);
            }
        }
    }

    /// 根据预置创建脚本
    private void CreateGUIFromPrefab(GUIInfo info)
    {        
        //清理累计的闲置UI，降低内存占用     
        if (m_LoadedUIList.Count >= m_MaxUICount)
        {
            // Eviction walks from the oldest entry towards the newest and stops as soon as the
            // count falls below m_MaxUICount or the front is passed. Active panels are skipped, so
            // if every tracked panel is visible nothing is removed. Example: six ids loaded and
            // the oldest is inactive, so it is destroyed, the count drops to five, the loop ends
            // and the new id brings it back to six.
            LinkedListNode<int> node = null;
            LinkedListNode<int> cur = m_LoadedUIList.Last;
            while(cur != null && m_LoadedUIList.Count >= m_MaxUICount)
            {
                int id = cur.Value;
                // A null slot means the prefab failed to load or the object was destroyed
                // elsewhere (Unity's null test is true after destruction), so the id is just
                // dropped.
                if (m_GUIInfoList[id].instance == null)
                {
                    node = cur;
                    // cur moves back before Remove, because a removed LinkedListNode no longer
                    // links to its neighbours.
                    cur = cur.Previous;
                    m_LoadedUIList.Remove(node);
                }
                else if (!m_GUIInfoList[id].instance.activeSelf)
                {
                    // The slot keeps the destroyed reference, which then compares equal to null,
                    // so GetUIInstance rebuilds the panel on its next use.
                    NGUITools.DestroyImmediate(m_GUIInfoList[id].instance);
                    node = cur;
                    cur = cur.Previous;
                    m_LoadedUIList.Remove(node);
                }
                else
                {
                    cur = cur.Previous;
                }
            }
        }
        
        // A null result from MapHelper leaves the slot empty.
        GameObject goGUI = MapHelper.CreateGameObjWithPerfab(info.prefabPath);
        
        if( null != goGUI )
        {
            goGUI.name = info.name;
            // The parent is set before local scale, position and rotation, so these reset values
            // are relative to the camera child.
            goGUI.transform.parent = m_UICamera;
            goGUI.transform.localScale = Vector3.one;
            goGUI.transform.localPosition = Vector3.zero;
            goGUI.transform.localEulerAngles = Vector3.zero;
            
            // Stored through the array by id because info is a copy.
            m_GUIInfoList[info.id].instance = goGUI;
        }
        
        // The id is added even when creation returned null; the eviction loop later drops such
        // entries.
        if (!info.isPreload)
        {
            m_LoadedUIList.AddFirst(info.id);
        }
    }

    // 隐藏互斥的界面
    private void HideMutexGUI(GUIInfo info)
    {
        // Scans the whole table. An entry is hidden only if it has an active instance, is not the
        // panel being shown and shares its mutexType.
        for (int i = 0; i < m_GUIInfoList.Length; i++)
        {
            GUIInfo aInfo = m_GUIInfoList[i]; 

            if(aInfo.instance != null
                && aInfo.instance.activeSelf 
                && aInfo.id != info.id 
                && (aInfo.mutexType == info.mutexType))
            {
                // Hiding goes through ShowGUI with false, which does not call back here, so
                // recursion stays one level deep. Each hidden panel still updates the back list,
                // blur and broadcast.
                ShowGUI((GUIState)aInfo.id, false);
            }
        }
    }
    
    
    /// 根据状态获取UI
    public GameObject GetUIInstance(GUIState state)
    {
        // Creates the panel lazily on first request or after eviction; the state's integer value
        // must be a valid index into the table.
        if (m_GUIInfoList[(int)state].instance == null)
        {
            CreateGUIFromPrefab(m_GUIInfoList[(int)state]);
        }

        return m_GUIInfoList[(int)state].instance;
    }

    /// 显示GUI
    /// 返回值，当前的UI实例
    public GameObject ShowGUI(GUIState state, bool bShow = true)
    {
        // NONE is rejected before the table is indexed.
        if(state == GUIState.NONE)
            return null;
        GUIInfo info = m_GUIInfoList[(int)state];
        
        // Group siblings are hidden only when showing; hiding a panel leaves the others as they
        // are.
        if (bShow)
        {
            HideMutexGUI(info);
        }
        
        // Even a hide request instantiates a panel that does not exist yet, then deactivates it.
        GameObject goRes = GetUIInstance(state);

        if (goRes != null)
        {
            goRes.SetActive(bShow);
        }
        
        
        if(info.isBtnBack && MainUILogic.instance!=null)
        {
			MainUILogic.instance.UpdateBackUIList((int)state,bShow);
        }
        
        // 增加模糊
        bool bShowState = HasGUIShow();
        // bShowState is computed after the toggle, so it reflects the new state: the blur mask is
        // visible and pinch zoom is off exactly while HasGUIShow finds a counted panel. The camera
        // is switched only when a BlurMask is assigned.
        if (BlurMask != null)
        {
            BlurMask.SetActive(bShowState);
            
            if (_pzCamera != null)
            {
                _pzCamera.enabled = !bShowState;
            }
        }
        
        // City effects, background and buildings are hidden together while any counted panel is
        // open and shown again once none is.
        if (CityEffect != null)
        {
            if (bShowState)
            {
                NGUITools.SetActive(CityEffect, false);
            }
            else
            {
                NGUITools.SetActive(CityEffect, true);
            }
        }
        
        if (CityRoot != null)
        {
            NGUITools.SetActive(CityRoot, !bShowState);
        }

        if (BuildingRoot != null)
        {
            NGUITools.SetActive(BuildingRoot, !bShowState);
        }
		
        // Listeners receive the table id and the show flag for both show and hide calls, including
        // the hides made by HideMutexGUI.
        Messenger.Broadcast<int, bool>("ShowUI", (int)state,bShow);

        // The panel object, or null if its prefab could not be created.
        return goRes;
    }

    /// 检测是否有ui界面显示
    public bool HasGUIShow()
    {
        // Main and StageSelect do not count, so with only those two active the city scene stays
        // interactive and unblurred. The first other active panel found returns true.
        for (int i = 0; i < m_GUIInfoList.Length; i++)
        {
            GUIInfo info = m_GUIInfoList[i]; 
            
            if(info.instance != null 
                && info.instance.activeSelf 
                && info.id != (int)GUIState.MAIN 
                && info.id != (int)GUIState.STAGESELECT)
            {
                return true;
            }
        }
        return false;
    } 

    /// 显示道具悬浮tip
    public void ShowItemTip(ItemDB item, GameObject clickGo, float distance = 80f)
    {
        // Both tip methods do nothing when no ItemTip is assigned in the inspector.
        if (ItemTip == null)
        {
            return;
        }
        
        // The tip is activated first, then given the item, the clicked object and the distance,
        // which is 80 unless passed.
        ItemTip.gameObject.SetActive(true);
        
        ItemTip.SetItemInfo(item, clickGo, distance);
    }
    
    // 显示战车道具提示窗口
    public void ShowArmItemTip(TankArmDB arm, GameObject clickGo, float distance = 80f)
    {
        if (ItemTip == null)
        {
            return;
        }

        ItemTip.gameObject.SetActive(true);

        // Same flow as ShowItemTip, but fills the tip from a TankArmDB entry via SetArmInfo.
        ItemTip.SetArmInfo(arm, clickGo, distance);
    }

    /// 隐藏道具悬浮tip
    public void HideItemTip()
    {
        if (ItemTip == null)
        {
            return;
        }
        
        ItemTip.gameObject.SetActive(false);

        // After hiding, the tip is put back under this object whatever parent it had while shown.
        ItemTip.transform.parent = transform;
    }
    
    /// 战车充值
    public void OpenShop(int iMallID, int iTabID = 0)
    {
        // Goes through the singleton, which also hides panels sharing the shop's mutexType. It
        // then asks ShopMainUI to open the given mall and tab, tab 0 by default, and stops quietly
        // if the panel or component is missing.
        GameObject goSelf = instance.ShowGUI(GUIState.SHOP);

        if (goSelf == null)
        {
            return;
        }

        ShopMainUI ui = goSelf.GetComponent<ShopMainUI>();
        if (ui == null)
        {
            return;
        }

        ui.OpenShopByID(iMallID, iTabID);
    }
    
    /// <summary>
    /// 屏蔽Phone上不支持的功能。
    /// </summary>
    void ShieldFuncInPhone()
    {
        // Each path is relative to this object, so these controls sit under the Camera child; a
        // path that does not resolve is skipped.
        DisableCtrlClickEvent("Camera/MenuBar/VIPBtn");
        DisableCtrlClickEvent("Camera/MenuBar/Resources/Physical/AddBtn");
        DisableCtrlClickEvent("Camera/Role/Center/PlayHead");
        DisableCtrlClickEvent("Camera/Role/Center/RightMenu/ActivityBtn");
        DisableCtrlClickEvent("Camera/Role/Center/RightMenu/TaskBtn");
        DisableCtrlClickEvent("Camera/Role/Center/RightMenu/PrayBtn");
        DisableCtrlClickEvent("Camera/Role/Center/RightMenu/FriendBtn");
    }
    
    void DisableCtrlClickEvent(string path)
    {
        // Only the UIEventTrigger component is disabled, so the control stays visible but its
        // trigger stops handling events. A missing control or trigger is ignored.
        Transform ctrl = this.transform.Find(path);
        
        if (ctrl != null)
        {
            UIEventTrigger eve = ctrl.GetComponent<UIEventTrigger>();
            if (eve != null)
            {
                eve.enabled = false;
            }
        }
    }
}
