/*
 * One day cell of the monthly sign-in calendar. CheckIn creates it and calls CheckinNow with the
 * day's state and its table key. That call stores the state, looks up the day's record to find
 * whether it carries a VIP bonus and which VIP level it needs, and switches the claimed mark, VIP
 * mark and VIP level sprite. A click on the latest signed day with an outstanding VIP bonus offers
 * a recharge dialog.
 */
using UnityEngine;
using conf;
using cs;

//这个脚本用来管理一天签到，除了显示物品外，还有几个状态。

public class AwardItem : MonoBehaviour 
{
	public GameObject m_HasGetAward;	// 已领取 图标
	public GameObject m_Vip;			// vip 标志
	public UISprite m_VipLevel;			// vip等级
	
	private bool m_isLastCheckIn = false;	//是否是最后一天？当日签到
	private int m_indexDays;				// 索引，上个月的最后一天
	private int m_NeedVipLevel;				// 签到完需要的vip等级
	
	private bool m_HasVipAward = false; 	// 是否有vip奖励
	
	private IsSignInDailyAward m_Type;		// 是否签到
	private bool m_HasGetVipAward;			// 是否已领取Vip奖励
	// Use this for initialization
	

	
	void Start () 
	{
		// CheckIn attaches onPress for the item tip to the same child, so the tip and this click
		// handler work side by side.
		ItemCell items = GetComponentInChildren<ItemCell>();
		UIEventListener.Get(items.gameObject).onClick = OnClick;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	//点击事件
	public void OnClick(GameObject go)
	{
		if (!m_isLastCheckIn)	// 不是最后一个物品
			return;
		if (m_Type != IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES) // 今天没签到
			return;
		if (!m_HasVipAward)		 // 没有vip奖励
			return;
		if (m_NeedVipLevel <= 0)
			return;
		
		// The dialog appears only when the recharge function is not hidden for this player.
		if(CPlayerSystem.instance.FunUiIsNeedHide((int)conf.ResSvrFuncID.SVR_FUNC_ID_RECHARGE) == false)
		{
			string tips = string.Format("当日签到奖励已领取，升级至VIP{0}，我们会将VIP奖励发送至您的邮箱哦！", m_NeedVipLevel) ;
			
			MessageBox.ShowBox(string.Empty, tips, ConfirmRechargeVip, MessageBoxType.CONFIRM_CANCEL_BOX, "充值", "取消");
		}
	}
	
	public void ConfirmRechargeVip(GameObject go)
	{
		GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
	}
	
	
	/// <summary>
	/// 显示效果
	/// </summary>
	/// 签到类型，是否最后一天，退签累计天数，是否已领取了VIP奖励
	public void CheckinNow(IsSignInDailyAward type, bool isLastCheckIn = false, int iDays = 0, bool isGetVipAward = false)
	{
		// With either icon missing, the call returns before storing anything, so the cell keeps
		// its earlier state.
		if ((m_HasGetAward == null) || (m_Vip == null))
			return;
		
		m_Type = type;
		m_isLastCheckIn = isLastCheckIn;
		// iDays is the table key that CheckIn builds as month*100+day, e.g. 305 for March 5.
		m_indexDays = iDays;
		m_HasVipAward = false;
		m_NeedVipLevel = GetNeedVipLevel();	// 当天也应该有个vip等级数
		m_HasGetVipAward = isGetVipAward;
		
		switch (type)
		{
		case IsSignInDailyAward.SIGN_IN_DAILY_AWARD_NO://未签
			m_HasGetAward.SetActive(false);
			m_Vip.SetActive(false);
			break;
		case IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES://已签
			
			m_HasVipAward = todayHasVip();
			
			// The VIP mark replaces the claimed mark only on the latest signed day, when the bonus
			// needs a higher VIP level than the player has and is not yet recorded as received.
			if(m_HasVipAward == true && m_isLastCheckIn == true && isGetVipAward == false)
			{
				m_HasGetAward.SetActive(false);
				m_Vip.SetActive(true);
			}
			else
			{
				m_HasGetAward.SetActive(true);
				m_Vip.SetActive(false);
			}
			break;
		default:
			break;
		}
		
		// 刷新UI
		if(m_NeedVipLevel > 0)
		{
			// E.g. a required level of 3 gives sprite Hct_V3; a day without a VIP bonus clears the
			// sprite.
			m_VipLevel.spriteName = "Hct_V" + m_NeedVipLevel.ToString(); 
		}
		else
		{
			m_VipLevel.spriteName = string.Empty;
		}
	}
	
	// 今天是否有Vip奖励
	bool todayHasVip()
	{
		ResSignIn cehechinfo = ResCtrlSystem.instance.resSignIn.GetRecord(m_indexDays);
		
		if (cehechinfo == null)
			return false;
		
		// True means the day has a VIP bonus the player cannot yet get: with required level 3,
		// player level 1 returns true, while level 3 or above returns false.
		if(cehechinfo.bVipAdditionAwardNum > 0 && CPlayerSystem.instance.payInfo.iVipLevel < cehechinfo.bLeastVipLevel) // 是否达到了vip等级
		{
			return true;
		}
		return false;
	}
	
	// 获取领取当日奖励需要的Vip等级
	int GetNeedVipLevel()
	{
		ResSignIn cehechinfo = ResCtrlSystem.instance.resSignIn.GetRecord(m_indexDays);
		if(cehechinfo == null)
			return 0;
		
		if(cehechinfo.bVipAdditionAwardNum > 0)
		{
			return cehechinfo.bLeastVipLevel;
		}
		
		return 0;
	}
}
