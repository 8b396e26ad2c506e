/*
 * Lists leaderboard rows through a grid that calls UpdateUserRankInfo with a row transform and an
 * index. Tabs choose the list kind and the score kind; each change, and each enable, clears the
 * grid to zero rows and requests page 1. The UpdateTopRankList message, listened to only while the
 * panel is enabled, refills the grid with the cached row count, and dragging to the end asks for
 * the next page.
 */
using UnityEngine;
using cs;
using System.Collections.Generic;

public class TopRankPanel : MonoBehaviour
{
    public static TopRankPanel instance;
    public UIGridEx m_RankListGrid;
    public UIScrollView ScrollView;

    private int m_CurRankTab;
    private int m_CurScoreTab; //1：战斗评分排行 2：声望排行 4：强化组合排行，5：载具进阶排行
    private float m_fLastDragEndTime = 0;
    private CTopRankSystem m_RankSystem;

    void Awake()
    {
        instance = this;
        m_RankSystem = CGameRoot.GetGameSystem<CTopRankSystem>();
        m_CurRankTab = (int)CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_FRIEND;
        m_CurScoreTab = (int)CS_TOP_RANK_TYPE.CS_TOP_RANK_BP;
        ScrollView.onDragToEnd = OnDragToEnd;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        Messenger.AddListener("UpdateTopRankList", RefreshRankList);
        ReqTopRankInfo();
    }

    void OnDisable()
    {
        Messenger.RemoveListener("UpdateTopRankList", RefreshRankList);
    }

    public void OnSwitchRankTab()
    {
        UIToggle tab = UIToggle.current;
        if (tab == null || !tab.value)
            return;

        if (m_CurRankTab == tab.groupStop)
            return;
            
        m_CurRankTab = tab.groupStop;
        ScrollView.ResetPosition();
        ReqTopRankInfo();
    }

    public void OnSwitchScoreTab()
    {
        UIToggle tab = UIToggle.current;
        if (tab == null || !tab.value)
            return;

        if (m_CurScoreTab == tab.groupStop)
            return;

        m_CurScoreTab = tab.groupStop;
        ScrollView.ResetPosition();
        ReqTopRankInfo();
    }

    void ReqTopRankInfo()
    {
        m_RankListGrid.UpdateGridInfo(0, UpdateUserRankInfo);
        m_RankSystem.RefreshTopRankInfo(m_CurRankTab, m_CurScoreTab, 1);
    }

    public void RefreshRankList()
    {
        int listNum = m_RankSystem.GetTopRankDataNum(m_CurRankTab, m_CurScoreTab);
        m_RankListGrid.UpdateGridInfo(listNum, UpdateUserRankInfo);
    }

    public void UpdateUserRankInfo(Transform tran, int index)
    {
        List<CSGetTopRankRes> ranklist = m_RankSystem.GetTopRankDataList(m_CurRankTab, m_CurScoreTab);
        if (ranklist == null)
            return;

        int curNum = 0;
        CSUserRankInfo rankInfo = null;
        // Cached pages are walked in order, summing their row counts to map the flat index onto
        // one page. For example, with two pages of 10 rows and index 13, the first page ends at 10
        // and the second at 20, which is above 13, so the row is 13 - 10 = 3 of page two.
        for (int i = 0; i < ranklist.Count; ++i )
        {
            CSGetTopRankRes item = ranklist[i];

            int preNum = curNum;
            curNum += ranklist[i].nRankNum;

            if (curNum > index)
            {
                int temIndex = index - preNum;
                if (temIndex < 0 || temIndex >= ranklist[i].nRankNum)
                    break;

                rankInfo = item.astUserRankInfo[temIndex];
                break;
            }
        }
        TopRankItem itemPanel = tran.GetComponent<TopRankItem>();
        // When no page covers the index, the row keeps its previous contents.
        if (itemPanel != null && rankInfo != null)
        {
            itemPanel.UpdateItem(rankInfo);
        }
    }

    void OnDragToEnd()
    {
        List<CSGetTopRankRes> ranklist = m_RankSystem.GetTopRankDataList(m_CurRankTab, m_CurScoreTab);
        if (ranklist == null || ranklist.Count == 0)
            return;

        CSGetTopRankRes lastItem = ranklist[ranklist.Count - 1];
        // A last page with fewer than 10 rows is taken as the end of the list, so no further page
        // is requested.
        if (lastItem.nRankNum < 10)
        {
            return;
        }

        //已显示完100条记录
        int dataNum = m_RankSystem.GetTopRankDataNum(m_CurRankTab, m_CurScoreTab);
        if (dataNum >= 100)
            return;

        //请求下一页排行榜记录
        float curTime = Time.time;
        // Drag-end callbacks within half a second of game time send only one request, for the page
        // after the last cached one.
        if (curTime - m_fLastDragEndTime > 0.5f)
        {
            m_RankSystem.RefreshTopRankInfo(m_CurRankTab, m_CurScoreTab, lastItem.nCurrentPage + 1);
            m_fLastDragEndTime = curTime;
        }
    }
}
