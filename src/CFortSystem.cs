/*
 * Holds the fort mode state: the current progress, the server's FortFightDataS and the ordered
 * list of tank IDs chosen to fight. The Send methods build CS_CMD_BATTLE packets with
 * BATTLE_OP_FORT and a FORT_OP_TYPE sub-operation. OnBattleFortCmd handles the replies and chains
 * further steps: a start reply enters the stage through PointsSystem, a reset reply asks for
 * progress 0 data, and an award reply asks for the next stage's data. Tank alive or dead state is
 * read from, and cleared on, CTankRoleSystem's records. GetAttrAdjustRatio caches a ratio that the
 * "OnEnterStage" message clears.
 */
using UnityEngine;
using System.Runtime;
using System.Collections.Generic;

public class CFortSystem : CGameSystem
{
	public static CFortSystem instance = null;
	
	//据点当前进度
	public int m_iCurProgress = 0;
	//据点数据
	public cs.FortFightDataS m_FortData = null;
	//参战坦克列表
	public List<int> m_FightTankList = new List<int>();
	public int m_iSelFightTankID = 0;			//选择坦克
	public bool m_bFirstGetData = false;		//首次请求据点数据
	/// <summary>
	/// 0 means "not yet computed for this stage"; see GetAttrAdjustRatio.
	/// </summary>
	private float m_fAttrRatio = 0.0f;			//属性系数
	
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
		eventDispatcher.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_BATTLE, this.OnBattleFortCmd);
	
		//据点
		m_FortData = new cs.FortFightDataS();
		//Other system gc
		m_Network = CGameRoot.GetGameSystem<NetworkSystem>();
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		
		Messenger.AddListener("OnEnterStage", ResetAttrRatio);
	}
	//Update
	public override void SysUpdate()
	{
	}

//功能函数-------------------------------------------------------
	//发送设置据点坦克信息
	public void SendFortTankConfigMsg()
	{
		// The packet takes an int[], so the list is copied into an array. Its length goes into
		// bTankFightForFortNum as a byte.
		int[] fightTankList = new int[m_FightTankList.Count];
		for(int i=0; i<fightTankList.Length; i++)
		{
			fightTankList[i] = m_FightTankList[i];
		}
		
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
		pkgBody.stBattle.chOp = (sbyte)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT;
		
		pkgBody.stBattle.stBattleData.construct((long)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT);
		pkgBody.stBattle.stBattleData.stFort.bOpType = (byte)cs.FORT_OP_TYPE.FORT_OP_START;
		pkgBody.stBattle.stBattleData.stFort.stFortData.construct((long)cs.FORT_OP_TYPE.FORT_OP_START);
		pkgBody.stBattle.stBattleData.stFort.stFortData.stSelectTankFight.bTankFightForFortNum = (byte)fightTankList.Length;
		pkgBody.stBattle.stBattleData.stFort.stFortData.stSelectTankFight.TankIDList = fightTankList;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	}
	//发送重置据点
	public void SendFortResetMsg()
	{
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
		pkgBody.stBattle.chOp = (sbyte)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT;
		
		pkgBody.stBattle.stBattleData.construct((long)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT);
		pkgBody.stBattle.stBattleData.stFort.bOpType = (byte)cs.FORT_OP_TYPE.FORT_OP_RESET;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	}
	//发送请求据点玩法关卡数据(iProgress: 具体请求的进度)
	public void SendGetFortDataMsg(int iProgress)
	{
		// Progress 12 and above is never requested. The award branch of OnBattleFortCmd stops
		// chaining after progress 11, so it stays below this bound.
		if(iProgress >= 12)
		{
			return;
		}
		
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
		pkgBody.stBattle.chOp = (sbyte)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT;
		
		pkgBody.stBattle.stBattleData.construct((long)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT);
		pkgBody.stBattle.stBattleData.stFort.bOpType = (byte)cs.FORT_OP_TYPE.FORT_GET_DATA;
		pkgBody.stBattle.stBattleData.stFort.stFortData.construct((long)cs.FORT_OP_TYPE.FORT_GET_DATA);
		pkgBody.stBattle.stBattleData.stFort.stFortData.stGetFightData.bProgress = (byte)iProgress;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	}
	//发送确认得到奖励
	public void SendFortGetAwardMsg(int iProgress)
	{
		cs.CSCltPkgBody pkgBody = new cs.CSCltPkgBody();
		pkgBody.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
		pkgBody.stBattle.chOp = (sbyte)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT;
		
		pkgBody.stBattle.stBattleData.construct((long)cs.BATTLE_OP_TYPE.BATTLE_OP_FORT);
		pkgBody.stBattle.stBattleData.stFort.bOpType = (byte)cs.FORT_OP_TYPE.FORT_GET_AWARD;
		pkgBody.stBattle.stBattleData.stFort.stFortData.construct((long)cs.FORT_OP_TYPE.FORT_GET_AWARD);
		pkgBody.stBattle.stBattleData.stFort.stFortData.stGetAward.bProgress = (byte)iProgress;
		
		m_Network.SendMsg(pkgBody, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	}
	
	/*********************服务器回调消息(begin)*********************/
	//接收战斗玩法消息
	private HandleEventReturns OnBattleFortCmd(EventBase eventBase) 
	{
		cs.CSSvrPkgBody pkgBody = eventBase.eventValue as cs.CSSvrPkgBody;
		if( null == pkgBody)
		{
			return HandleEventReturns.EVENT_CONTINUE;
		}
		cs.CSBattleS pkgBattle = pkgBody.stBattle;
		// On a server error, the notice is shown and no fort state is touched.
		if( pkgBattle.nEno != 0 )
		{
			//ErrorNo for showNotice;
			SysNotice.instance.AddNotice((int)pkgBattle.nEno);
			return HandleEventReturns.EVENT_CONTINUE;
		}
		
		//实时战斗玩法消息
		switch((cs.BATTLE_OP_TYPE)pkgBattle.chOp)
		{
		case cs.BATTLE_OP_TYPE.BATTLE_OP_FORT:
		{
			//据点数据
			cs.CSBattleFortS srvFortData = pkgBattle.stBattleData.stFort;
			if(null == srvFortData)
			{
				return HandleEventReturns.EVENT_CONTINUE;
			}
			switch((cs.FORT_OP_TYPE)srvFortData.bOpType)
			{
			//请求选择坦克战斗
			case cs.FORT_OP_TYPE.FORT_OP_START:
				//选择一辆坦克
				m_iSelFightTankID = GetFirstFightTankID();
				//请求选关
				if(PointsSystem.instance)
				{
					// The stage to enter is the pass ID from the last data reply. The call is
					// skipped when PointsSystem.instance is missing.
					PointsSystem.instance.SendEnterStageMsgByModeMapID(m_FortData.iPassID, conf.ResPlayMode.FORT_MODE, 0);
				}
				break;
			//请求重置
			case cs.FORT_OP_TYPE.FORT_OP_RESET:
				// After a reset, the data for progress 0 is requested again and the fort status on
				// every tank record is cleared.
				SendGetFortDataMsg(0);
				ResetFortTankStatus();
				break;
			//请求据点玩法关卡数据
			case cs.FORT_OP_TYPE.FORT_GET_DATA:
				m_FortData = srvFortData.stFortData.stGetFightData;
				m_FightTankList.Clear();
				for(int i=0; i<m_FortData.SelectTanIDList.Length; i++)
				{
					int iTankID = m_FortData.SelectTanIDList[i];
					// IDs of zero or below are empty slots and are left out of the fight list.
					if(iTankID > 0)
					{
						m_FightTankList.Add(iTankID);
					}
				}
				//trigger event
				Messenger.Broadcast("UpdateFortData");
				break;
			//请求确认得到奖励
			case cs.FORT_OP_TYPE.FORT_GET_AWARD:
				// The status is marked as awarded locally before the next data arrives. Example:
				// bProgress 4 requests progress 5; bProgress 11 sends nothing and broadcasts
				// "UpdateFortData" so listeners see the awarded status.
				m_FortData.bFortStatus = (byte)cs.FIGHT_STATUS.F_AWARD;
				//继续请求下一关的数据
				if(m_FortData.bProgress < 11)
				{
					SendGetFortDataMsg(m_FortData.bProgress+1);
				}
				//trigger event
				else
				{
					Messenger.Broadcast("UpdateFortData");
				}
				break;
			}
		}	break;
		
		default:
			break;
		}
		
		// Every path returns EVENT_CONTINUE, errors included. CGameSafe also registers for
		// CS_CMD_BATTLE.
		return HandleEventReturns.EVENT_CONTINUE;
	}
	
//辅助函数-------------------------------------------------------
	//是否参战坦克
	public bool IsFortTankFight(int iTankID)
	{
		//是否参战坦克
		for(int i=0; i<m_FightTankList.Count; i++)
		{
			if(m_FightTankList[i] == iTankID)
			{
				return true;
			}
		}
		
		return false;
	}
	
	//据点当前敌方坦克信息
	public cs.TankRoleDB GetEnemyTankInfoByID(int id)
	{
		cs.FortEnemyData enemyData = m_FortData.stEnemyData;
		// The loop is bounded by wTankNum, not the array length. The method returns null when no
		// tank carries the ID.
		for(int i=0; i<enemyData.wTankNum; i++)
		{
			if(enemyData.astTankList[i].iID == id)
			{
				return enemyData.astTankList[i];
			}
		}
		
		return null;
	}
	
	//战区的战车存活数量
	public int GetAliveFightTankNum()
	{
		// Reads the list through the static instance. IDs with no record in CTankRoleSystem are
		// skipped, and an empty list counts 0.
		List<int> tanks = instance.m_FightTankList;
		if(null == tanks)		return 0;
		
		int count = 0;
		for( int i = 0; i < tanks.Count; i ++ )
		{
			cs.TankRoleDB tank = CTankRoleSystem.instance.GetTankRoleInfoByID(tanks[i]);
			if( null == tank )	continue;
			
			if( tank.bFortStatus != (byte)cs.ENM_FORT_STATUS.FORT_STATUS_DEAD )	{	count ++;	}
		}
		
		return count;
	}
	
	public void InitlizeData(int iProgress)
	{
		// Clearing the flag makes the next CheckFirstGetFortData send a request for iProgress.
		m_iCurProgress = iProgress;
		m_bFirstGetData = false;
	}
	
	//首次请求据点数据
	public void CheckFirstGetFortData()
	{
		// Sends at most one data request until InitlizeData clears the flag again.
		if(!m_bFirstGetData)
		{
			instance.SendGetFortDataMsg(m_iCurProgress);
			m_bFirstGetData = true;
		}
	}
	
	//更新战斗后的据点状态
	public void UpdateFortStatus(uint iPassID, int iBattleResult)
	{
		//不是据点玩法
		if(iPassID != m_FortData.iPassID)
		{
			return;
		}
		
		//战斗失败
		if(iBattleResult == (int)cs.RESULT.FAIL)
		{
			m_FortData.bFortStatus = (byte)cs.FIGHT_STATUS.F_FAIL;
		}
		//战斗胜利
		else if(iBattleResult == (int)cs.RESULT.WIN)
		{
			m_FortData.bFortStatus = (byte)cs.FIGHT_STATUS.F_WIN;
		}
	}
	
	//获取参战坦克战败的坦克列表
	public int[] GetFortFightDeadTankList()
	{
		List<int> deadTankList = new List<int>();
		for(int i=0; i<m_FightTankList.Count; i++)
		{
			cs.TankRoleDB tankDB =	CTankRoleSystem.instance.GetTankRoleInfoByID(m_FightTankList[i]);
			//战败状态
			if(tankDB != null && tankDB.bFortStatus == (byte)cs.ENM_FORT_STATUS.FORT_STATUS_DEAD)
			{
				deadTankList.Add(m_FightTankList[i]);
			}
		}
		
		return deadTankList.ToArray();
	}
	
	//每次开始打据点，重置参战坦克战斗状态
	private void ResetFortTankStatus()
	{
		// Clears bFortStatus on every tank record, not only the fighting ones, so dead marks from
		// the previous run are removed.
		List<cs.TankRoleDB> tankList = CTankRoleSystem.instance.GetTankRoleDBList();
		if( null == tankList )
		{
			return;
		}
		
		for(int i=0; i<tankList.Count; ++i)
		{
			cs.TankRoleDB tank = tankList[i];
			if(tank != null)
			{
				tank.bFortStatus = 0;
			}
		}
	}
	
	//第一辆战车
	public int GetFirstFightTankID()
	{
		if(m_FightTankList.Count > 0)
		{
			return m_FightTankList[0];
		}
		
		return 0;
	}
	
	/******************************属性修正系数******************************/
	
	private void ResetAttrRatio()
	{
		m_fAttrRatio = 0.0f;
	}
	//获取属性调整系数
	public float GetAttrAdjustRatio()
	{
		//没有重置前返回
		if(m_fAttrRatio != 0.0f)
		{
			return m_fAttrRatio;
		}
		
		float ratio = 1.0f;
		int iStageID = PointsSystem.instance.CurStageID;
		conf.ResPassDesc passDescRes = PointsSystem.instance.GetPassDescRes(iStageID);
		if(passDescRes != null)
		{
			//第一辆坦克的战力
			int fightTankID = GetFirstFightTankID();
			int first_tank_fight_power = CTankRoleSystem.instance.GetTotalFightPower(fightTankID);
			
			//根据战力计算系数
			ratio = (float)first_tank_fight_power / (float)passDescRes.iEnemyFight;
		}
		
		m_fAttrRatio = ratio;
		return m_fAttrRatio;
	}
	
}
