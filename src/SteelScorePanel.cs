/*
 * Lists the player's recorded arena scores for one steel level from 1 to 6, chosen with the level
 * buttons. ReqScoreInfo clears the grid and either draws the scores already cached in PVEData or,
 * when PVEData reports they need refreshing, shows the empty-list tip and sends a GET_RANK_SCORE
 * request. The reply is caught by OnSteelScroeInfo on the battle event shared with SteelArena,
 * stored in PVEData and then drawn. The player's own rank is requested alongside and redrawn
 * through CTopRankSystem and the UpdateSelfTopRank message.
 */
using UnityEngine;
using cs;
using conf;


public class SteelScorePanel : MonoBehaviour {

    public static SteelScorePanel instance = null;
    private int m_MinLevel = 1; //最低界面显示1钢
    private int m_MaxLevel = 6; //当前最高6钢
    public UIGridEx m_RankListGrid = null;
    public UIScrollView m_ScrollView = null;
    public UILabel m_PowerLevelDesc = null;
    public GameObject m_NullListTip = null;
	public UILabel m_MyTopRank = null;

    private int m_CurLevel;
    
    void Awake()
    {
        instance = this;
        m_CurLevel = 1;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        // Both subscriptions are removed in OnDisable, so a re-enabled panel handles each event
        // once.
        ed.RegistEventListener((int)EventDef.NET_DATA_ON_BATTLE, OnSteelScroeInfo);
		Messenger.AddListener("UpdateSelfTopRank", RefreshSelfRankInfo);

        ReqScoreInfo();
    }

    void OnDisable()
    {
        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        ed.UnRegistEventListener((int)EventDef.NET_DATA_ON_BATTLE, OnSteelScroeInfo);
		Messenger.RemoveListener("UpdateSelfTopRank", RefreshSelfRankInfo);
    }

	public void RefreshSelfRankInfo()
	{	
		if (m_MyTopRank != null)
		{
			// The steel level is converted to the rank system's level key before the cached rank
			// is read.
			int serverLevel = PVEData.steelToRankLevel(m_CurLevel);
			m_MyTopRank.text = CTopRankSystem.instance.GetMyTopRank(serverLevel);
		}
	}

    // 服务器交互协议:
    private HandleEventReturns OnSteelScroeInfo(EventBase eventBase)
    {
        // Filters exactly as the arena screen does, dropping non-server bodies, nonzero error
        // codes and other battle commands. It always returns EVENT_CONTINUE so the arena screen
        // also sees every packet.
        CSSvrPkgBody body = eventBase.eventValue as CSSvrPkgBody;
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

        if (sBattle.stBattleData.stOneVsN.bOpType == (byte)CS_ONEVSN_OP_TYPE.GET_RANK_SCORE)
        {
            // The list goes into PVEData first, because RefreshScoreList and UpdateUserScoreInfo
            // read only from there.
            PVEData.SetScoreData(sBattle.stBattleData.stOneVsN.stData.stGetRankScore.stRankScoreList);
            RefreshScoreList();
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    public void OnLevelAdd()
    {
        OnChangeLevel(1);
    }

    public void OnLevelSub()
    {
        OnChangeLevel(-1);
    }

    private void OnChangeLevel(int addtion)
    {
        // Steps stay within 1 to 6, so an add at level 6 returns without a request. A zero step
        // only requests the current level again.
        if (addtion > 0)
        {
            if (m_CurLevel >= m_MaxLevel)
            {
                return;
            }
            m_CurLevel += 1;
        }
        else if (addtion < 0)
        {
            if (m_CurLevel <= m_MinLevel)
            {
                return;
            }
            m_CurLevel -= 1;
        }

        ReqScoreInfo();
    }

    void ReqScoreInfo()
    {
        int serverLevel = PVEData.steelToRankLevel(m_CurLevel);
        CTopRankSystem.instance.ReqGetSelfTopRank(serverLevel);
        //战力描述
        if (m_PowerLevelDesc != null)
        {
            // Level 1 reads description index 0.
            m_PowerLevelDesc.text = PVEData.GetLevelDesc(m_CurLevel-1);
        }
       

        // Clearing the grid first keeps the previous level's scores off screen while fresh data is
        // awaited.
        m_RankListGrid.UpdateGridInfo(0, UpdateUserScoreInfo);
        if (PVEData.needRefreshScoreData(m_CurLevel))
        {
            if (m_NullListTip != null)
            {
                m_NullListTip.SetActive(true);
            }
            SendRequestSteelScoreData();
        }
        else
        {
            RefreshScoreList();
        }
    }

    private void SendRequestSteelScoreData()
    {
        INetworkSystem net = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (net == null)
        {
            Debug.Log("网络发送模块为空!!!");
            return;
        }

        CSCltPkgBody body = new CSCltPkgBody();
        body.construct((int)CS_CMD_TYPE.CS_CMD_BATTLE);

        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN;
        CSBattleOneVsNC clientOp = new CSBattleOneVsNC();
        clientOp.bOpType = (byte)CS_ONEVSN_OP_TYPE.GET_RANK_SCORE;
        OneVsNGetRankScoreC rankScoreC = new OneVsNGetRankScoreC();
        // Unlike the ReqGetSelfTopRank call, this request sends the raw steel level rather than
        // the converted rank level.
        rankScoreC.bRankType = (byte)m_CurLevel;
        clientOp.stData.stGetRankScore = rankScoreC;
        body.stBattle.stBattleData.stOneVsN = clientOp;
        net.SendMsg(body, CS_CMD_TYPE.CS_CMD_BATTLE);
    }

    public void RefreshScoreList()
    {
        OneVsNRankScoreList scoreData = PVEData.GetScoreData(m_CurLevel);
        if (scoreData == null)
        {
            return;
        }

        // The tip is hidden only when at least one score exists, so an empty reply leaves it
        // showing.
        if (scoreData.bCount > 0 && m_NullListTip != null)
        {
            m_NullListTip.SetActive(false);
        }

        // The grid gets bCount rows, and each row is filled by UpdateUserScoreInfo.
        m_RankListGrid.UpdateGridInfo(scoreData.bCount, UpdateUserScoreInfo);
        m_ScrollView.ResetPosition();
    }

    public void UpdateUserScoreInfo(Transform tran, int index)
    {
        OneVsNRankScoreList scoreData = PVEData.GetScoreData(m_CurLevel);
        if (scoreData == null)
        {
            return ;
        }

        OneVsNScoreUnit[] scoreList = scoreData.astScoreList;
        // A row whose index lies past the stored array is left untouched.
        if (scoreList == null || index >= scoreList.Length)
        {
            return;
        }

        SteelScoreItem item = tran.GetComponent<SteelScoreItem>();
        if (item != null)
        {           
            // The row index is passed on so the item can number its line from 1.
            item.UpdateItem(index, scoreList[index]);
        }
    }
}
