/*
 * Top resource bar showing gold, diamond and stamina (wTili) counts, plus a stamina tooltip. Start
 * registers Messenger listeners and a server-response listener, reads the base and max stamina
 * limits from hard-coded tables, and queries the buy count if it is still negative. Role data
 * updates rewrite the labels, and the gold, diamond and stamina add messages play a
 * grow-then-shrink pulse on the matching label through GameObjectScaleEff. Every frame advances
 * those pulses and, while the tip panel is active, rebuilds the tooltip about once per second from
 * the restore timestamp and the server clock.
 */
using System;
using System.Collections;
using UnityEngine;

using cs;

public class MainMenuBarUI : MonoBehaviour
{
    #region variable space

    /// <summary>
    /// Length in seconds of one stamina restore cycle, used for both countdowns in the tooltip.
    /// </summary>
    const int m_Cycle = 360;
    public static MainMenuBarUI instance;

    ArrayList m_GoldScale = new ArrayList();
    ArrayList m_VigorScale = new ArrayList();
    ArrayList m_DiamondScale = new ArrayList();

    public UILabel goldLabel;

    public UILabel vigorLabel;

    public UILabel diamondLabel;

    public UILabel m_PowerTips;

    public GameObject m_PanelTips;

    public GameObject m_BKLine5;

    public GameObject m_BKLine3;

    /// <summary>
    /// Copied from CPlayerSystem in Start and updated by OnPowerBuy or the query reply. A negative
    /// value means the count is not known yet.
    /// </summary>
    private int m_buyPowerTimes;

    private float m_LastUpdate = 0;

    /// <summary>
    /// Server timestamp the restore countdown is measured from. It is set by the
    /// UpdatePowerTimeStamp message, or from the player system whenever that holds a positive
    /// value.
    /// </summary>
    private int m_RestoreTimeStamp = 0;

    private int m_BasePowerLimit;

    private int m_MaxPowerLimit;

    GameObjectScaleEff m_GoldEff = new GameObjectScaleEff();
    GameObjectScaleEff m_VigorEff = new GameObjectScaleEff();
    GameObjectScaleEff m_DiamondEff = new GameObjectScaleEff();
    #endregion

    #region Monobehaviors
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        OnRegisterMessage();
        RefreshBasePower();
        m_buyPowerTimes = CPlayerSystem.instance.m_buyPowerTimes;

        if (m_buyPowerTimes < 0)
        {
            CPlayerSystem.instance.SendQueryPowerTimes();
        }
    }

    void RefreshBasePower()
    {
        // The limits are read only when ResCtrlSystem exists. Otherwise they keep earlier values,
        // which are zero before the first read.
        if (ResCtrlSystem.instance)
        {
            m_BasePowerLimit = Common.GetHardCodeValue((int)EHardcodeType.Power, (int)EPowerHardCode.Base, 0);
            m_MaxPowerLimit = Common.GetHardCodeValue((int)EHardcodeType.Power, (int)EPowerHardCode.Max, 0);
        }
    }
    void OnEnable()
    {
        RefreshBasePower();
        OnRoleDataUpdate();
    }

    void UpdateLabScale()
    {
        var fDeltaTime = Time.deltaTime;
        m_GoldEff.Update(fDeltaTime);
        m_DiamondEff.Update(fDeltaTime);
        m_VigorEff.Update(fDeltaTime);
    }

	// Update is called once per frame
    void Update()
    {
        UpdatePowerTips();
        UpdateLabScale();
    }

    void UpdatePowerTips()
    {
        if (m_PanelTips == null)
        {
            return;
        }
        bool bActiv = m_PanelTips.activeInHierarchy;
        if (!bActiv)
        {
            return;
        }
        m_LastUpdate += Time.deltaTime;
        // Frame time accumulates, and the text is rebuilt only after more than one second has
        // passed; the count then restarts from zero.
        if (m_LastUpdate <= 1)
        {
            return;
        }

        m_LastUpdate = 0;


        CPlayerSystem playSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (playSystem == null)
        {
            return;
        }

        if (playSystem.m_PowerRestoreTimeStamp > 0)
        {
            m_RestoreTimeStamp = playSystem.m_PowerRestoreTimeStamp;
        }
        int DeltaTimeStamp = 0;

        
        DateTime d1 = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(m_RestoreTimeStamp.ToString());

        DateTime d2 = CTimerSyncSystem.instance.GetCurrSrvTime();
        DeltaTimeStamp = (int)d2.Subtract(d1).TotalSeconds;

        // Seconds left in the current cycle: with 1000 seconds since the timestamp, 1000 % 360 =
        // 280, so the next point comes in 360 - 280 = 80 seconds.
        int iRestore = m_Cycle - DeltaTimeStamp % m_Cycle;
        RoleData roleData = playSystem.roleData;

        int iCurrLimit = GetCurrPowerLimit();
        int iCycleTime = iCurrLimit - roleData.wTili;
        // Time until full: with a limit of 60 and 57 stamina, 3 points are missing. That is two
        // whole cycles plus the current remainder, 2 * 360 + 80 = 800 seconds.
        int iRestoreAll = (iCycleTime - 1) * m_Cycle + iRestore;

        int iMaxTimes = Common.GetBuyPowerMaxTimes(playSystem.payInfo.iVipLevel);

        // At or above the limit both countdowns become zero, which selects the short text.
        // m_BKLine5 backs the five-line text and m_BKLine3 the three-line one.
        if (roleData.wTili >= iCurrLimit)
        {
            iRestoreAll = 0;    // 体力已经回满
            iRestore = 0;
        }

        string content;
        content = "当前时间：" + String.Format("{0:HH:mm:ss}", CTimerSyncSystem.instance.GetCurrSrvTime());

        content += String.Format("\n已买体力次数：{0}/{1}", m_buyPowerTimes, iMaxTimes);

        if (iRestore > 0)
        {
            content += "\n下次恢复时间：" + FormatTime(iRestore);
            content += "\n恢复全部体力：" + FormatTime(iRestoreAll);
            content += "\n恢复时间间隔：6分钟";
            if (m_BKLine5 != null)
            {
                m_BKLine5.SetActive(true);
            }
            if (m_BKLine3 != null)
            {
                m_BKLine3.SetActive(false);
            }
        }
        else
        {
            content += "\n体力已经回满";
            if (m_BKLine5 != null)
            {
                m_BKLine5.SetActive(false);
            }
            if (m_BKLine3 != null)
            {
                m_BKLine3.SetActive(true);
            }
        }
        m_PowerTips.text = content;
    }

    public void OnShowTip()
    {
        if (m_PanelTips == null)
        {
            return;
        }
        bool bActiv = m_PanelTips.activeInHierarchy;
        if (!bActiv)
        {
            UpdatePowerTips();
        }
        m_PanelTips.SetActive(!bActiv);
    }

    public void OnCloseTip()
    {
        if (m_PanelTips == null)
        {
            return;
        }
        m_PanelTips.SetActive(false);
    }

    /// <summary>
    /// Splits seconds into two-digit hours, minutes and seconds, so 800 gives 00:13:20.
    /// </summary>
    string FormatTime(int iSec)
    {
        int iHour = iSec / 3600;
        int iMin = (iSec - iHour * 3600) / 60;
        int iSecond = iSec % 60;
        return string.Format("{0:d2}:{1:d2}:{2:d2}", iHour,iMin,iSecond);
    }
    #endregion

    #region other publish method

    void OnRegisterMessage()
    {
        Messenger.AddListener("UpdateRoleData", OnRoleDataUpdate);
        Messenger.AddListener<int>("UpdatePowerTimeStamp", OnUpdateTimeStamp);
        Messenger.AddListener<int>("OnPowerBuy", OnPowerBuy);
        Messenger.AddListener("OnTiliAdd", OnTiliAdd);
        Messenger.AddListener("OnDiamondAdd", OnDiamondAdd);
        Messenger.AddListener("OnGoldAdd", OnGoldAdd);
        EventDispatcher dispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        dispatcher.RegistEventListener((int)CEventDefine.SvrRsp, onReceiveSvrRsp);
    }


    void OnPowerBuy(int times)
    {
        m_buyPowerTimes = times;

    }

    /// <summary>
    /// Replaces any running pulse on the label. Scale rises from 1 to 2 at 3 per second (about 0.33
    /// s), then falls back to 1 at 2 per second (0.5 s).
    /// </summary>
    void OnAddScaleEff(ref GameObjectScaleEff eff, GameObject go)
    {
        eff.Reset();
        eff.AddItem(1, 2, 3);
        eff.AddItem(2, 1, -2);
        eff.Begin(go);
    }

    void OnGoldAdd()
    {
        OnAddScaleEff(ref m_GoldEff, goldLabel.gameObject);
    }

    void OnDiamondAdd()
    {
        OnAddScaleEff(ref m_DiamondEff, diamondLabel.gameObject);
    }

    void OnTiliAdd()
    {
        OnAddScaleEff(ref m_VigorEff, vigorLabel.gameObject);
    }

    /// <summary>
    /// Both paths return EVENT_CONTINUE, so other listeners still receive every server response.
    /// </summary>
    HandleEventReturns onReceiveSvrRsp(EventBase eventBase)
    {
        CSSvrPkgBody svrpkgBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrpkgBody != null)
        {
            CSMiscS Misc = svrpkgBody.stMisc;
            // A successful reply to the buy-count query sets the buy count; other misc replies
            // leave it as it is.
            if (Misc.nEno == 0)
            {
                int times = 0;
                if (Misc.chOp == (byte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES)
                {
                    times = Misc.stMiscData.chBuyTiliTimes;
                    m_buyPowerTimes = times;
                }
                return HandleEventReturns.EVENT_CONTINUE;
            }
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }

    void OnUpdateTimeStamp(int stamp)
    {
        m_RestoreTimeStamp = stamp;
    }

    void OnRoleDataUpdate()
    {
        CPlayerSystem playSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

        RoleData roleData = playSystem.roleData;
        if (roleData != null)
        {
            // Codes 1, 2 and 3 select the gold, diamond and stamina labels in OnRoleAttrUpdate;
            // any other code is ignored there.
            OnRoleAttrUpdate(1, roleData.iGold);
            OnRoleAttrUpdate(2, roleData.iDiamond);
            OnRoleAttrUpdate(3, roleData.wTili);
        }
    }

    void OnRoleAttrUpdate(int nAttr, int nValue)
    {
        switch (nAttr)
        {
            case 1:
                goldLabel.text = nValue.ToString();
                break;
            case 2:
                diamondLabel.text = nValue.ToString();
                break;
            case 3:
                // Stamina is shown against the current limit, for example 57/60.
                vigorLabel.text = nValue.ToString() + "/" + GetCurrPowerLimit().ToString();
                break;
        }
    }

    /// <summary>
    /// The limit is the base value plus one per level above 1, capped at the max. For example, base
    /// 50 at level 15 gives 64 unless the max is lower. Without a CPlayerSystem only the capped
    /// base is used.
    /// </summary>
    int GetCurrPowerLimit()
    {
        int limit = m_BasePowerLimit;

        if (CPlayerSystem.instance)
        {
            limit += CPlayerSystem.instance.roleData.iLevel - 1;
        }
        if (limit > m_MaxPowerLimit)
        {
            limit = m_MaxPowerLimit;
        }
        return limit;
    }
    #endregion
}
