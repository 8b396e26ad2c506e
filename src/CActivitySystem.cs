/*
 * Keeps the client's lottery state. SysInitial registers OnLotteryCmd for lottery packets and
 * subscribes SendLotteryQueryMsg to the "OnCrossDay" message. SendLotteryMsg decides whether a
 * draw is free, checks the money otherwise, sends the request and sets m_LotteryLock. OnLotteryCmd
 * replaces lotteryRes and broadcasts "LotteryChange" on success, or shows the error notice and
 * clears the lock. The free-draw checks compare the server clock from CTimerSyncSystem with the
 * last-free timestamps held in lotteryRes, so their answers depend on the latest server data.
 */
using UnityEngine;
using System;


// 活动中心系统
public class CActivitySystem : CGameSystem
{
	public static CActivitySystem instance = null;
	
	//抽奖数据
	public cs.CSLotteryRes lotteryRes = null;
	/// <summary>
	/// While true, SendLotteryMsg returns at once. Within this class, only the error branch of
	/// OnLotteryCmd sets it back to false.
	/// </summary>
	public bool m_LotteryLock = false;
	
	//Other system
	private INetworkSystem m_Network = null;
	private ResCtrlSystem m_ResSystem = null;
	
	//Initialization
	public override void SysInitial()
	{
		instance = this;
		IsSysEnable = true;
		szSysName = this.GetType().ToString();
		
		//Event listener
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		eventDispatcher.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_LOTTERY, this.OnLotteryCmd);
	
		//抽奖数据
		lotteryRes = new cs.CSLotteryRes();
		//Other system gc
		m_Network = CGameRoot.GetGameSystem<NetworkSystem>();
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		
		//event
		Messenger.AddListener("OnCrossDay", SendLotteryQueryMsg);
	}
	//Update
	public override void SysUpdate()
	{
	}

//功能函数-------------------------------------------------------
	//发送抽奖消息
	public void SendLotteryMsg(int iType, int iNum)
	{
		if(m_LotteryLock)
		{
			return;
		}
		bool bNeedGuide = true;
		// Only a single draw of the bronze or gold type can be free. Multi-draws and every other
		// type keep bNeedGuide true and go through the money check. For example, bronze with iNum
		// 10 always checks money.
		if(iType == (int)cs.LotteryType.LOTTERY_TYPE_BRONZE && iNum == 1)
		{
			bNeedGuide = !IsLotteryBronzeFree();
		}
		else if(iType == (int)cs.LotteryType.LOTTERY_TYPE_GOLD && iNum == 1)
		{
			bNeedGuide = !IsLotteryGoldFree();
		}
		//不是免费，判断金钱导引
		if(bNeedGuide)
		{
			MoneyUnit money = GetLotteryMoney(iType, iNum);
			// When the money check fails, the method returns before building a packet, so the lock
			// stays unset.
			if(!CPlayerSystem.instance.CheckMoneyGuide(money.chMoneyType, money.iMoneyPrice, true))
			{
				return;
			}
		}
		
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_LOTTERY);
		pkgBody.stLottery.chOperation = (byte)cs.LOTTERY_CMD_TYPE.SEND_LOTTERY;
		
		pkgBody.stLottery.stData.construct((long)cs.LOTTERY_CMD_TYPE.SEND_LOTTERY);
		// Type and count are narrowed to sbyte for the packet, so callers must stay within that
		// range.
		pkgBody.stLottery.stData.stLottery.chType = (sbyte)iType;
		pkgBody.stLottery.stData.stLottery.chNum = (sbyte)iNum;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_LOTTERY);
		
		//lock
		m_LotteryLock = true;
	}
	
	//发送请求抽奖数据
	public void SendLotteryQueryMsg()
	{
		// Carries only the QUERY_LOTTERY operation with no payload; the reply arrives through
		// OnLotteryCmd like a draw reply.
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_LOTTERY);
		pkgBody.stLottery.chOperation = (byte)cs.LOTTERY_CMD_TYPE.QUERY_LOTTERY;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_LOTTERY);
	}
	
	/*********************服务器回调消息(begin)*********************/
	//接收抽奖消息
	private HandleEventReturns OnLotteryCmd(EventBase eventBase) 
	{
		cs.CSSvrPkgBody pkgBody = eventBase.eventValue as cs.CSSvrPkgBody;
		if( null == pkgBody)
		{
			return HandleEventReturns.EVENT_CONTINUE;
		}
		
		cs.CSLotteryS lottery = pkgBody.stLottery;
		// nEno 0 means success. The whole stData replaces lotteryRes, so all later free and price
		// checks read the new values.
		if(lottery.nEno == 0)
		{
			//全部抽奖数据
			lotteryRes = lottery.stData;
			Messenger.Broadcast("LotteryChange");
		}
		else
		{
			//ErrorNo for showNotice;
			SysNotice.instance.AddNotice((int)lottery.nEno);
			//unlock
			m_LotteryLock = false;
		}
		
		// Returns EVENT_END after both success and error, but EVENT_CONTINUE when the event
		// carries no server package.
		return HandleEventReturns.EVENT_END;
	}
	
	//抽奖消费金钱信息
	public MoneyUnit GetLotteryMoney(int iLotteryType, int iLotteryNum)
	{
		MoneyUnit money = new MoneyUnit();
		if(iLotteryType == (int)cs.LotteryType.LOTTERY_TYPE_BRONZE)
		{
			money.chMoneyType = (sbyte)cs.MONEY_TYPE.MONEY_BINDDIAMOND;
			// Bronze costs 5000 for one draw and 10*90*50 = 45000 when iNum is above 1. Gold costs
			// 280 or 9*10*28 = 2520. The point type costs 8*50 = 400 whatever the count. An
			// unmatched type returns a MoneyUnit left at its defaults.
			money.iMoneyPrice = iLotteryNum > 1 ? 10*90*50 : 5000;
		}
		else if(iLotteryType == (int)cs.LotteryType.LOTTERY_TYPE_GOLD)
		{
			money.chMoneyType = (sbyte)cs.MONEY_TYPE.MONEY_DIAMOND;
			money.iMoneyPrice = iLotteryNum > 1 ? 9*10*28 : 280;
		}
		//赠送寻宝消费
		else if(iLotteryType == (int)cs.LotteryType.LOTTERY_TYPE_POINT)
		{
			money.chMoneyType = (sbyte)cs.MONEY_TYPE.MONEY_DIAMOND;
			money.iMoneyPrice = 8*50;
		}
		
		return money;
	}
	
	//是否免费抽奖(任何一个免费都算可以免费抽奖)
	public bool CanFreeLottery()
	{
		return IsLotteryBronzeFree() || IsLotteryGoldFree();
	}
	
	//是否青铜免费抽奖
	public bool IsLotteryBronzeFree()
	{
		//免费经过秒数
		int free_pass_sec = 0;
		DateTime currSrvTime = CTimerSyncSystem.instance.GetCurrSrvTime();
		DateTime lastFreeTime = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(lotteryRes.iBronzeLastFreeTime.ToString());
		// Elapsed seconds between the last free bronze draw and the server's current time,
		// truncated to int.
		free_pass_sec = (int)currSrvTime.Subtract(lastFreeTime).TotalSeconds;
		
		//可以免费的时间间隔
		int free_can_sec = 600 - free_pass_sec;
		//任意小于等于0，表示免费
		if(free_can_sec <= 0 && lotteryRes.chUsedFreeTime < 5)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsLotteryGoldFree()
	{
		//免费经过秒数
		int free_pass_sec = 0;
		DateTime currSrvTime = CTimerSyncSystem.instance.GetCurrSrvTime();
		DateTime lastFreeTime = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(lotteryRes.iGoldLastFreeTime.ToString());
		free_pass_sec = (int)currSrvTime.Subtract(lastFreeTime).TotalSeconds;
		
		//可以免费的时间间隔(2天==48小时==2880分钟==172800秒)
		int free_can_sec = 172800 - free_pass_sec;
		//任意小于等于0，表示免费
		if(free_can_sec <= 0)
		{
			return true;
		}
		
		return false;
	}
}
