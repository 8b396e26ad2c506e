/*
 * One milestone cell in the sign-in window. CheckIn calls OnSetData, which derives two states:
 * enabled when the milestone's days do not exceed the signed days, and claimed when the claimed
 * index reaches this entry's index. UpdateUI then colours the icon, shows the click effect only
 * when the cell is enabled and unclaimed, and loads the icon and loot id from the item record.
 * Clicking an unclaimed cell opens AwardGetUI with that loot and a claim flag.
 */
using UnityEngine;
using conf;

//连续签到。 （具体显示一条里程碑-天数和里程碑奖励物品）
public class GrandTotalCheckIn : MonoBehaviour 
{
	public UILabel m_LabDays;		//  签到多少天的文字
	public UISprite m_Icon;			//  签到物品图标 icon
	
	public UISprite m_HasGetPic;	// 灰色的遮罩
	public GameObject m_Effect;		//  点击效果
	
	private bool m_HasEnable = false;	//是否有效
	private bool m_HasGet = false;		//是否已领取
	
	private int m_ThisDays = 0;	//显示天数 索引
	
	private bool m_IsGetOrder;	// 是否【连续签到】
	
	private int m_LootItemID;	// 需要显示的物品掉落表
	private int m_LootID;		// 需要显示的客户端物品掉落表
	
	private int m_ListIndex = 0;	//在连续签到列表里排第几。（对应CSSignInGetContinusAwardC->chContinusAwardIndex
	
	public void OnSetData(int thisDays, int getDays, int checkInDays, bool isGetOrder, int lootItemID, int listIndex)
	{
		m_ThisDays = thisDays;
		
		// E.g. a 7-day milestone with 5 signed days is disabled; with a claimed index of 2, entry
		// 2 is claimed and entry 3 is not.
		if(thisDays > checkInDays)	// 天数比较，无效
		{
			m_HasEnable = false;
		}
		else // 天数显示大于或等于
		{
			m_HasEnable = true;
		}
		
		if(getDays >= listIndex) // 是否已领取。索引小于 连续签到数
		{ 
			m_HasGet = true;
		}
		else
		{
			m_HasGet = false;
		}
		
		m_IsGetOrder = isGetOrder; //是否连续签到
		
		m_LootItemID = lootItemID; // 掉落包id
		
		m_ListIndex = listIndex; //列表索引
		
		UpdateUI();
	}
	
	void UpdateUI()
	{
		if (m_HasGetPic == null || m_Icon == null || m_LabDays == null || m_Effect == null)
		{
			Debug.Log("Gameobject is null  on Grandtotal item...");
			return;
		}
		
		//文本 连续签到几天
		if(!m_HasGet)
		{
			m_LabDays.text = m_ThisDays.ToString() + "天";
		}
		else
		{
			m_LabDays.text = string.Empty;
		}
		
		//是否显示点击效果
		if(!m_HasEnable)
		{
			m_Icon.color = Color.black;
			m_Effect.SetActive(false);
		}
		else
		{
			m_Icon.color = Color.white;
			if(m_HasGet)
			{
				m_Effect.SetActive(false);
			}
			else
			{
				m_Effect.SetActive(true);
			}
		}
		
		// 是否已经领取了这一天的连续签到奖励
		m_HasGetPic.enabled = m_HasGet;
				
		//缩略的物品，如果物品存在的，就显示
		ResItem item = ResCtrlSystem.instance.resItemBag.GetRecord(m_LootItemID);
		
		if (item == null)
			return;
		
		m_Icon.atlas = UIResPool.GetInstance().GetAtlas(Common.ByteToString(item.szIconAtlas));
		m_Icon.spriteName = Common.UTF8ByteToString(item.szIcon);
		
		// If the item record is missing, m_LootID keeps its previous value, which is 0 on a fresh
		// cell.
		m_LootID = item.iLootID;	//掉落的物品ID
	
	}
	
	public void OnClickItem()
	{
		if(m_HasGet)
			return 	;
		
		// The popup is shown before its data is set; it applies the data on its next Update.
		GUIControl.instance.ShowGUI(GUIState.AWARDGET, true);
		AwardGetUI.instance.OnSetData(m_ThisDays, m_LootID, m_ListIndex, (m_IsGetOrder == true && m_HasEnable == true));
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
