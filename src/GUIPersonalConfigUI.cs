/*
 * Drives a stage-detail panel and the entries of a stage list. UpdateStageDescInfo reads the
 * stage's pass-description record, fills the labels, then calls ShowDropInfo,
 * ShowTankAndRaiderInfo, ShowStageStar and ShowSweepInfo, which read the loot tables, the current
 * fighting tank, the star records and the sweep counts. Button handlers are gated by
 * CanClickAfterShown, using the time recorded in OnEnable, and the start button also depends on
 * m_HasMaintank set during the refresh. A sweep either sends a request directly or fills the
 * shared buyItemData, asks for confirmation, buys the missing sweep items, and sweeps when the
 * BuySweepSuccess message arrives. StageListItem renders one list entry's lock state, number label
 * and stars, and forwards its clicks upward with the stage ID.
 */
using UnityEngine;
using System.Collections;

using cs;


//--------------关卡描述信息----------------------
public class StageDescUI : MonoBehaviour
{
	/// <summary>
	/// Item ID used both to count the sweep items the player owns and to set up a purchase of the
	/// missing ones.
	/// </summary>
	private const int SWEEP_ITEM_ID = 6017;		//扫荡卷
	public UILabel nameLab; 			// 关卡名字
	public UILabel descLab;				// 关卡描述
	public UILabel terrainLab;			// 地图
	public UILabel fightLab;			// 战力评估
	public UILabel selfFightLab;		// 我的战力
	public UILabel consumeLab;			// 消耗光能量
	public UILabel leftTimesLab;		// 剩余挑战次数
	
	public StarGroup m_TankStar;
	public GameObject m_StageStarPanel;		//大星级图片
	public GameObject m_StageStarDescPanel;	//大星级图片描述

	//当前挑战的坦克信息
	public UISprite m_SelfTankIcon;
	public UISprite m_SelfTankRankIcon;
	
	//扫荡UI
	public GameObject SweepActiveGo;
	public GameObject SweepCloseGo;
	public UILabel SweepNumLab;
	public UILabel SweepLeftTimes;

	public GameObject[]	m_ItemsBk;		//挑战之后可获得的物品
	public UISprite[] 	m_spGetItems;	//物品-Icon
	public UISprite[] 	m_ItemQuality;	//物品-品质
	public UISprite[] 	m_ItemFragmet;	//物品-碎片标示
	public SoldierIcon[] m_RaiderList;		//挑战士兵清单
	
	//星级任务
	public GameObject[] m_StageStarList;
	public UILabel[] 	m_StageStarDesc;
	/// <summary>
	/// Starts true. When it is false, OnClickStartBtn shows a box instead of sending the
	/// enter-stage request.
	/// </summary>
	private bool m_HasMaintank = true;
	
	[HideInInspector]
	public int	m_StageID;
	
	/// <summary>
	/// Stamina cost of the stage, copied from the pass record on each UpdateStageDescInfo.
	/// </summary>
	private int m_NeedPower;
	private ResCtrlSystem m_ResSystem;
	private CSoldierSystem m_SoldierSys;
	
	// 数据请求返回后再处理，避免点击操作过快导致请求的数据还没返回就错误操作验证
	// 进入关卡可能受网络延迟导致界面隐藏后数据才返回，导致UI显示问题
	private float _showTime;
	
	void Awake()
	{
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		m_SoldierSys = CGameRoot.GetGameSystem<CSoldierSystem>();
		
		//扫荡需要立马刷新，防止外面关闭界面，不会触发刷新。
		Messenger.AddListener("BattleSweepUpdate",ShowSweepInfo);
		// Completes a sweep that first had to buy sweep items, via SendSweepMsg.
		Messenger.AddListener("BuySweepSuccess",SendSweepMsg);
		// Zero makes CanClickAfterShown reject every click until OnEnable records a show time.
		_showTime = 0;
	}
	
	void OnEnable()
	{
		// Real time is unaffected by Time.timeScale, so the click delay holds even when game time
		// is paused or scaled.
		_showTime = Time.realtimeSinceStartup;	// 显示时间
		
		//guide to Stage
		GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
		if( guideSys != null && guideSys.StageGuide == true )
		{
			// The guide is placed after half a second rather than on the same frame the panel is
			// enabled.
			Invoke("GuideMask",0.5f);
		}
	}
	
	void GuideMask()
	{
		GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
		Transform startTranform = transform.FindChild("animattion/DownWindow/StartBtn");
		
		Camera	nguiCam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
		// The start button's world position is converted into the UI camera's local space, and
		// both the guide circle and the tip box are placed there.
		Vector3 pos = nguiCam.transform.InverseTransformPoint(startTranform.position);
		guideSys.CircleGuide(false, true, pos, nguiCam.transform);
		guideSys.GuideTipBox("点击挑战！",pos,nguiCam.transform);
	}
	
	private void ShowTankAndRaiderInfo()
	{
		m_HasMaintank = true;
		CTankRoleSystem	tankRoleSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
		CSoldierSystem	soldierSys = CGameRoot.GetGameSystem<CSoldierSystem>();
		if( tankRoleSys == null || soldierSys == null )
		{
			m_HasMaintank = false;
			MessageBox.ShowBox("Tips", "CTankRoleSystem || CSoldierSystem系统对象为空");
			return ;
		}
		
		cs.TankRoleDB curFightTankData = tankRoleSys.GetCurFightTankRoleInfo();
		if( curFightTankData == null )
		{
			m_HasMaintank = false;
			MessageBox.ShowBox("Tips", "没有出战坦克");
			return ;
		}

		//更新当前出战坦克及副官
		SoldierData	tmpActSoldierData = null;
		// Each slot up to bRaiderNum is shown and given its soldier ID. If the tank has more
		// raiders than slots, the method returns at the check below and skips the power, star and
		// icon updates.
		for(int i = 0; i < curFightTankData.bRaiderNum; i++ )
		{
			if( i >= m_RaiderList.Length ) return;
			
			int iRaiderId = curFightTankData.astRaiderList[i].iID;
		
			m_RaiderList[i].gameObject.SetActive(true);
			m_RaiderList[i].SoldierID =	iRaiderId;


			tmpActSoldierData = soldierSys.GetActiveDataByID(curFightTankData.astRaiderList[i].iID);
		}
		
		// Hides the slots past the raider count; for example, 2 raiders and 4 slots hides slots 2
		// and 3.
		for(int i = curFightTankData.bRaiderNum; i < m_RaiderList.Length; i++)
		{
			m_RaiderList[i].gameObject.SetActive(false);
		}
		
		//战力
		int fightPower = tankRoleSys.GetTotalFightPower(curFightTankData.iID);
		if( selfFightLab != null )
		{
			selfFightLab.text = fightPower.ToString();
		}
		
		//主坦克星级
		if( m_TankStar != null )
		{
			m_TankStar.SetStarIcon(curFightTankData.chStar);
		}

		
		//显示当前选择的坦克
		conf.ResTankRole tankRecord = ResCtrlSystem.instance.resTankRole.GetRecord(curFightTankData.iID);
		if( tankRecord != null )
		{
			string	strIconAtlas = "TankIconAtlas";
			string	strIconSprite = Common.UTF8ByteToString(tankRecord.szTankIcon);
			
			m_SelfTankIcon.atlas = UIResPool.GetInstance().GetAtlas(strIconAtlas);
			m_SelfTankIcon.spriteName = strIconSprite;
		}
		
		m_SelfTankRankIcon.spriteName  = CItemSystem.GetRankSpriteName(curFightTankData.chRank);
	}
	
	//关卡3星任务
	void ShowStageStar()
	{
		//关卡3星任务
		int iMaxStar = PointsSystem.instance.stageStars.GetStarCountInStage(m_StageID);
		// Clamped so that the loops below never index past the star objects. Stars beyond the
		// earned count are hidden.
		if( iMaxStar > m_StageStarList.Length )
		{
			iMaxStar = m_StageStarList.Length;
		}

		for(int i = 0; i < iMaxStar; i++)
		{
			m_StageStarList[i].SetActive(true);
		}
		for(int i = iMaxStar; i < m_StageStarList.Length; i++)
		{
			m_StageStarList[i].SetActive(false);
		}
		
		StageStars stageStars = PointsSystem.instance.stageStars; 
		// A description is filled for every label that exists, however many stars were earned.
		for(int i = 0; i < m_StageStarDesc.Length; i++)
		{
			if( m_StageStarDesc[i] == null )
				continue;
			string returnDesc = stageStars.GetStarDesc(m_StageID, i);//关卡信息
			m_StageStarDesc[i].text = returnDesc;
		}
	} 

//-----------------------------------------------
//	更新关卡信息
//-----------------------------------------------
	public void UpdateStageDescInfo(int stage)
	{
		m_StageID = stage;
		
		// With no record, the panel keeps its previous contents, including the star-panel handler
		// and the sweep section.
		conf.ResPassDesc recPassInfo = m_ResSystem.resPassDesc.GetRecord(m_StageID);
		if( recPassInfo == null ) return ;
		
		nameLab.text = Common.UTF8ByteToString(recPassInfo.szName);
		descLab.text = Common.UTF8ByteToString(recPassInfo.szPassDesc);
		fightLab.text = recPassInfo.iEnemyFight.ToString(); //MOSTRA A POWER 
		consumeLab.text = recPassInfo.chConsumeStamina.ToString(); //mostra o quanto vai consumir de stamina
		m_NeedPower = recPassInfo.chConsumeStamina;
		
		//点击3星列表显示关卡任务
		UIEventListener.Get(m_StageStarPanel).onPress = OnPressStarPanel;
		
		//show Raider and MainTank info
		ShowDropInfo(recPassInfo.iLootID);
		// Must run on each refresh, because it decides m_HasMaintank for the start button.
		ShowTankAndRaiderInfo();
		ShowStageStar();
		
		ShowSweepInfo(); //just sweep when have 3 stars!
	}

	/// <summary>
	/// Shows the star description panel while the star panel is held down and hides it on release.
	/// </summary>
	public void OnPressStarPanel( GameObject go, bool State)
	{
		if( m_StageStarDescPanel == null )
			return;
		
		m_StageStarDescPanel.SetActive(State);
	}
	
	//------------描述可能掉落的一些物品------------------------------
	//对C++侧的代码进行简化，对服务器上的掉落物品进行描述
	private void ShowDropInfo(int iLootID)
	{
		// Clears every slot first, so icons from a previously viewed stage disappear when the new
		// stage drops fewer items.
		for(int i = 0; i< m_spGetItems.Length; i++)
		{
			if( m_spGetItems[i] == null || m_ItemsBk[i] == null )
				continue;

			m_ItemsBk[i].SetActive(false);
			m_spGetItems[i].spriteName = string.Empty;

		}
		
		conf.ResItemLootSolution recItemLootSolution = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLoot.GetRecord(iLootID);
		if( recItemLootSolution == null )
			return ;
		

		int iIconIdx = 0;
		System.Collections.ArrayList arrDropId = new System.Collections.ArrayList();
		// Walks loot entries, then each entry's item pool, then the pool's drops. It skips zero
		// IDs and missing records and fills the icon slots in order.
		for(int i = 0; i < recItemLootSolution.astLootProbArray.Length; i++)
		{
			int iItemPoolId = recItemLootSolution.astLootProbArray[i].iItemPoolId;		//拿到物品ID
			if( iItemPoolId == 0 )
				continue;
			
			conf.ResItemPool recItemPool = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemPool.GetRecord(iItemPoolId);
			if( recItemPool == null )
				continue;

			for(int j = 0; j < recItemPool.astItemDropArray.Length; j++)
			{
				int iItemId = recItemPool.astItemDropArray[j].iItemID;
				if( iItemId == 0 )
					continue;

				int iIdType = recItemPool.astItemDropArray[j].chIDType;
				// A control-type drop names a loot-control record. That record's item ID replaces
				// the pool's ID when the record exists.
				if( iIdType == conf.confMacros.ITEM_DROP_ID_TYPE_CONTROL )
				{
					conf.ResItemLootControl itemLootConfig = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLootControl.GetRecord(iItemId);
					if( itemLootConfig != null )
					{
						iItemId = itemLootConfig.iItemID;
					}
				}

				//avoid  duplication
				if( iItemId == 1 )
					continue;

				// Linear search over the IDs already seen, so an item reachable through several
				// pools is shown once. The ID is recorded before its item record is looked up, so
				// an ID without a record is not retried either.
				bool bDuplication = false;
				for(int nIdx = 0; nIdx < arrDropId.Count; nIdx++)
				{
					if( (int)arrDropId[nIdx] == iItemId )
					{
						bDuplication = true;
						break;
					}
				}
				if( bDuplication ) continue;

				arrDropId.Add(iItemId);

				conf.ResItem recItem = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemBag.GetRecord(iItemId);		//从资源表中根据ID得到顶级物品的表单
				if(recItem == null )
					continue;

				// Once the slots are full, each later item that gets this far breaks its pool's
				// loop, so nothing more is shown.
				if( iIconIdx >= m_spGetItems.Length )
					break;
					
				//设置物品ICon
				if( m_ItemsBk[iIconIdx] )
				{				
					m_ItemsBk[iIconIdx].SetActive(true);	
					// The item ID is stored as the object's name; OnPressAccItem parses it back to
					// build the tip.
					m_ItemsBk[iIconIdx].name = iItemId.ToString();
					//add Mouse Event
					UIEventListener.Get(m_ItemsBk[iIconIdx].gameObject).onPress = OnPressAccItem;
				}
				
				if( m_spGetItems[iIconIdx] != null )
				{
					m_spGetItems[iIconIdx].atlas = UIResPool.GetInstance().GetAtlas(Common.ByteToString(recItem.szIconAtlas));
					m_spGetItems[iIconIdx].spriteName = Common.UTF8ByteToString(recItem.szIcon);
				}
				
				//物品品质
				if( m_ItemQuality[iIconIdx] != null )
				{
					m_ItemQuality[iIconIdx].spriteName = CItemSystem.GetItemQualitySpriteName( recItem.chQuality );
				}
				
				//碎片标示
				if( m_ItemFragmet[iIconIdx] != null )
				{
					m_ItemFragmet[iIconIdx].gameObject.SetActive(true);
					m_ItemFragmet[iIconIdx].spriteName = ItemCell.GetItemFragIcon(recItem);
				}
				
				iIconIdx++;
			}
		}
	}
	
//-----------------------------------------------
//		扫荡
//-----------------------------------------------	
	public void ShowSweepInfo()
	{
		conf.ResPassDesc recPassInfo = m_ResSystem.resPassDesc.GetRecord(m_StageID);
		if( recPassInfo == null ) return ;
		
		// Remaining sweep count, used both for the nightmare-mode label and for the sweep text
		// below.
		int iSweepLimitTimes = PointsSystem.instance.GetStageMultSweepTimes(m_StageID);
		
		if(recPassInfo.iPlayMode == (int)conf.ResPlayMode.NORMAL_MODE)
		{
			// Normal mode hides the count label's parent. Nightmare mode shows remaining over the
			// daily limit, for example 3 remaining with a limit of 5 gives "3/5". Other modes
			// leave the label unchanged.
			leftTimesLab.parent.gameObject.SetActive(false);
		}
		else if( recPassInfo.iPlayMode == (int)conf.ResPlayMode.NIGHTMARE_MODE )
		{
			leftTimesLab.text = iSweepLimitTimes + "/" + recPassInfo.chDailyEnterLimit.ToString();
			leftTimesLab.parent.gameObject.SetActive(true);
		}
		
		int iMaxStar = PointsSystem.instance.stageStars.GetStarCountInStage(m_StageID);
		// Only a full three-star clear enables sweeping; any other count shows the closed sweep
		// object instead.
		bool bCouldSweep = (iMaxStar==3) ? true : false;
		
		if( SweepActiveGo != null )	SweepActiveGo.SetActive(bCouldSweep);
		if( SweepCloseGo != null )	SweepCloseGo.SetActive(!bCouldSweep);
		
		if( bCouldSweep == true )
		{
			//显示剩余扫荡次数
			if( iSweepLimitTimes > 0 )
			{
				SweepLeftTimes.text = "扫荡" + iSweepLimitTimes + "次" ;
			}
			else
			{
				SweepLeftTimes.text = "无法扫荡";
			}
			
			//扫荡券
			int iSweepItemNum = CItemSystem.instance.GetItemCount(SWEEP_ITEM_ID);
			if( SweepNumLab != null )
			{
				SweepNumLab.text =  CItemSystem.GetShowNum(iSweepItemNum);
			}
		}
	}
	
//-----------------------------------------------
//		点击 装备/饰品 图标，显示tips
//-----------------------------------------------	
	public void OnPressAccItem( GameObject accItem, bool State)
	{
		// Releasing the press hides the tip. Pressing shows a tip for one unit of the item whose
		// ID is in the object's name.
		if( State == false )
		{
			GUIControl.instance.HideItemTip();
			return;
		}
		
		if( accItem == null )
			return ;
		
		// int.Parse throws unless the name is numeric; ShowDropInfo names the drop objects with
		// item IDs.
		int iItemID = int.Parse(accItem.name.ToString());
		ItemDB itemDb;
		itemDb = new ItemDB();
		itemDb.iID = iItemID;
		itemDb.wNum = 1;
		
		GUIControl.instance.ShowItemTip(itemDb, accItem, 80.0f);
	}
	
//-----------------------------------------------
//		关卡进入点击事件
//-----------------------------------------------
	public void OnClickBackBtn()
	{
		// Clicks within 0.6 seconds of the panel being shown are ignored.
		if( !CanClickAfterShown() )
			return ;
		
		GUIControl.instance.ShowGUI( GUIState.STAGEDESC, false );
	}
	
	public void OnClickStartBtn()
	{
		if( !CanClickAfterShown() )
			return ;

		// Set by ShowTankAndRaiderInfo each time the stage info is refreshed.
		if( !m_HasMaintank )
		{
			MessageBox.ShowBox("Tips", "没有出战坦克，不能进入战斗！");
			return ;
		}

		if( PointsSystem.instance != null )
		{
			// Enters in normal mode with a zero last argument, regardless of the stage's play
			// mode.
			PointsSystem.instance.SendEnterStageMsgByModeMapID(m_StageID, conf.ResPlayMode.NORMAL_MODE, 0);
		}
		
		//guide Stage
		GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
		if( guideSys != null && guideSys.StageGuide == true )
		{
			guideSys.HideHilight();
			guideSys.HideTalk();
		}
	}

//---------------------------------
//		扫荡按钮
//---------------------------------
	private void SendStageSweepMsg( bool bMult )
	{
		// A single sweep uses 1; a multi sweep uses all remaining times. For example, 5 remaining
		// and 3 items owned in multi mode sets up a purchase of 2 with a total of 5.
		int iSweepLimitTimes = PointsSystem.instance.GetStageMultSweepTimes(m_StageID);
		if( iSweepLimitTimes <= 0 )		//没有足够的次数扫荡了
		{
			SysNotice.instance.AddNotice("该关卡进入次数已达本日上限");
			return;
		}
		
		int iSweepCount = bMult ? iSweepLimitTimes : 1;
		
		int iSweepItemNum = CItemSystem.instance.GetItemCount(SWEEP_ITEM_ID);
		if( iSweepItemNum < iSweepCount )
		{
			BuyItemData buyItemData = CTradeSystem.instance.buyItemData;
			if( buyItemData != null )
			{
				// Arguments are the sweep item, the missing count and the full sweep count.
				buyItemData.SetData( SWEEP_ITEM_ID, iSweepCount - iSweepItemNum, iSweepCount);
				MessageBox.ShowBox(string.Empty, "扫荡卷不足，是否消耗钻石直接扫荡？", 
					ConfirmBuyItem, MessageBoxType.BUYITEM_CONFIRM, "扫荡", "取消");
			}
		}
		else
		{
			// Enough items are owned, so the sweep request is sent without any purchase.
			PointsSystem.instance.SendStageSweepMsg(m_StageID, iSweepCount);
		}
	}
	
	public void OnClickSweepSingleBtn()
	{
		if( !CanClickAfterShown() )
			return ;
		
		SendStageSweepMsg(false);
	}
	
	public void OnClickSweepMultBtn()
	{
		if( !CanClickAfterShown() )
			return ;
		
		SendStageSweepMsg(true);
	}
	
	public void ConfirmBuyItem(GameObject go)
	{
		BuyItemData buyItemData = CTradeSystem.instance.buyItemData;
		if( buyItemData == null )
			return ;
		
		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
		if( playerSystem == null )
			return ;
		
		// Total cost is unit price times item count, for example 10 × 2 = 20. If the money check
		// fails, no purchase is sent.
		if( !playerSystem.CheckMoneyGuide(buyItemData.iMoneyType, buyItemData.iPrice * buyItemData.iItemNum, true ) )
		{
			return ;
		}
		
		// Only buys the items; the sweep follows when BuySweepSuccess reaches SendSweepMsg.
		CTradeSystem.instance.SendBuyItemMsg( buyItemData.iShopID, buyItemData.iIdxInShop, buyItemData.iItemNum, 1 );
	}
	
	//购买成功后扫荡
	public void SendSweepMsg()
	{
		BuyItemData buyItemData = CTradeSystem.instance.buyItemData;
		if( buyItemData == null )
			return ;
		
		PointsSystem.instance.SendStageSweepMsg(m_StageID, buyItemData.iIntParam);
	}
	
	//是否可以点击按钮（界面显示0.6s之前，不能进入不扫荡等）
	private bool CanClickAfterShown()
	{
		// Both checks are needed. A zero _showTime means the panel was never enabled; otherwise
		// 0.6 seconds of real time must pass. For example, if shown at 10.0, a click at 10.5 is
		// ignored and one at 10.7 is accepted.
		if( _showTime > 0 && Time.realtimeSinceStartup - _showTime > 0.6f )
			return true;
		return false;
	}
}


//---------------------------------
//		关卡列表
//---------------------------------
public class StageListItem : MonoBehaviour 
{
	public UILabel NameLab;
	public UISprite ImageSpr;
	public GameObject  StarsObj;		//关卡的三星显示
	public GameObject SelectedImage;
	
	[HideInInspector]
	public int	m_StageIdx;
	[HideInInspector]
	public int  m_StageID;
	
	private float m_lastUpdateTime;
	private float m_Alpha = 1f;
	
	void OnClick()
	{
		// Any parent with an OnClickStageItem method receives the stage ID; having no receiver is
		// not an error.
		SendMessageUpwards("OnClickStageItem", m_StageID,	SendMessageOptions.DontRequireReceiver );
	}
	
	public void UpdateStageItemInfo()
	{
		//图标
		string strAddPerfix = string.Empty;
		string spriteName = ImageSpr.spriteName;
		// Lock state lives in a "Lock" suffix on the sprite name. Locked stages gain it once;
		// playable stages have it cut off at its last occurrence. Locked stages also get a "g"
		// prefix on their label.
		int iIndex = spriteName.LastIndexOf("Lock");
		bool	bStagePlay = PointsSystem.instance.CanStagePlay(m_StageID);
		if( !bStagePlay )
		{
			strAddPerfix += "g";
			if( iIndex == -1 )
			{
				ImageSpr.spriteName = ImageSpr.spriteName + "Lock";
			}
		}
		else if( iIndex != -1 )
		{
			ImageSpr.spriteName = spriteName.Substring(0, iIndex);
		}
		
		//名字
		if( m_StageIdx < 9)
		{
			NameLab.text = strAddPerfix + (m_StageIdx+1).ToString();
		}
		else
		{
			// From index 9 on, the stage number is split into a tens digit and a units digit, each
			// with the prefix. For example, index 11 gives stage 12, shown as "12", or "g1g2" when
			// locked.
			NameLab.text = strAddPerfix + ((m_StageIdx+1) / 10).ToString() + strAddPerfix + ((m_StageIdx+1) % 10).ToString();
		}
	
		//星星
		int nStarInStage = PointsSystem.instance.stageStars.GetStarCountInStage(m_StageID);
		// The star group is hidden when the stage has no stars and otherwise set to the earned
		// count.
		if( nStarInStage > 0 )
		{
			StarsObj.SetActive(true);
			StarGroup bgComponent = StarsObj.GetComponent<StarGroup>();
			if( bgComponent != null )
			{
				bgComponent.SetStarIcon(nStarInStage);
			}
		}
		else
		{
			StarsObj.SetActive(false);
		}
	}
	
	public void SetStageSelected( bool bSelected )
	{
		if( SelectedImage != null )
		{
			SelectedImage.SetActive(bSelected);
		}
	}
	
}
