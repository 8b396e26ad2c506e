/*
 * Shows a weekly friend ranking. Each time the board is enabled it asks the server for friends'
 * scores, sorts the reply with FriendScoreSort, and rebuilds one BoardCell per entry that matches
 * the player or a known friend. The first request identifies friends by open ID and later ones by
 * GID. Replies arrive through the GET_FRIEND_SCORE listener registered in Start. m_FriendObjList
 * keeps the last built cells so each rebuild can destroy them first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FriendScoreSort : System.IComparable 
{
	public cs.FriendScoreInfo data { get;  set; }

	/// <summary>
	/// Sorts higher weekly best score first, then higher best layer. For (score, layer) entries A
	/// (100, 5), B (100, 7) and C (120, 1) the order is C, B, A. Equal pairs compare as 0, and
	/// List.Sort is not stable, so their relative order is unspecified.
	/// </summary>
	public int CompareTo(object obj)
	{
		try
		{
			FriendScoreSort other = obj as FriendScoreSort;

			if(this.data.iWeekBestScore > other.data.iWeekBestScore)
			{
				return -1;
			}
			else if (this.data.iWeekBestScore < other.data.iWeekBestScore)
			{
				return 1;
			}
			else
			{
				if(this.data.iBestLayer > other.data.iBestLayer)
				{
					return -1;
				}
				else if(this.data.iBestLayer < other.data.iBestLayer)
				{
					return 1;
				}
				else
					return 0;
			}
		}
		catch(Exception ex)
		{
			throw new Exception(ex.Message);
		}
	}
}

public class TowerBoard : MonoBehaviour
{
	public GameObject FriendGrid;

	INetworkSystem network;
	CPlayerSystem playerSys;
	ResCtrlSystem resSystem;

	List<GameObject> m_FriendObjList = new List<GameObject>();
	List<cs.RelaInfo> m_FriendList = null;
	List<cs.FriendScoreInfo> m_FriendScore = new List<cs.FriendScoreInfo>();
	/// <summary>
	/// Stays true until the first open-ID request is actually sent, so if the friend list is
	/// missing, the next enable tries the open-ID form again.
	/// </summary>
	bool							m_bFirstReqScore = true;

	void Awake() 
	{
		network = CGameRoot.GetGameSystem<NetworkSystem>();
		playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
		resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
	}

	void Start () 
	{	
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		eventDispatcher.RegistEventListener( (int)EEventType.GET_FRIEND_SCORE, onFriendScoreGet );
	}

	void OnDestroy()
	{
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		if (eventDispatcher != null)
			eventDispatcher.UnRegistEventListener( (int)EEventType.GET_FRIEND_SCORE, onFriendScoreGet );
	}

	void Test()
	{
		List<cs.FriendScoreInfo> tempList = new List<cs.FriendScoreInfo>();
		for(int i = 0; i < 10; i++)
		{
			cs.FriendScoreInfo info = new cs.FriendScoreInfo();
			info.iWeekBestScore = i * 10;
			tempList.Add(info);
		}

		m_FriendScore.Clear();
		m_FriendScore = tempList.OrderBy(o=>o.iWeekBestScore).ToList<cs.FriendScoreInfo>(); 

		UpdateFriendListUI();
	}
	// Update is called once per frame
	void Update () 
	{

	}

	void OnEnable() 
	{
		ReqFriendBoard();
	}

	void ReqFriendBoard()
	{
		Debug.Log("====== ReqFriendBoard enter ======");
		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		if (m_bFirstReqScore) 
		{
			pkg.construct((int)EEventType.GET_FRIEND_SCORE);
			{
				m_FriendList = playerSys.RelaInfoList;
			}

			if (m_FriendList == null)
				return;

			// Each friend's open ID goes into aszOpenIds at its list position, and iNum carries
			// how many slots are used.
			pkg.stGetFriendScore.stFriends.iNum = m_FriendList.Count;
			for (int i=0; i< m_FriendList.Count; i++) {
				pkg.stGetFriendScore.stFriends.aszOpenIds[i] = m_FriendList[i].szOpenID;
			}
			
			network.SendMsg (pkg, cs.CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE);
			m_bFirstReqScore = false;
		}
		else
		{
			{
				m_FriendList = playerSys.RelaInfoList;
			}

			if (m_FriendList == null)
				return;
			pkg.construct((int)EEventType.GET_FRIEND_SCORE_BY_GID);

			// Later requests send the friends' GIDs instead, again with the count in iNum.
			pkg.stGetFriendScoreByGID.iNum = m_FriendList.Count;
			for (int i=0; i< m_FriendList.Count; i++) {
				pkg.stGetFriendScoreByGID.GID[i] = m_FriendList[i].ullGID;
			}
			
			network.SendMsg (pkg, cs.CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE_BY_GID);
		}
	}

	HandleEventReturns onFriendScoreGet(EventBase eventBase)
	{
		Debug.Log("====== onFriendScoreGet enter ======");
		cs.CSSvrPkgBody svrBody = eventBase.eventValue as cs.CSSvrPkgBody;

		if (svrBody != null) 
		{
			List<FriendScoreSort> FriendScoreSortList = new List<FriendScoreSort>();
			// Only the first iNum entries of the reply are read, then sorted into ranking order
			// before they replace m_FriendScore.
			for(int i=0; i<svrBody.stGetFriendScore.iNum; i++)
			{
				FriendScoreSortList.Add (new FriendScoreSort{data=svrBody.stGetFriendScore.astScoreInfo[i]});
			}

			FriendScoreSortList.Sort();

			m_FriendScore.Clear();
			foreach(FriendScoreSort mem in FriendScoreSortList)
			{
				m_FriendScore.Add(mem.data);
			}

			UpdateFriendListUI();
		}
		return HandleEventReturns.EVENT_CONTINUE;
	}

	private void UpdateFriendListUI()
	{
		Debug.Log("====== UpdateFriendListUI enter ======");
		ClearFriendListUI();

		bool bSelfGidEqualReq = false;

		string prefbPath = "Prefabs/GUI/BoardCell";
		string picurl = null;
		for ( int i=0; i < m_FriendScore.Count; ++i )
		{
			bSelfGidEqualReq = false;
			picurl = null;
			cs.RelaInfo mRelaInfo = null; 
			// The player's own entry takes name, gender and portrait from the account data and is
			// flagged, so its cell keeps the show-off object and hides the driver and tank
			// sprites.
			if(m_FriendScore[i].ullGID == playerSys.playerGid)
			{
				if(playerSys.roleAccountData != null)
				{
					mRelaInfo = new cs.RelaInfo();
					picurl = Common.ByteToString(playerSys.roleAccountData.szPicUrl);
					mRelaInfo.szNickName = playerSys.roleAccountData.szNickName;
					mRelaInfo.chGender = playerSys.roleAccountData.chGender;
					bSelfGidEqualReq = true;
				}
			}
			else
			{
				// Friends are matched by GID in the relation list and unmatched entries are
				// skipped. Rank numbers come from the position in m_FriendScore, so a skipped
				// entry leaves a gap, for example ranks 1 and 3.
				mRelaInfo = playerSys.RelaInfoList.Find(x=>x.ullGID == m_FriendScore[i].ullGID);
				if(mRelaInfo != null)
					picurl = Common.ByteToString(mRelaInfo.szPicUrl) + "40/";

			}
			if(mRelaInfo == null)
			{
				Debug.Log ("====== Get Rela info fail by gid=" + m_FriendScore[i].ullGID + " selfGID=" + playerSys.playerGid);
				continue;
			}

			GameObject rankBoard = GameObject.Instantiate(Resources.Load(prefbPath)) as GameObject;
			// A failed prefab load stops the build at that point, so the grid is not repositioned.
			if ( rankBoard == null )
				return;
			
			rankBoard.name = "Friend" + i;
			// 排名
			EndlessRankCell mTowerRankCell = rankBoard.GetComponent<EndlessRankCell>();
			mTowerRankCell.rankLab.text = (i+1).ToString();
			mTowerRankCell.nameLab.text = Common.UTF8ByteToString(mRelaInfo.szNickName);
			mTowerRankCell.scoreLab.text = m_FriendScore[i].iWeekBestScore.ToString ();
			Common.GetRankTitleSprName(ref mTowerRankCell.rankTitleSpr, i+1);

			if(bSelfGidEqualReq)
			{
				mTowerRankCell.driverSpr.gameObject.SetActive(false);
				mTowerRankCell.tankSpr.gameObject.SetActive(false);
			}
			else
			{
				mTowerRankCell.showOffObj.SetActive(false);
			}

			if(FriendGrid != null)
			{
				rankBoard.transform.parent = FriendGrid.transform;
				rankBoard.transform.localPosition = new Vector3(0f, 0f, 0f);
				rankBoard.transform.localScale = new Vector3(1f, 1f, 1f);
				m_FriendObjList.Add(rankBoard);
			}
		}

		// Reposition lays out the new cells only after all of them have been parented to the grid.
		if(FriendGrid && FriendGrid.GetComponent<UIGrid>())
			FriendGrid.GetComponent<UIGrid>().Reposition();
	}

	private void ClearFriendListUI()
	{
		for(int i = 0; i < m_FriendObjList.Count; ++i)
		{
			// Each cell is detached from the grid and destroyed at once, then the list is emptied
			// so the next build starts with no old cells.
			m_FriendObjList[i].transform.parent = null;
			GameObject.DestroyImmediate(m_FriendObjList[i]);
		}

		m_FriendObjList.Clear();
	}
}
