/*
 * Runs the one-versus-many challenge screen. OnEnable subscribes to battle-info events, sets the
 * cooldown from PVEData, draws from any fight data held and asks the server for current data.
 * Replies reach OnBattleInfoOneVsN, which stores them in m_FightDataS and PVEData and redraws the
 * enemy list, average power, cooldown and buttons. Update counts the cooldown down once per
 * second. The refresh and forced-entry buttons send their requests only after a confirmation box,
 * and a forced-entry reply starts the fight. OnDisable unsubscribes and drops the list and data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SteelVS : MonoBehaviour
{
    public UIGrid m_listGrid = null;
    public UIScrollView m_ScrollView = null;
    public GameObject m_ItemPrefab = null;
    public UILabel  m_UINextTime = null;
    public GameObject m_Fight = null;
    public GameObject m_FocusFight = null;
    public UILabel m_AvrPower = null;
    public UILabel m_RefreshCost = null;
    /// <summary>
    /// Latest enemy set from the server. It is null until a reply arrives and again after
    /// OnDisable, and OnClickEnterFight does nothing while it is null.
    /// </summary>
    private cs.OneVsNFightDataS m_FightDataS = null;
    /// <summary>
    /// Instantiated enemy rows, destroyed by ClearItemList.
    /// </summary>
    private List<GameObject> m_ItemObjList = null;
    /// <summary>
    /// Seconds left before a normal challenge; starts at 360 and is replaced by UpdateNextTime on
    /// enable.
    /// </summary>
    private int m_NextTimeSec = 6 * 60;
    /// <summary>
    /// Frame time gathered since the last one-second tick.
    /// </summary>
    private float m_DeltaTime = 0;

    void Start()
    {
        // Start runs after the first OnEnable. That first OnEnable does not reach ClearItemList,
        // because UpdateAdversaryList returns while m_FightDataS is still null.
        m_ItemObjList = new List<GameObject >();
    }

    void OnDisable()
    {
        EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher>();
        eventSys.UnRegistEventListener(EventType.BattleInfoEvent, new EventDispatcher.EventCallback(OnBattleInfoOneVsN));
        ClearItemList();
        m_FightDataS = null;
    }

    void OnEnable()
    {
        EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher>();
        eventSys.RegistEventListener(EventType.BattleInfoEvent, new EventDispatcher.EventCallback(OnBattleInfoOneVsN));
        
        UpdateNextTime(PVEData.GetUIInfo().iNextValidTime);
        OnUpdateUI();

        // The screen first draws from cached data; the server reply then redraws it.
        SendRequestFightData(cs.CS_ONEVSN_OP_TYPE.GET_FIGHTDATA);
    }

    private HandleEventReturns OnBattleInfoOneVsN(EventBase eventBase)
    {
        cs.CSSvrPkgBody svrPkgBody = eventBase.eventValue as cs.CSSvrPkgBody;
        if (svrPkgBody == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        cs.CSBattleS battleInfo = svrPkgBody.stBattle;
        // Only successful replies (nEno 0) of the one-versus-many type are handled. Get and
        // refresh replies both replace the data, and a forced-entry reply enters the fight.
        if (battleInfo.nEno == 0 && battleInfo.chOp == (byte)cs.CS_BATTLE_OP_TYPE.ONEVSN_INFO)
        {
            if (battleInfo.stBattleData.stOneVsN.bOpType == (byte)cs.CS_ONEVSN_OP_TYPE.GET_FIGHTDATA)
            {
                m_FightDataS = battleInfo.stBattleData.stOneVsN.stData.stGetFightData;
                PVEData.SetSteelFightData(m_FightDataS);
                OnUpdateUI();
            }
            else if (battleInfo.stBattleData.stOneVsN.bOpType == (byte)cs.CS_ONEVSN_OP_TYPE.REFRESH_FIGHTDATA)
            {
                m_FightDataS = battleInfo.stBattleData.stOneVsN.stData.stRefreshFightData;
                PVEData.SetSteelFightData(m_FightDataS);
                OnUpdateUI();
            }
			else if (battleInfo.stBattleData.stOneVsN.bOpType == (byte)cs.CS_ONEVSN_OP_TYPE.FORCE_ENTER) {
				OnClickEnterFight();
			}
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    void Update()
    {
        UpdateTime();
    }

    public void OnClickChangeAdversary()
    {
        int cost = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.REFRESH_COST);
        // The diamond cost is shown in the prompt, and the refresh request is sent only if the
        // player confirms through ConfirmChange.
        string clickConf = string.Format("是否花费钻石{0}重新刷新对手?", cost);        
        MessageBox.ShowBox(string.Empty, clickConf, ConfirmChange,
            MessageBoxType.CONFIRM_CANCEL_BOX, "换一组", "取消");
    }
    
    public void ConfirmChange(GameObject go)
    {
        SendRequestFightData(cs.CS_ONEVSN_OP_TYPE.REFRESH_FIGHTDATA);
    }

    public void OnClickEnterFight()
    {
        if (m_FightDataS == null)
        {
            return;
        }

        if (PointsSystem.instance != null)
        {
            // Enters the stage of the current enemy set in one-versus-many mode at the current
            // steel level. The head list is reset whether or not PointsSystem exists.
            PointsSystem.instance.SendEnterStageMsgByModeMapID(m_FightDataS.iPassID,
                conf.ResPlayMode.ONEVSN_MODE, PVEData.SteelLevel);
        }

        PVEData.ResetHeadList();
    }

    public void OnClickFocusEnterFight()
    {
        int cost = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.FORCE_FIGHT);
        string clickConf = string.Format("是否花费钻石{0}强制进入战斗?", cost);
        // Forced entry is offered while the cooldown runs. Confirming sends FORCE_ENTER, and the
        // fight starts when the server replies.
        MessageBox.ShowBox(string.Empty, clickConf, ConfirmForceEnterFight,
            MessageBoxType.CONFIRM_CANCEL_BOX, "强制进入", "取消");
    }

    public void ConfirmForceEnterFight(GameObject go)
    {
        SendRequestFightData(cs.CS_ONEVSN_OP_TYPE.FORCE_ENTER);
    }

    private void SendRequestFightData(cs.CS_ONEVSN_OP_TYPE op)
    {
        INetworkSystem netSys = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (netSys == null)
        {
            Debug.Log("网络发送模块为空!!!");
            return;
        }

        cs.CSCltPkgBody reqInfoPkg = new cs.CSCltPkgBody();
        reqInfoPkg.construct((uint)cs.CS_CMD_TYPE.CS_CMD_BATTLE);

        reqInfoPkg.stBattle.chOp = (sbyte)cs.CS_BATTLE_OP_TYPE.ONEVSN_INFO;

        cs.CSBattleOneVsNC oneVsN = new cs.CSBattleOneVsNC();
        oneVsN.bOpType = (byte)op;
        // Each operation fills its own sub-structure, all using the current steel level as rank
        // type. Any other op is sent with no sub-structure filled.
        if (op == cs.CS_ONEVSN_OP_TYPE.REFRESH_FIGHTDATA)
        {
            cs.OneVsNFightDataC refresh = new cs.OneVsNFightDataC();
            refresh.bRankType = (byte)PVEData.SteelLevel;
            oneVsN.stData.stRefreshFightData = refresh;
        }
        else if (op == cs.CS_ONEVSN_OP_TYPE.GET_FIGHTDATA)
        {
            cs.OneVsNFightDataC get = new cs.OneVsNFightDataC();
            get.bRankType = (byte)PVEData.SteelLevel;
            oneVsN.stData.stGetFightData = get;
        }
        else if (op == cs.CS_ONEVSN_OP_TYPE.FORCE_ENTER)
        {
            cs.OneVsNForceEnterC forceEnter = new cs.OneVsNForceEnterC();
            forceEnter.bRankType = (byte)PVEData.SteelLevel;
            oneVsN.stData.stForceEnter = forceEnter;
        }

        reqInfoPkg.stBattle.stBattleData.stOneVsN = oneVsN;
        netSys.SendMsg(reqInfoPkg, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
    }

    private void UpdateTime()
    {
        if (m_UINextTime == null)
        {
            return;
        }

        m_DeltaTime += Time.deltaTime;
        // Ticks only when more than one second has gathered and time is left. Whole seconds are
        // subtracted and the remainder is dropped: 125 seconds left with 1.02 gathered gives 124,
        // shown as 02:04.
        if (m_DeltaTime > 1.0f && m_NextTimeSec > 0)
        {
            m_NextTimeSec -= (int)m_DeltaTime;
            if (m_NextTimeSec < 0)
            {
                m_NextTimeSec = 0;
            }

            m_DeltaTime = 0;
            int min = m_NextTimeSec / 60;
            int sec = m_NextTimeSec - min * 60;
            m_UINextTime.text = string.Format("{0:D2}:{1:D2}", min, sec) + "后可再次挑战";
        }

        // Once the countdown is over, the buttons are refreshed every frame.
        if (m_NextTimeSec <= 0)
        {
            UpdateFightButton();
        }
    }

    private void UpdateNextTime(int timeStamp)
    {
        if (timeStamp == 0)
        {
            m_NextTimeSec = 0;
        }

        // Converts the server timestamp to seconds from the current server time. A time 150
        // seconds ahead gives 150, and a past one is clamped to 0.
        DateTime date = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(timeStamp);
        DateTime currDate = CTimerSyncSystem.instance.GetCurrSrvTime();
        m_NextTimeSec = (int)date.Subtract(currDate).TotalSeconds;

        if (m_NextTimeSec < 0)
        {
            m_NextTimeSec = 0;
        }

        // Restarts the one-second accumulation from the new value.
        m_DeltaTime = 0;
    }

    private void UpdateFightButton()
    {
        if (m_RefreshCost != null)
        {
            int cost = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.REFRESH_COST);
            m_RefreshCost.text = cost.ToString();
        }

        if (m_Fight == null || m_FocusFight == null)
        {
            return;
        }

        // With the cooldown over, the normal fight button is shown; otherwise only the paid
        // forced-entry button is.
        if (m_NextTimeSec <= 0)
        {
            m_Fight.SetActive(true);
            m_FocusFight.SetActive(false);
        }
        else
        {
            m_Fight.SetActive(false);
            m_FocusFight.SetActive(true);
        }
    }

    private void OnUpdateUI()
    {
        // The cooldown is recomputed before UpdateFightButton so the button choice uses the fresh
        // value.
        UpdateNextTime(PVEData.GetUIInfo().iNextValidTime);
        UpdateFightButton();
        UpdateAdversaryList();
        UpdateAverPower();
    }

    private void UpdateAverPower()
    {
        int aver = GetAverPower();
        if (m_AvrPower != null)
        {
            m_AvrPower.text = "平均战力:" + aver.ToString();
        }
    }

    private int GetAverPower()
    {
        if (m_FightDataS == null)
        {
            return 0;
        }

        if (m_FightDataS.iEnemyCount == 0)
        {
            return 0;
        }

        int totalPower = 0;
        // Sums each enemy's selected tank power and uses integer division: powers 1000, 1500 and
        // 2200 give 4700 / 3 = 1566. Zero enemies give 0.
        for (int i = 0; i < m_FightDataS.iEnemyCount; ++i)
        {
            totalPower += (int)m_FightDataS.astEnemyDataList[i].stUserInfo.stSelFightTank.dwBp;
        }

        return (totalPower / m_FightDataS.iEnemyCount);
    }

    private void UpdateAdversaryList()
    {
        if (m_FightDataS == null)
        {
            return;
        }

        if (m_ItemPrefab == null)
        {
            return;
        }

        if (m_listGrid == null)
        {
            return;
        }

        // Rows are rebuilt from scratch, and each enemy's head image is requested from
        // ImageDownloader with no callback.
        ClearItemList();
        for (int i = 0; i < m_FightDataS.iEnemyCount; ++i)
        {
            AddItem(m_FightDataS.astEnemyDataList[i], i);
            string headName = Common.ByteToString(m_FightDataS.astEnemyDataList[i].stUserInfo.szPicUrl);
            headName = CPlayerSystem.GetUrlHeadFromQQOrWeixin(headName);
            ImageDownloader.Instance.LoadImage(headName, null);
        }
        
        // Re-lays out the new rows and returns the scroll view to its start.
        m_listGrid.Reposition();
        if (m_ScrollView != null)
        {
            m_ScrollView.ResetPosition();
        }
    }

    private void AddItem(cs.CSUserRankInfo userInfo, int index)
    {
        GameObject item = Instantiate(m_ItemPrefab) as GameObject;
        if (item == null)
        {
            return;
        }

        m_ItemObjList.Add(item);

        item.name = "AdverItem" + index;
        item.transform.parent = m_listGrid.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        AdversaryInfo info = item.GetComponent<AdversaryInfo>();
        if (info != null)
        {
            info.SetUserData(userInfo.stUserInfo);
        }
    }

    private void ClearItemList()
    {
        for (int i = 0; i < m_ItemObjList.Count; ++i)
        {
            // DestroyImmediate removes the rows at once, so the Reposition that follows sees only
            // the new ones.
            DestroyImmediate(m_ItemObjList[i]);
        }

        m_ItemObjList.Clear();
    }
}
