//签到功能主脚本：

using System;
using UnityEngine;
using System.Collections.Generic;
using conf;
using cs;
	
	
public class CheckIn : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; AwardGetUI sends its claim message through it.
	/// </summary>
	public static CheckIn instance;
	public GameObject m_listGrid;
	public UIScrollView m_scrollView;
	public UILabel m_SigeTime;
	public UILabel m_LeftTime;
	public UILabel m_Title;         // 标题的月份
	public UIScrollBar m_ScrollBar;

	public GameObject m_listGridAward;
	public UIScrollView m_scrollViewAward;	

	//签到内容的子预置体链表，会有三十次。每月不一样。
	private List<GameObject> m_AwardItemObjList;

	//里程碑奖励表`子预置体链表
	private List<GameObject> m_AwardGoList;

	//当月签到的总天数
	private int m_ThisMonthDays;

	//签到信息
	private CSSignInInfoS m_SingInfo;

	/// <summary>
	/// Copied from chMaxAwardIndex on each milestone refresh.
	/// </summary>
	private	int m_LastGetAwardDays;		// 上一个领取里程碑奖励的索引。

    // 累计签到天数和物品掉落id的映射关系。
	struct daysAndLoot
	{
		public int days;
		public int lootItemID;

		public daysAndLoot( int d, int id)
		{
			this.days = d;
			this.lootItemID = id;
		}
	};
	/// <summary>
	/// Milestone entries in table order; their 1-based position is the index sent when a milestone
	/// is claimed.
	/// </summary>
	private List<daysAndLoot> m_AwardList = new List<daysAndLoot>();

	void Awake()
	{
		instance = this;
		// Fixed when the object awakes, so the month length is not recomputed if the month changes
		// while the object stays loaded.
		m_ThisMonthDays = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
	}
	// Use this for initialization
	void Start () 
	{
		m_AwardItemObjList = new List<GameObject>();
		m_AwardGoList = new List<GameObject>();
			
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}
	void OnDisable()
	{
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		// Unsubscribing on disable stops replies from reaching this window while it is hidden.
		eventDispatcher.UnRegistEventListener((int)GameEvent.EVENT_NETMSG, OnNetMsg);
	}
	void OnEnable()
	{
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		// Each time the window opens, it subscribes and requests fresh state; the reply comes back
		// through OnNetMsg.
		eventDispatcher.RegistEventListener((int)GameEvent.EVENT_NETMSG, OnNetMsg);
				
		this.SendCheckInMsg(CSSignInOp.CS_SIGN_IN_OP_INFO);
	}
	private HandleEventReturns OnNetMsg(EventBase eb)
	{
		if (eb.iEventID != (int)GameEvent.EVENT_NETMSG)
			return HandleEventReturns.EVENT_CONTINUE;
		
		CSSvrPkgBody msgBody = (CSSvrPkgBody)eb.eventValue;
		
		// A zero error number means success; each of the three operations carries a full state, so
		// any of them replaces m_SingInfo.
		if (msgBody.stSignIn.nEno == 0 )
		{
			switch(msgBody.stSignIn.chOperation)
			{
			case (int)CSSignInOp.CS_SIGN_IN_OP_INFO: 
				m_SingInfo = msgBody.stSignIn.stData.stSignInInfo;
				break;
				
			case (int)CSSignInOp.CS_SIGN_IN_OP_AWARD: 
				m_SingInfo = msgBody.stSignIn.stData.stSignInAward;
				break;
				
			case (int)CSSignInOp.CS_SIGN_IN_OP_GET_CONTINUS_AWARD: 
				m_SingInfo = msgBody.stSignIn.stData.stGetContinusAward;
				break;
				
			default:
				break;
			}
			
			if (base.gameObject == null)
				return HandleEventReturns.EVENT_CONTINUE;

			// The lists are rebuilt only while the window is active; otherwise only m_SingInfo
			// changes.
			if (base.gameObject.active == true)
				UpdateCheckInInfo();

		}
		else
		{
			// Failures are shown as a notice keyed by the server's error number.
			SysNotice.instance.AddNotice((int)msgBody.stSignIn.nEno);	
		}
			
		// Always continues, so other listeners on the same network event still see the message.
		return HandleEventReturns.EVENT_CONTINUE;
	}

	//获取连续签到资源表内容。
	void UpdateGrandTotalUI()
	{
		m_LastGetAwardDays = m_SingInfo.chMaxAwardIndex;

		//先删除掉已挂载节点的子对象
		foreach(var item in m_AwardGoList)
		{
			Destroy(item);
		}
		m_AwardGoList.Clear();
		
		m_AwardList.Clear();

		SvrHardCodeOption hardcode = CGameRoot.GetGameSystem<ResCtrlSystem>().resHardCode.GetRecord((int)HardCodeOption.HJM_M_SIGN_IN_INTEGRAL);

		if (hardcode == null)
			return;

		//让累计天数和掉落物品做一个关系：
		int Count = hardcode.Value.Length/2;
		// The table value is a flat array of (days, loot id) pairs: e.g. {7, 1001, 15, 0} gives
		// Count 2 and keeps only (7, 1001), since a loot id of 0 or less is skipped. An odd
		// trailing element is dropped by the integer division.
		for(int i=0; i<Count; i++)
		{
			int key = hardcode.Value[i*2];
			int value = hardcode.Value[i*2+1];

			if(value <= 0)
				continue;

			m_AwardList.Add(new daysAndLoot(key, value));
		}

		//在里程碑（连续签到）奖励列表上，加物品：
		bool hasHideOneAward = false; //用来大于当日时，隐藏第一个奖励。（有争议）

		int index = 1;	// 里程碑的索引，目前只能1-8.
		foreach (var item in m_AwardList)
		{
			// Only the first milestone past chMaxAwardIndex gets the flag: with chMaxAwardIndex 2,
			// entry 3 is flagged and entries 4 and later are not. GrandTotalCheckIn receives it as
			// IsGetOrder, and AwardGetUI shows its claim button only when it is set and enough
			// days are signed.
			bool hasHide = false;
			//大于当日的。
			if(index > m_SingInfo.chMaxAwardIndex && !hasHideOneAward)	//先过滤一下索引，再判断是否这个月还有天数。
			{
				hasHide = true;
				hasHideOneAward = true;
			}

			AddOneAwardTotalItem(item.days, hasHide, item.lootItemID, index);
			index++;
		}

		m_listGridAward.GetComponent<UIGrid>().Reposition();
		m_scrollViewAward.ResetPosition();
	}

	// 发消息
	public void SendCheckInMsg(CSSignInOp op,  bool isRetroactive = false, sbyte ConIndex = 0)
	{
		CSCltPkgBody body = new CSCltPkgBody();
		body.construct(25);//EVENT_TYPE_SIGN_IN

		body.stSignIn.chOperation = (sbyte)op;
		
		// Only the milestone claim carries ConIndex. Every other operation, including the info
		// request, sends a sign-in payload whose flag is 1 for a retroactive sign-in and 0
		// otherwise.
		if(op == CSSignInOp.CS_SIGN_IN_OP_GET_CONTINUS_AWARD)	// 领取里程碑奖励
		{
			CSSignInGetContinusAwardC Data = new CSSignInGetContinusAwardC();
			Data.chContinusAwardIndex = ConIndex;

			body.stSignIn.stData.stContinusAward = Data;
		}
		else	//签到
		{
			sbyte isRetro = 0; // 是否是补签。0可签，1补签
			if(isRetroactive)
				isRetro = 1;
		
			CSSignInAwardC Data = new CSSignInAwardC();
			Data.chIsSignInByResign = isRetro;	

			body.stSignIn.stData.stSignInAward = Data;
		}
		
		INetworkSystem ns = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
		ns.SendMsg(body, CS_CMD_TYPE.CS_CMD_SIGN_IN);
	}

	// 点击签到
	public void OnClickCheckIn()
	{
		if(!ConditionIsOk(false))
			return;
		
		SendCheckInMsg(CSSignInOp.CS_SIGN_IN_OP_AWARD);
	}
	
	bool isHasData()
	{
		if(m_SingInfo == null)
		{
			MessageBox.ShowBox("Tips","数据异常，有可能是断网了");
			return false;
		}
		return true;
	}
	
	//点击补签
	public void OnClickRetroactive()
	{
		if(!ConditionIsOk(true))
			return;
		
		SendCheckInMsg(CSSignInOp.CS_SIGN_IN_OP_AWARD, true);
	}
	
	/// <summary>
	/// Checks run in order and stop at the first failure, each showing its own notice: no data,
	/// month already full, then accumulated days already reaching today's date (e.g. 10 days on the
	/// 10th). For a retroactive sign-in, today must already be signed and resigns must remain; a
	/// normal sign-in requires today to be unsigned.
	/// </summary>
	bool ConditionIsOk(bool isRetro)
	{
		if(!isHasData()) return false;

		if(m_SingInfo.chAccDays >= m_ThisMonthDays)
		{
			SysNotice.instance.AddNotice(1112);
			return false;
		}
		if(m_SingInfo.chAccDays >= DateTime.Now.Day)
		{
			SysNotice.instance.AddNotice(1111);	
			return false;
		}
		
		if(isRetro)
		{
			if(m_SingInfo.chIsDailyAward == (int)IsSignInDailyAward.SIGN_IN_DAILY_AWARD_NO)
			{
				SysNotice.instance.AddNotice(1110);
				return false;
			}
			
			if(m_SingInfo.chResignLeft <= 0)
			{
				SysNotice.instance.AddNotice(1102);
				return false;
			}
		}
		
		else
		{
			if(m_SingInfo.chIsDailyAward == (int)IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES)
			{
				SysNotice.instance.AddNotice(1113);
				return false;
			}
		}
		
		return true;
	}
	//-----------------接受服务器数据后。
	
	//清理一次“签到内容”的节点池
	void ClearAwardList()
	{
		foreach (var item in m_AwardItemObjList)
		{
			Destroy(item);
		}
		m_AwardItemObjList.Clear();
	}

	void UpdateCheckInInfo()
	{
		// Milestones are rebuilt first, then the texts, then the day grid.
		UpdateGrandTotalUI(); //这个是里程碑奖励列表先刷新

		UpdateUiText(); //有天数和本月，需要标注。
		UpdateDataToList();
	}
	//根据传过来的天数，来更新签到状态
	void UpdateUiText()
	{
		if(m_Title != null)
		{
			int day = DateTime.Now.Month;
			m_Title.text = day.ToString() + "月签到"; 
		}
		
		if(m_SigeTime != null)
			m_SigeTime.text = (m_SingInfo.chAccDays).ToString();
		
		if(m_LeftTime != null)
			m_LeftTime.text = (m_SingInfo.chResignLeft).ToString();
	}

	// 今日是否领取了VIP奖励
	bool todayHasGetVipAward()
	{
		// Bit n-1 of iVipAwardInfo belongs to the nth signed day: with chAccDays 5 the value is
		// shifted by 4 and bit 4 is tested. Callers only reach this when chAccDays is at least 1.
		int bit = m_SingInfo.chAccDays - 1;	// 今天的。计算偏移量
		int vip = m_SingInfo.iVipAwardInfo >>bit;
		// 有奖励记录，并且，连续签到那天。是没有达到vip等级的。
		if((vip & 0x00000001) == 1)		//已领取
			return true;
		
		return false;
	}
	
	void UpdateDataToList()
	{
		// 刷新位置
		m_listGrid.GetComponent<UIGrid>().Reposition();
		m_scrollView.ResetPosition();

		// 今日已签到
		bool isTodaySigned = true;
		bool isLastDay = false;	//最后一天
		bool isGetVipAward =false; // 今日已经领取Vip奖励了。
		//当日签到，是否有红包奖励。不管什么等级，都会有一次奖励。
		if(m_SingInfo.chIsDailyAward == (int)IsSignInDailyAward.SIGN_IN_DAILY_AWARD_NO)
		{
			isTodaySigned = false;
		}	

		//月数有变化，或者还有小变化。
		if(m_AwardItemObjList.Count == m_ThisMonthDays)
		{
			// With a full month of cells already built, only the first chAccDays cells are
			// refreshed as signed. The last of them is marked as the latest day only when today's
			// award is taken.
			for(int i=0; i<m_SingInfo.chAccDays; i++)
			{
				// Key into the sign-in table, month*100 + day, e.g. 305 for March 5.
				int index = DateTime.Now.Month*100 + (i+1);
				GameObject item = m_AwardItemObjList[i];
				AwardItem comp = item.GetComponent<AwardItem>();
				
				isLastDay = false;
				isGetVipAward = false;
				
				if(i == m_SingInfo.chAccDays -1 && isTodaySigned == true)
				{
					isLastDay = true;
					isGetVipAward = todayHasGetVipAward();	// 今日是否领取了Vip奖励

				}
				if(comp != null)
					comp.CheckinNow(IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES, isLastDay, index, isGetVipAward);
				
				m_AwardItemObjList[i] = item;
				
			}
		}
		else
		{	
			// Otherwise all cells are recreated: days up to chAccDays are signed and the rest
			// unsigned.
			ClearAwardList();
			for(int i=0; i<m_ThisMonthDays; i++)
			{
				IsSignInDailyAward type = IsSignInDailyAward.SIGN_IN_DAILY_AWARD_NO;
				isLastDay = false;
				isGetVipAward = false;
				
				if(i < m_SingInfo.chAccDays)
				{
					type = IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES;
					
					if(i == m_SingInfo.chAccDays -1 && isTodaySigned == true)
					{
						type = IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES;
						isLastDay = true;
						isGetVipAward = todayHasGetVipAward();	// 今日是否领取了Vip奖励
					}
				}
				
				int index = DateTime.Now.Month*100 + (i+1);
				
				AddOneAwardItem(type, index, isLastDay, isGetVipAward);
			}
		}
		
		//刷新位置
		m_listGrid.GetComponent<UIGrid>().Reposition();
		m_scrollView.ResetPosition();
		
		SetScrollListPos();
	}
	// 设置列表滚动条的位置
	void SetScrollListPos()
	{
		// Moves the bar in steps by how many grid rows are signed: with 7 per line, 0 to 6 days
		// give 0, 7 to 13 give 0.35, 14 to 20 give 0.7 and 21 or more give 1.
		int num = m_listGrid.GetComponent<UIGrid>().maxPerLine;
		if(m_SingInfo.chAccDays >= num*3)
		{
			m_ScrollBar.value = 1;
		}
		else if(m_SingInfo.chAccDays >= num*2)
		{
			m_ScrollBar.value = 0.7f;
		}
		else if(m_SingInfo.chAccDays >= num)
		{
			m_ScrollBar.value = 0.35f;
		}
		else	// 刷新位置的时候要用
		{
			m_ScrollBar.value = 0f;
		}
			
	}

	// 添加签到内容列表元素
	void AddOneAwardItem(IsSignInDailyAward type, int index, bool isLastDay, bool isGetVipAward)
	{
		GameObject item = Instantiate(Resources.Load("Prefabs/GUI/CheckIn/AwardItem")) as GameObject;
		
		if (item == null)
			return;
		
		this.m_AwardItemObjList.Add(item);
		
		item.name = "ItemAward";
		item.transform.parent = m_listGrid.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.SetActive(true);
		
		ItemCell comp = null;
		// Children are activated in order up to the first one with an ItemCell. That child gets
		// the day's reward from the sign-in table, with id and count 0 if the key has no record.
		for(int i=0; i<item.transform.childCount;i++)
		{
			comp = item.transform.GetChild(i).gameObject.GetComponent<ItemCell>();
			item.transform.GetChild(i).gameObject.SetActive(true);
			if( comp != null)
			{
				ResSignIn resSign = ResCtrlSystem.instance.resSignIn.GetRecord(index);
				int tmpId = 0;
				ushort tmpNum = 0;
				if(resSign != null)
				{
					tmpId = resSign.iItemID;
					tmpNum = resSign.wItemNum;
				}
				ItemDB tmpItem = new ItemDB();
				tmpItem.iID = tmpId;
				tmpItem.wNum = tmpNum;
				comp.SetItemData(tmpItem,false);
				UIEventListener.Get(comp.gameObject).onPress  = OnPressAccItem;
				break;
			}
		}
		
			
		
		AwardItem comp2 = item.GetComponent<AwardItem>();
		if(comp2 != null)
			comp2.CheckinNow(type, isLastDay, index, isGetVipAward);
		return;
	}

	// 鼠标移动到签到内容的格子
	public void OnPressAccItem(GameObject accItem, bool State)
	{
		if (!State)
		{
			GUIControl.instance.HideItemTip();
			return;
		}
		
		if (accItem == null)
			return;
		
		ItemCell itemcell = accItem.GetComponent<ItemCell>();
		if (itemcell == null)
			return;
		
		GUIControl.instance.ShowItemTip(itemcell.Data, accItem, 80f);
		
		
	}

	// 添加签到里程碑列表元素
	void AddOneAwardTotalItem(int currDays, bool IsGetOrder, int lootItemID, int listIndex)
	{
		GameObject item = (GameObject)(GameObject.Instantiate(Resources.Load("Prefabs/GUI/CheckIn/GrandTotalItem")));

		if (item == null)
			return;

		this.m_AwardGoList.Add(item);

		item.name = "GrandTotalItem";
		item.transform.parent = m_listGridAward.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.SetActive(true);

		GrandTotalCheckIn comp = item.GetComponent<GrandTotalCheckIn>();
		if(comp != null)
		{
			// chMaxAwardIndex decides whether this milestone is already claimed, and chAccDays
			// whether enough days are signed.
			comp.OnSetData(currDays, m_SingInfo.chMaxAwardIndex, m_SingInfo.chAccDays, IsGetOrder, lootItemID, listIndex);
		}

	}
}
