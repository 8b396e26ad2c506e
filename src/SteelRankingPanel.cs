/*
 * Shows a paged leaderboard for one level key between 21 and 26, stepped by the level buttons.
 * Each level change clears the grid, requests page 1 and the player's own rank through
 * CTopRankSystem, and refreshes the description. RefreshRankList, subscribed to UpdateTopRankList,
 * rebuilds the grid from the pages cached in the rank system. Dragging to the end of the scroll
 * view asks for the next page. The static instance points to the live panel between Awake and
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;

public class SteelRankingPanel : MonoBehaviour
{
    public static SteelRankingPanel instance = null;
    private int m_MinLevel = 21; //最低界面显示21
    private int m_MaxLevel = 26; //最高2钢
    public UIGridEx m_RankListGrid = null;
    public UIScrollView m_ScrollView = null;
    public UILabel m_PowerLevelDesc = null;
	public UILabel m_MyTopRank = null;

    private int m_CurRankArea;//1钢 2钢 决定个人分数在某区域的名次
    private int m_CurLevel;

    private CTopRankSystem m_RankSystem = null;
    private float m_fLastDragEndTime;

    void Awake()
    {
        instance = this;
        m_RankSystem = CGameRoot.GetGameSystem<CTopRankSystem>();
        m_CurRankArea = 2;//服务器上为1钢，其实对应2钢
        m_CurLevel = 21;
        // m_ScrollView is dereferenced here without a check, so it must be assigned before Awake
        // runs.
        m_ScrollView.onDragToEnd = new UIScrollView.OnDragNotification(OnDragToEnd);
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        Messenger.AddListener("UpdateTopRankList", RefreshRankList);

		Messenger.AddListener("UpdateSelfTopRank", RefreshSelfRankInfo);

        ReqTopRankInfo();
    }

    void OnDisable()
    {
        Messenger.RemoveListener("UpdateTopRankList", RefreshRankList);

		Messenger.RemoveListener("UpdateSelfTopRank", RefreshSelfRankInfo);
    }

	public void RefreshSelfRankInfo()
	{
		if (m_MyTopRank != null)
		{
			m_MyTopRank.text = CTopRankSystem.instance.GetMyTopRank(m_CurLevel);
		}
	}

    public void OnSwitchRankTab()
    {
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
        // Steps stay inside m_MinLevel and m_MaxLevel, and a step at either end returns before any
        // request. A zero step skips both branches and only requests the current level again.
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

        m_ScrollView.ResetPosition();
        ReqTopRankInfo();
    }

    void ReqTopRankInfo()
    {
        //战力描述
        if (m_PowerLevelDesc != null)
        {
            // Level 21 maps to description index 0, and level 26 maps to index 5.
            m_PowerLevelDesc.text = PVEData.GetLevelDesc(m_CurLevel-21);
        }
		RefreshSelfRankInfo();

        CTopRankSystem.instance.ReqGetSelfTopRank(m_CurLevel);
        // Clearing the grid to zero rows first keeps the previous level's rows off screen while
        // the new page is fetched.
        m_RankListGrid.UpdateGridInfo(0, UpdateUserRankInfo);
        m_RankSystem.RefreshTopRankInfo(m_CurRankArea, m_CurLevel, 1);
    }

    public void RefreshRankList()
    {
        int totalNum = m_RankSystem.GetTopRankDataNum(m_CurRankArea, m_CurLevel);
        m_RankListGrid.UpdateGridInfo(totalNum, UpdateUserRankInfo);
    }

    public void UpdateUserRankInfo(Transform tran, int index)
    {
        List<CSGetTopRankRes> listTopRank = m_RankSystem.GetTopRankDataList(m_CurRankArea, m_CurLevel);
		if (listTopRank == null)
		{
			return ;
		}

        int totalNum = 0;
        CSUserRankInfo userInfo = null;
        // The index counts across all cached pages. With two pages of 10 rows, index 13 passes the
        // first page (total 10) and reads row 3 of the second. An index past every page leaves
        // userInfo null, which is still handed to UpdateItem.
        for (int i = 0; i < listTopRank.Count; i++)
        {
            CSGetTopRankRes onpageInfo = listTopRank[i];
            int preNum = totalNum;
            totalNum += listTopRank[i].nRankNum;
            if (totalNum > index)
            {
                userInfo = onpageInfo.astUserRankInfo[index - preNum];
                break;
            }
        }

        TopRankItem item = tran.GetComponent<TopRankItem>();
        if (item != null)
        {
            item.UpdateItem(userInfo);
        }
    }

    private void OnDragToEnd()
    {
        List<CSGetTopRankRes> listTopRank = m_RankSystem.GetTopRankDataList(m_CurRankArea, m_CurLevel);
		if (listTopRank == null || listTopRank.Count == 0)
		{
			return ;
		}

        CSGetTopRankRes lastPageInfo = listTopRank[listTopRank.Count - 1];
        if(lastPageInfo.nRankNum < 10)
        {
            return ; //该分页小于10个，说明为最后一页，不请求
        }

        int totalNum = m_RankSystem.GetTopRankDataNum(m_CurRankArea, m_CurLevel);
        if (totalNum >= 100) //最多查前10页，前100名
        {
            return;
        }

        float curTime = Time.time;
        // Page requests are spaced at least 0.5 seconds apart in game time, measured from a timer
        // that starts at 0.
        if(curTime - m_fLastDragEndTime > 0.5f)
        {
            m_RankSystem.RefreshTopRankInfo(m_CurRankArea, m_CurLevel, lastPageInfo.nCurrentPage + 1);
            m_fLastDragEndTime = curTime;
        }
    }
}
