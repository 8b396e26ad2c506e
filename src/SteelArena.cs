/*
 * Drives the arena lobby screen. On enable it subscribes to battle network events and the
 * self-rank message, asks the server for the arena UI data and the player's own top rank, and
 * draws the power bands from the resource table. The server reply arrives in OnBattleInfoOneVsN,
 * which caches the data in m_uiInfoS, copies it into PVEData and redraws the counters.
 * UpdateServerData and OnClickEnterFight both depend on that cache. The player's band is
 * recomputed from the current tank's fight power, by scanning the rank table, every time it is
 * needed.
 */
using UnityEngine;
using cs;
using conf;

public class SteelArena : MonoBehaviour {

    /// <summary>
    /// 坦克实力范围值
    /// </summary>
    public GameObject m_PowerPanel;

    /// <summary>
    /// 显示排名的Label
    /// </summary>
    public UILabel m_UIRank = null;

    /// <summary>
    /// 显示积分的Label
    /// </summary>
    public UILabel m_UIScore = null;

    /// <summary>
    /// 显示挑战次数的Label
    /// </summary>
    public UILabel m_UILeftTimes = null;

    /// <summary>
    /// 当前战力范围
    /// </summary>
    public UILabel m_LevelName = null;

    /// <summary>
    /// 我的排名
    /// </summary>
    public UILabel m_MyTopRank = null;

    public UILabel m_MyScore = null;

    /// <summary>
    /// 帮助信息面板
    /// </summary>
    public GameObject m_HelpPanel = null;

    /// <summary>
    /// 买挑战次数按钮
    /// </summary>
    public GameObject m_BuySteelButton = null;

    /// <summary>
    /// These two are never assigned, so the rank label shows the not-ranked text and the score
    /// label shows 0.
    /// </summary>
    int m_Rank = 0;
	int m_Score = 0;

	/// <summary>
	/// Null until the first GET_UI_DATA reply arrives. The buy-ticket branch writes into it, while
	/// the enter and redraw methods check it for null.
	/// </summary>
	private OneVsNBaseUIDataS m_uiInfoS = null;

    void Start()
    {
    }

    void OnDisable()
    {
        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        // Removes the same handlers that OnEnable adds, so a screen that is enabled again does not
        // receive each event twice.
        ed.UnRegistEventListener((int)EventDef.NET_DATA_ON_BATTLE, OnBattleInfoOneVsN);
        Messenger.RemoveListener("UpdateSelfTopRank", RefreshSelfRankInfo);
    }

    void OnEnable()
    {
        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        // The listeners are registered before the request is sent, so the reply cannot arrive
        // unheard.
        ed.RegistEventListener((int)EventDef.NET_DATA_ON_BATTLE, OnBattleInfoOneVsN);
        Messenger.AddListener("UpdateSelfTopRank", RefreshSelfRankInfo);
		
		SendMsgGetUiInfo ();
        // Both requests are answered asynchronously. The UpdateUI call that follows draws the
        // power bands at once but leaves the counters unchanged until m_uiInfoS has been filled.
        SendGetMyTopRankinfo();
        // Update the info from server
        UpdateUI();
    }

    void SendGetMyTopRankinfo()
    {
        int level = GetCurrFightLevel();
        // Converts the arena band id into the level key used by the rank system.
        // RefreshSelfRankInfo uses the same conversion to read the cached answer back.
        int serverLevel = PVEData.steelToRankLevel(level);

        if (CTopRankSystem.instance != null)
        {
            CTopRankSystem.instance.ReqGetSelfTopRank(serverLevel);
        }
    }

    /// <summary>
    /// Runs on the UpdateSelfTopRank message and fills both labels from the strings CTopRankSystem
    /// holds for the player's current band.
    /// </summary>
    public void RefreshSelfRankInfo()
    {     
        int level = GetCurrFightLevel();
        int serverLevel = PVEData.steelToRankLevel(level);

        if (m_MyTopRank != null)
        {
            m_MyTopRank.text = CTopRankSystem.instance.GetMyTopRank(serverLevel);
        }

		if (m_MyScore != null)
		{
			m_MyScore.text = CTopRankSystem.instance.GetMyScore(serverLevel);
		}
    }

    void Update()
    {
    }

    // 服务器交互协议:
    private HandleEventReturns OnBattleInfoOneVsN(EventBase eventBase)
    {
        CSSvrPkgBody body = eventBase.eventValue as CSSvrPkgBody;
        // Ignores packets that are not server bodies, that carry a nonzero error code, or that
        // belong to another battle command. Every path returns EVENT_CONTINUE, so other listeners
        // on the same event, such as SteelScorePanel, still receive the packet.
        if (body == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        CSBattleS sBattle = body.stBattle;
        if (sBattle.nEno != 0)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if (sBattle.chOp != (byte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if (sBattle.stBattleData.stOneVsN.bOpType == (byte)CS_ONEVSN_OP_TYPE.GET_UI_DATA)
        {
            // A UI data reply replaces the whole cached object instead of merging into it.
            m_uiInfoS = sBattle.stBattleData.stOneVsN.stData.stBaseUIData;
            PVEData.SetUiInfo(m_uiInfoS);
            UpdateServerData();
        } 
        else if (sBattle.stBattleData.stOneVsN.bOpType == (byte)CS_ONEVSN_OP_TYPE.BUY_TICKET)
        {
            int addTimes = 0;
            // The purchased count is the rise in today's maximum. An old maximum of 5 and a new
            // one of 7 gives a notice for 2, and a zero or negative difference shows no notice.
            addTimes = sBattle.stBattleData.stOneVsN.stData.stBuyTicket.bTodayMaxCount - m_uiInfoS.bTodayMaxCount;
            if (addTimes > 0)
            {
                SysNotice.instance.AddNotice("成功购买了" + addTimes.ToString() + "次挑战次数");
            }


            // Only these four counters are copied, so m_uiInfoS must already hold a GET_UI_DATA
            // reply when a ticket reply comes in.
            m_uiInfoS.bTodayMaxCount = sBattle.stBattleData.stOneVsN.stData.stBuyTicket.bTodayMaxCount;
           
            m_uiInfoS.bTodayCount = sBattle.stBattleData.stOneVsN.stData.stBuyTicket.bTodayCount;
            m_uiInfoS.bTodayPayCount = sBattle.stBattleData.stOneVsN.stData.stBuyTicket.bTodayPayCount;
            m_uiInfoS.bVipMaxCanPayCount = sBattle.stBattleData.stOneVsN.stData.stBuyTicket.bVipMaxCanPayCount;

            PVEData.SetUiInfo(m_uiInfoS);
            UpdateServerData();
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    void SendMsgGetUiInfo()
    {
		
        INetworkSystem net = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (net == null)
        {
            Debug.Log("网络发送模块为空!!!");
            return;
        }

        // Builds a battle packet whose op selects the one-vs-N arena and whose sub-op asks for the
        // UI data. The reply is handled by OnBattleInfoOneVsN.
        CSCltPkgBody body = new CSCltPkgBody();
        body.construct((int)CS_CMD_TYPE.CS_CMD_BATTLE);

        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN;
        CSBattleOneVsNC clientOp = new CSBattleOneVsNC();
        clientOp.bOpType = (byte)CS_ONEVSN_OP_TYPE.GET_UI_DATA;
        body.stBattle.stBattleData.stOneVsN = clientOp;
        net.SendMsg(body, CS_CMD_TYPE.CS_CMD_BATTLE);
    }

    private void UpdateUI()
    {
        //主界面下方数据
        UpdatePowerLevel();//更新当前玩家战力的关卡状态
        UpdateServerData();//从服务器中读取并更新的数据,包括排行和积分
    }

    void UpdateCostValueFromTable()
    {
        SvrHardCodeOption curRecord = ResCtrlSystem.instance.resHardCode.GetRecord((int)HardCodeInRes.PVE_PER_PLAY_SPEND_COST);
        if (curRecord == null)
        {
            return;
        }
    }

    /// <summary>
    /// 更新战力信息，背景颜色根据玩家战力而变
    /// </summary>
    void UpdatePowerLevel()
    {
        if (m_PowerPanel != null)
        {
            // Child objects Power1 to Power6 are looked up by name, and a missing child is
            // skipped. Each child that is found shows its band's range and highlight through
            // SetOnePowerInfo.
            for (int level = 1; level <= 6; level++)
            {
                string subField = "Power" + level.ToString();
                Transform item = m_PowerPanel.transform.FindChild(subField);
                if (item == null)
                {
                    continue;
                }

                SetOnePowerInfo(item, level);
            }
        }

        int currLevel = GetCurrFightLevel();
        // The band found here is also recorded in PVEData.SteelLevel.
        PVEData.SteelLevel = currLevel;

        if (m_LevelName != null)
        {
            // Band ids start at 1 while the description index starts at 0, so band 1 reads
            // description 0.
            m_LevelName.text = PVEData.GetLevelDesc(currLevel-1);
        }

    }

    /// <summary>
    /// 设置一个战力panel
    /// </summary>
    /// <param name="item"></param>
    /// <param name="Level">战力等级</param>
    void SetOnePowerInfo(Transform item, int Level)
    {
        if (item == null)
        {
            return;
        }
        if (ResCtrlSystem.instance == null)
        {
            return;
        }

        Transform tValue = item.FindChild("powerValue");
        if (tValue != null)
        {
            // The text comes from GetLevelPowerRang, and the powerValue child is expected to carry
            // a UILabel.
            tValue.gameObject.GetComponent<UILabel>().text = GetLevelPowerRang(Level);
        }
        Transform tValueBack = item.FindChild("selBk");
        if (tValueBack != null)
        {
            // Only the child whose band equals the player's current band keeps its selBk
            // background active. GetCurrFightLevel is recomputed for each child.
            if (GetCurrFightLevel() == Level)
            {
                tValueBack.gameObject.SetActive(true);
            }
            else
            {
                tValueBack.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 获得当前玩家战力是否与当前Level的战力区域匹配
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    bool IsInCurrPowerRange(int level)
    {
        if (ResCtrlSystem.instance == null)
        {
            return false;
        }

        ResOneVsNRankConf resLevelRange = ResCtrlSystem.instance.resOnevsNRank.GetRecord(level);
        if (resLevelRange == null)
        {
            return false;
        }

        int currPower = GetCurrSelfFightPower();
        // Both limits are inclusive. A missing table or record returns false before the power is
        // read.
        if (resLevelRange.iBpDownLimit <= currPower && currPower <= resLevelRange.iBpUpLimit)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// 获得当前玩家的战力区域挡板是哪一个
    /// </summary>
    /// <returns></returns>
    int GetCurrFightLevel()
    {
        if (ResCtrlSystem.instance == null)
        {
            return 0;
        }

        int currPower = GetCurrSelfFightPower();
        int tableCnt = ResCtrlSystem.instance.resOnevsNRank.GetCount();

        // Records are scanned in table order and the first inclusive match wins. With bands 0-1000
        // as id 1 and 1001-2000 as id 2, a power of 1500 returns 2. A power that falls in no band
        // returns 0.
        for (int i = 0; i < tableCnt; i++)
        {
            ResOneVsNRankConf record = ResCtrlSystem.instance.resOnevsNRank.GetRecordByIndex(i);
            if (record.iBpDownLimit <= currPower && currPower <= record.iBpUpLimit)
            {
                return record.iID;
            }
        }

        return 0;
    }

    /// <summary>
    /// 获得表格中战力挡板的值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    string GetLevelPowerRang(int level)
    {
        if (ResCtrlSystem.instance == null)
        {
            return string.Empty;
        }

        ResOneVsNRankConf resLevelRange = ResCtrlSystem.instance.resOnevsNRank.GetRecord(level);
        if (resLevelRange == null)
        {
            return string.Empty;
        }

        // Limits of 1001 and 2000 give "1001-2000". A missing table or record gives an empty
        // string.
        return resLevelRange.iBpDownLimit.ToString() + "-" + resLevelRange.iBpUpLimit.ToString();
    }


    /// <summary>
    /// 获得玩家当前坦克的战斗力值
    /// </summary>
    /// <returns></returns>
    int GetCurrSelfFightPower()
    {
        CTankRoleSystem roleSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
        if (roleSys == null)
        {
            // When the role system or the current tank is absent the power is 0, so the band
            // lookup runs with a power of 0.
            return 0;
        }

        TankRoleDB curRoleInfo = roleSys.GetCurFightTankRoleInfo();
        if (curRoleInfo == null)
        {
            return 0;
        }

        return roleSys.GetTotalFightPower(curRoleInfo.iID);
    }

    public void OnClickEnterFight()
    {
        // Without UI data the counts are unknown, so entry is refused.
        if (m_uiInfoS == null)
        {
            MessageBox.ShowBox("Tips", "数据异常，请关闭窗口重新打开");
            return;
        }

        // Entry is blocked once today's count reaches the maximum, for example 5 of 5. The same
        // condition shows the buy button in UpdateServerData.
        if (m_uiInfoS.bTodayCount >= m_uiInfoS.bTodayMaxCount)
        {
            MessageBox.ShowBox("Tips", "今日挑战次数已经用完");
            return;
        }

        GUIControl.instance.ShowGUI(GUIState.STEELVS, true);
    }

    public void OnClickBuySteel()
    {
        BuySteelDialog.OpenBuySteelDialog();
    }

    public void OnClickMyScore()
    {
        GUIControl.instance.ShowGUI(GUIState.STEELSCORE, true);
    }

    public void OnClickSteelRanking()
    {
        GUIControl.instance.ShowGUI(GUIState.STEELRANKING, true);
    }

    public void OnOpenHelpPanel()
    {
        if (m_HelpPanel != null)
        {
            m_HelpPanel.SetActive(true);
        }
    }

    public void OnCloseHelpPanel()
    {
        if (m_HelpPanel != null)
        {
            m_HelpPanel.SetActive(false);
        }
    }

    public void ShowPVPShop()
    {
        if (GUIControl.instance != null)
        {
            GUIControl.instance.OpenShop((int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_EXCHANGE_SHOP, 0);
        }
    }

    /// <summary>
    /// 更新服务器下发数据(排名，积分，已挑战等)
    /// </summary>
    private void UpdateServerData()
    {
        if (m_uiInfoS == null)
        {
            return;
        }

        if (m_uiInfoS == null)
        {
            return;
        }

        if (m_UILeftTimes != null)
        {
            // The label shows today's used count first and the maximum second.
            m_UILeftTimes.text = string.Format( "今日挑战次数{0}/{1}",m_uiInfoS.bTodayCount,m_uiInfoS.bTodayMaxCount);
        }

        if (m_UIRank != null)
        {
            if (m_Rank <= 0)
            {
                m_UIRank.text = "还未进榜，加把劲";
            }
            else
            {
                m_UIRank.text = m_Rank.ToString();
            }

        }

        if (m_UIScore != null)
        {
            m_UIScore.text = m_Score.ToString();
        }

        if (m_BuySteelButton != null)
        {
            bool bShowBuy = false;
            // The buy button is shown only when the challenges are used up and is hidden
            // otherwise.
            if(m_uiInfoS.bTodayCount >= m_uiInfoS.bTodayMaxCount)
            {
                bShowBuy = true;
            }
            m_BuySteelButton.SetActive(bShowBuy);
        }
    }
}
