/*
 * Caches leaderboard pages per rank and score type, and the player's own rank per score type. Send
 * methods issue requests. OnTopRankNetCmd stores replies: chChoice 0 is page data, anything else
 * is self-rank data. Refresh and ReqGetSelfTopRank skip the request when the cache is younger than
 * REQ_RANK_INTERVAL_TIME. In that case they rebroadcast the same update message, so the UI reads
 * the cache the same way whether or not a request was sent.
 */
using System.Collections.Generic;
using UnityEngine;
using conf;
using cs;

class CTopRankDataSet
{
    /// <summary>
    /// Time.time when page 1 last arrived; drives the refresh throttle.
    /// </summary>
    public float refreshTime;		//刷新时间
    /// <summary>
    /// Pages in arrival order; index page - 1 holds that page.
    /// </summary>
    public List<CSGetTopRankRes> RankDataList;	//各页数据

    public CTopRankDataSet()
    {
        RankDataList = new List<CSGetTopRankRes>();
    }
}


public class CTopRankSystem : CGameSystem
{
    /// <summary>
    /// Throttle window in seconds of Time.time.
    /// </summary>
    public const float REQ_RANK_INTERVAL_TIME = 5f;
    public const int MAX_TOPRANK_NUM = 100;

    public static CTopRankSystem  instance;
    /// <summary>
    /// Keyed by GetTopRankKey(rank type, score type).
    /// </summary>
    Dictionary<int, CTopRankDataSet> m_TopRankDataSet;
    private INetworkSystem m_Network;
    /// <summary>
    /// Keyed by score type alone.
    /// </summary>
    private Dictionary<int, TopRankInfo> m_SelfTopRankInfo;

    public override void SysInitial()
    {
        instance = this;
        IsSysEnable = true;
        szSysName = GetType().ToString();

        EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        eventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_TOP_RANK, OnTopRankNetCmd);

        m_TopRankDataSet = new Dictionary<int, CTopRankDataSet>();
        m_SelfTopRankInfo = new Dictionary<int, TopRankInfo>();
    }

    public override void SysUpdate()
    {

    }

    public void SendGetTopRankMsg(int iRankType, int iScoreType, int iPage = 1)
    {
        // The network interface is looked up on each send rather than kept from initialisation.
        m_Network = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_TOP_RANK);
        // The rank type travels in the operation byte; pages are fixed at 10 entries.
        PkgBody.stTopRank.chOperation = (sbyte)iRankType;
        PkgBody.stTopRank.stTopRank.chScoreType = (sbyte)iScoreType;
        PkgBody.stTopRank.stTopRank.nNextPage = (short)iPage;
        PkgBody.stTopRank.stTopRank.nPageSize = 10;
        m_Network.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_TOP_RANK);
    }

    void SendGetSelfTopRankMsg(int iScoreType)
    {
        m_Network = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_TOP_RANK);
        PkgBody.stTopRank.chOperation = (sbyte)CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_ALL;
        PkgBody.stTopRank.stTopRank.chScoreType = (sbyte)iScoreType;
        PkgBody.stTopRank.stTopRank.nNextPage = (short)1;
        PkgBody.stTopRank.stTopRank.nPageSize = 10;
        // chChoice 1 marks the self-rank request; replies with nonzero chChoice go to the self
        // branch.
        PkgBody.stTopRank.chChoice = 1;
        m_Network.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_TOP_RANK);
    }

    public void ReqGetSelfTopRank(int iScoreType)
    {
        // Within the throttle window nothing is sent, and listeners are told to re-read the cached
        // data.
        if (m_SelfTopRankInfo.ContainsKey(iScoreType) && Time.time - m_SelfTopRankInfo[iScoreType].refreshTime < REQ_RANK_INTERVAL_TIME)
        {
            Messenger.Broadcast("UpdateSelfTopRank");
            return;
        }

        SendGetSelfTopRankMsg(iScoreType);
    }

    public CSGetTopRankRes GetSelfTopRankInfo(int iScoreType)
    {
        if (m_SelfTopRankInfo.ContainsKey(iScoreType))
        {
            return m_SelfTopRankInfo[iScoreType].rankData;
        }
        return null;
    }

    public string GetMyScore(int iScoreType)
    {
        CSGetTopRankRes info = GetSelfTopRankInfo(iScoreType);
        if (info != null && info.nRankNum > 0)
        {
            // Entry 0 is read as the player's own record.
            return info.astUserRankInfo[0].iValue.ToString() ;
        }
        return string.Empty;
    }

    public string GetMyTopRank(int iScoreType)
    {
        CSGetTopRankRes info = GetSelfTopRankInfo(iScoreType);
        if (info != null && info.nRankNum > 0)
        {
            return info.astUserRankInfo[0].iRank.ToString();
        }
        return "未上榜";
    }

    #region Handle MSG
    private HandleEventReturns OnTopRankNetCmd(EventBase eb)
    {
        CSSvrPkgBody pkgBody = (CSSvrPkgBody)eb.eventValue;
        CS_CMD_TYPE iCmd = (CS_CMD_TYPE)eb.iEventID;
        if (iCmd != CS_CMD_TYPE.CS_CMD_TOP_RANK)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // An error is shown as a notice and leaves both caches untouched.
        if (pkgBody.stTopRank.wEno != 0)
        {
            Debug.Log("OnTopRankNetCmd wEno = " + pkgBody.stTopRank.wEno);
            SysNotice.instance.AddNotice(pkgBody.stTopRank.wEno);
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if (pkgBody.stTopRank.chChoice == 0)
        {
            CSGetTopRankRes retRank = pkgBody.stTopRank.stData;
            int key = GetTopRankKey(pkgBody.stTopRank.chOperation, retRank.chScoreType);
            if (!m_TopRankDataSet.ContainsKey(key))
            {
                m_TopRankDataSet.Add(key, new CTopRankDataSet());
            }

            if (m_TopRankDataSet.ContainsKey(key))
            {
                // Page 1 restarts the cache and the throttle clock.
                if (retRank.nCurrentPage == 1)
                {
                    m_TopRankDataSet[key].refreshTime = Time.time;
                    m_TopRankDataSet[key].RankDataList.Clear();
                }
                int count = m_TopRankDataSet[key].RankDataList.Count;
                // Appends only if fewer pages are stored than the page number. With 2 stored, page
                // 3 becomes index 2 and a repeated page 2 is dropped. A page 5 would also land at
                // index 2, so positions assume pages arrive in order.
                if (count < retRank.nCurrentPage)
                {
                    m_TopRankDataSet[key].RankDataList.Add(retRank);
                }
            }
            Messenger.Broadcast("UpdateTopRankList");
        }
        //玩家自己积分
        else
        {
            int key = pkgBody.stTopRank.stData.chScoreType;
            if (!m_SelfTopRankInfo.ContainsKey(key))
            {
                m_SelfTopRankInfo.Add(key, new TopRankInfo());
            }

            if (m_SelfTopRankInfo.ContainsKey(key))
            {
                m_SelfTopRankInfo[key].refreshTime = Time.time;
                m_SelfTopRankInfo[key].rankData = pkgBody.stTopRank.stData;
            }
            Messenger.Broadcast("UpdateSelfTopRank");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }
    #endregion
    private int GetTopRankKey(int iRankType, int iScoreType)
    {
        // Example: rank 2 and score 7 give 2007; keys stay distinct while score types stay below
        // 1000.
        return iRankType*1000 + iScoreType;
    }

    public void RefreshTopRankInfo(int iRankType, int iScoreType, int iPage = 1)
    {
        bool bSendMsg = true;
        int key = GetTopRankKey(iRankType, iScoreType);
        // Only page 1 is throttled; later pages are always requested.
        if (m_TopRankDataSet.ContainsKey(key) && iPage == 1)
        {
            float iNow = Time.time;
            if (iNow - m_TopRankDataSet[key].refreshTime < CTopRankSystem.REQ_RANK_INTERVAL_TIME )
            {
                bSendMsg = false;
            }
        }

        if (bSendMsg)
        {
            SendGetTopRankMsg(iRankType, iScoreType, iPage);
        }
        else
        {
            Messenger.Broadcast("UpdateTopRankList");
        }
    }

    public int GetTopRankDataNum(int iRankType, int iScoreType)
    {
        List<CSGetTopRankRes> retData = GetTopRankDataList(iRankType, iScoreType);
        if (retData == null)
        {
            return 0;
        }

        int iNum = 0;
        for (int i = 0; i < retData.Count; i++)
        {
            // Sum of entries across cached pages, so the total loaded so far.
            iNum += retData[i].nRankNum;
        }
        return iNum;
    }

    public List<CSGetTopRankRes> GetTopRankDataList(int iRankType, int iScoreType)
    {
        int key = GetTopRankKey(iRankType, iScoreType);
        if (m_TopRankDataSet.ContainsKey(key))
        {
            return m_TopRankDataSet[key].RankDataList;
        }
        return null;
    }

    public CSGetTopRankRes GetTopRankInfo(int iRankType, int iScoreType, int iPage = 1)
    {
        int key = GetTopRankKey(iRankType, iScoreType);
        // Pages are 1-based.
        if (m_TopRankDataSet.ContainsKey(key) && iPage <= m_TopRankDataSet[key].RankDataList.Count)
        {
            return m_TopRankDataSet[key].RankDataList[iPage - 1];
        }
        return null;
    }
}
