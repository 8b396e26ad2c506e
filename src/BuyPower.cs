/*
 * Opens and drives the stamina purchase dialog. BuyPower finds the dialog object by name or builds
 * it from a prefab under the UI camera, caches it, activates it and hands over to BuyPowerUI. That
 * component asks the player system to query today's purchase count and listens for misc replies
 * carrying that count. Once the daily maximum is reached, it switches from the buy panel to a VIP
 * upgrade prompt. Clicking buy checks the limit and current stamina, sends the request and hides
 * the dialog.
 */
using System;
using UnityEngine;
using cs;
using conf;

public class BuyPower
{
    private BuyPower()
    {
    }

    /// <summary>
    /// Cached dialog object. Unity's overloaded truth test treats a destroyed object as missing, so
    /// the getter looks the object up again after it is destroyed.
    /// </summary>
    static GameObject instance = null;
    static public GameObject Instance
    {
        get
        {
            if (!instance)
            {
                string name = "BuyPower";
                // An object named BuyPower already in the scene is reused. Without a UI camera
                // nothing is built, and the getter returns null.
                instance = GameObject.Find(name);
                if (instance == null)
                {
                    GameObject obj = null;
                    Camera uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                    if (uiCamera != null)
                    {
                        obj = Resources.Load("Prefabs/GUI/Panel - BuyPower") as GameObject;
                        obj = GameObject.Instantiate(obj) as GameObject;
                        obj.transform.parent = uiCamera.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        obj.name = name;
                    }
                    instance = obj;
                }
            }

            return instance;
        }
    }

    public static void OpenBuyPowerDiag(bool bAutoShow)
    {
        if (Instance)
        {
            Instance.SetActive(true);
            BuyPowerUI script = Instance.GetComponent<BuyPowerUI>();
            if (script != null)
            {
                script.OnOpenBuyDialog(bAutoShow);
            }
        }
    }
}

public class BuyPowerUI : MonoBehaviour
{
    /// <summary>
    /// VIP level at which the upgrade prompt stops being offered; at or above it the buy panel
    /// shows even when purchases are used up.
    /// </summary>
    const int MAX_VIP_LEVEL = 10;

    [System.Serializable]
    public struct BuyInfoUI
    {
        public GameObject m_BuyPanel;

        public UILabel m_LabDesc;

        public UILabel m_LabDiamond;
    }

    [System.Serializable]
    public struct VipInfoUI
    {
        public GameObject m_VipPanel;

        public UILabel m_LabVipLevel;
    }

    [Tooltip("购买相关的组件")]
    public BuyInfoUI m_BuyPanel;

    [Tooltip("Vip升级相关的组件")]
    public VipInfoUI m_VipPanel;

    public UILabel m_LabTimes;

    private int m_TodayBuyTimes;
    /// <summary>
    /// Stays -1 until UpdateUI first reads the VIP-based maximum; OnClickBuy compares against this
    /// cached value.
    /// </summary>
    private int m_MaxBuyTimes = -1;
    private bool m_IsAutoShow;

    void Start()
    {
        EventDispatcher eventMgr = CGameRoot.GetGameSystem<EventDispatcher>();
        eventMgr.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_MISC, onReceiveSvrRsp);
        
    }

    void OnDestroy()
    {
        EventDispatcher eventMgr = CGameRoot.GetGameSystem<EventDispatcher>();
        if (eventMgr != null)
        {
            eventMgr.UnRegistEventListener((int)CS_CMD_TYPE.CS_CMD_MISC, onReceiveSvrRsp);
        } 
    }

    private HandleEventReturns onReceiveSvrRsp(EventBase eventBase)
    {
        CSSvrPkgBody svrPkg = eventBase.eventValue as CSSvrPkgBody;
        if (svrPkg != null)
        {
            CSMiscS misc = svrPkg.stMisc;

            Debug.Log("====== onReceiveSvrRsp: Op[" + misc.chOp + "] Eno[" + misc.nEno + "] ======");
            if (0 == misc.nEno)
            {
                int buyTimes = 0;
                // Each op carries its count in a different field; the replies of other ops (gold)
                // are left to their own listeners.
                if ((byte)misc.chOp == (byte)ECS_MISC_OP.CS_MISC_BUYCOIN1)
                {
                    buyTimes = misc.stMiscData.chBuyTiliNewTimes;
                }
                else if ((byte)misc.chOp == (byte)ECS_MISC_OP.CS_MISC_BUYCOIN2)
                {
                    buyTimes = misc.stMiscData.chBuyTiliTimes;
                }
                else
                {
                    return HandleEventReturns.EVENT_CONTINUE;
                }

                // Stores the count, tells other listeners through OnPowerBuy and redraws the
                // dialog.
                m_TodayBuyTimes = buyTimes;

                Messenger.Broadcast<int>("OnPowerBuy", buyTimes);

                UpdateUI();
            }
            else if (401 == misc.nEno)
            {
                // ignore, empty handle
            }
            else
            {
                // Any error other than 401 becomes a notice looked up by its number.
                SysNotice.instance.AddNotice((int)misc.nEno);
            }
            // A stamina reply or an error ends event handling here, so later listeners never see it.
            return HandleEventReturns.EVENT_END;
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private void UpdateUI()
    {
        m_MaxBuyTimes = GetBuyPowerMaxTimes();

        // The VIP prompt replaces the buy panel only when today's purchases reach the maximum, the
        // level is below 10 and recharge is not hidden. For example, VIP 3 with 5 of 5 used is
        // offered level 4.
        if (m_TodayBuyTimes >= m_MaxBuyTimes && GetVipLevel() < MAX_VIP_LEVEL && !CPlayerSystem.instance.FunUiIsNeedHide((int)conf.ResSvrFuncID.SVR_FUNC_ID_RECHARGE))
        {
            m_BuyPanel.m_BuyPanel.SetActive(false);
            m_VipPanel.m_VipPanel.SetActive(true);

            int nextLevel = GetVipLevel() + 1;
            m_VipPanel.m_LabVipLevel.text = nextLevel.ToString();
        }
        else
        {
            m_BuyPanel.m_BuyPanel.SetActive(true);
            m_VipPanel.m_VipPanel.SetActive(false);

            string desc = "是否花费钻石购买120体力?";

            if (m_IsAutoShow)
            {
                desc = "体力不支," + desc;
            }

            
            // When the maximum is reached but the prompt is not shown, the text says purchases are
            // used up, replacing any low-stamina prefix.
            if (m_TodayBuyTimes == m_MaxBuyTimes)
            {
                desc = "今日购买次数已经用完";
                
            }

            m_BuyPanel.m_LabDesc.text = desc;

            // Cost is keyed by the next purchase ordinal, so with 2 bought, record 3 is read; a
            // missing record shows 0.
            int cost = GetBuyPowerCost(m_TodayBuyTimes + 1);
            m_BuyPanel.m_LabDiamond.text = cost.ToString();
        }

        m_LabTimes.text = "今日购买次数 " + m_TodayBuyTimes + "/" + m_MaxBuyTimes;
    }

    private int GetBuyPowerCost(int times)
    {
        ResAddTiliCost cost = ResCtrlSystem.instance.resPowerCost.GetRecord(times);

        if (cost == null)
        {
            return 0;
        }

        return cost.iCost;
    }

    private int GetVipLevel()
    {
        // Returns -1 without a player system; that value passes the level-10 check and goes as is
        // to Common.GetBuyPowerMaxTimes.
        if (CPlayerSystem.instance == null)
        {
            return -1;
        }

        return CPlayerSystem.instance.payInfo.iVipLevel;
    }

    private int GetBuyPowerMaxTimes()
    {
        int vipLevel = GetVipLevel();

        return Common.GetBuyPowerMaxTimes(vipLevel);
    }

    public void OnClickBuy()
    {
        // Uses the cached maximum, so UpdateUI must have run. Notice 400 means purchases are used
        // up, and notice 1501 means stamina already reaches the hard-coded limit.
        if (m_TodayBuyTimes >= m_MaxBuyTimes)
        {
            SysNotice.instance.AddNotice(400);
            return;
        }

        int addLimit = Common.GetHardCodeValue((int)E_HARDCODE.HARDCODE_ADD_TILI, 1);
        if (CPlayerSystem.instance.roleData.wTili >= addLimit)
        {
            SysNotice.instance.AddNotice(1501);
            return;
        }

        Debug.Log("====== OnClickBuyTiliBtn enter ======");

        // The request carries only the op. The reply comes through onReceiveSvrRsp, and the dialog
        // hides at once without waiting for it.
        CSCltPkgBody req = new CSCltPkgBody();
        req.construct((long)CS_CMD_TYPE.CS_CMD_MISC);
        req.stMisc.chOp = (sbyte)cs.ECS_MISC_OP.CS_MISC_BUYCOIN1;
        INetworkSystem sendInter = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        sendInter.SendMsg(req, CS_CMD_TYPE.CS_CMD_MISC);

        gameObject.SetActive(false);
    }

    public void OnClickCancel()
    {
        gameObject.SetActive(false);
    }

    public void OnClickGoRecharge()
    {
        GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends the count query and redraws at once with the stored count; a later stamina reply
    /// redraws again.
    /// </summary>
    public void OnOpenBuyDialog(bool isAutoShow=false)
    {
        CPlayerSystem.instance.SendQueryPowerTimes();

        m_IsAutoShow = isAutoShow;
        UpdateUI();
    }
}
