/*
 * Tracks the player's stage progress and runs the client side of entering, fighting and leaving a
 * stage. Entering is two-step: SendEnterStageMsgByStageID stores the stage ID and sends a begin
 * request, and OnBattleCmd's begin reply calls GotoPoints to load the map. The reply's factor
 * value is kept and later used in SendLeaveStageMsg's report. Completed-stage lists come from
 * InitStageData and are updated by battle-end and sweep replies. They feed the unlock checks, the
 * "next stage" search and the stage-select navigation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

using conf;
using cs;
using GCGame.Table;

public class PointsSystem : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last PointsSystem to wake is the one other code reaches.
	/// </summary>
	public static PointsSystem instance = null;
	/// <summary>
	/// Static, so it is shared by every instance. GotoPoints clears it and GotoPoint4PvP sets it
	/// again afterwards.
	/// </summary>
	public static bool IsPvpPoint = false;
	/// <summary>
	/// Completed passes whose ID divided by 1000000 is 2. InitStageData sorts it by ascending pass
	/// ID, so the last entry has the highest ID.
	/// </summary>
	public List<Pass> m_ComPassList = null;
	/// <summary>
	/// Completed passes whose ID divided by 1000000 is 3. It is sorted like the common list.
	/// </summary>
	public List<Pass> m_ElitePassList = null;
	public StageStars stageStars;
	//添加服务器发送的战斗数据，统一管理
	public PvpSceneRecorderSystem m_HurtRecord = new PvpSceneRecorderSystem();

	public int m_selStageID = 0;
	public int m_selPlayMode = 1; // ResPlayMode中的类型
	public bool m_bUnlockAllStage = false;
	public List<CSBuff> BattleBeginBuffs
	{
		get
		{
			return m_BattleBeginBuffs;
		}
	}
	/// <summary>
	/// Maps a chapter-and-mode key to stage IDs sorted by map config ID. The key is chapter + mode
	/// * 1000, for example chapter 5 in mode 2 gives 2005.
	/// </summary>
	private Dictionary<int, List<int>> m_ChapterStageDict = null;
	/// <summary>
	/// Stage the selection screen should move to; ResetStageAfterOpened sets it to -1.
	/// </summary>
	private int m_MoveToStageID = 0;
	private int m_SelectedStageID = 0;
	
	/// <summary>
	/// Stage of the last enter request. It is kept after a fight ends so ReplayCurrPoints and
	/// GetNextStageID can use it.
	/// </summary>
	private int _curStageID = 0;
	/// <summary>
	/// Config of the stage being played. A non-null value is what IsInFight reports as being in a
	/// fight.
	/// </summary>
	private ResPassDesc _curPlayingStageInfo = null;
	
	private ResCtrlSystem m_ResSystem;

	private short m_nFactorValue = 0;	//上行的因子
	
	/// <summary>
	/// Items used during the current fight, keyed by item resource ID with the counts added up. It
	/// is emptied after an endless-tower leave report.
	/// </summary>
	private Dictionary<int, CSItemID> m_ItemsUsedInBattle = new Dictionary<int, CSItemID> ();
	private List<CSBuff> m_BattleBeginBuffs = new List<CSBuff> ();
	
	/// <summary>
	/// realtimeSinceStartup when the last enter request was sent. It is the base for the play time
	/// in CollectStageStaticsData.
	/// </summary>
	private float m_fBattleStartTime;
	
	public int MoveToStageID
	{
		get
		{
			return m_MoveToStageID;
		}
	}
	
	public int SelectedStageID
	{
		get
		{
			return m_SelectedStageID;
		}
	}

	/// <summary>
	/// Creates the lists and dictionary and resets selection and stage state before any Start runs.
	/// </summary>
	public void Awake()
	{
		instance = this;
		m_ComPassList = new List<Pass>();
		m_ElitePassList = new List<Pass>();
		m_ChapterStageDict = new Dictionary<int, List<int>>();
		m_bUnlockAllStage = false;

		m_MoveToStageID = 0;
		m_SelectedStageID = 0;
		
		_curStageID = 0;
		_curPlayingStageInfo = null;
	}

	// Use this for initialization
	void Start()
	{
		// When the resource system is missing, Start returns before stageStars is created and
		// before the battle events are registered.
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (m_ResSystem == null)
		{
			return;
		}

		// stageStars must exist before InitStageData or GotoPoints run, because both write to it.
		stageStars = new StageStars();

		OnInitChapterStageDict();

		RegisterEvent();
	}
	
	void OnDestroy()
	{
		UnRegisterEvent();
	}
	
	//添加处理服务器下发的战斗数据的方法
	private HandleEventReturns OnReqSync(EventBase eventBase)
	{
		return m_HurtRecord.OnReqSync(eventBase);
	}
	
	private HandleEventReturns OnDataSync(EventBase eventBase)
	{
		return m_HurtRecord.OnDataSync(eventBase);
	}
	
	/// <summary>
	/// Registers handlers for three commands. UnRegisterEvent must remove the same three handlers
	/// so the dispatcher keeps no references to a destroyed component.
	/// </summary>
	private void RegisterEvent()
	{
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		if (eventDispatcher != null)
		{
			eventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_BATTLE, OnBattleCmd);
			//添加战斗记录数据下发的处理方法
			eventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC, OnDataSync);
			//添加PVP中战斗数据请求的响应方法
			eventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC, OnReqSync);
		}
	}
	
	private void UnRegisterEvent()
	{
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		if (eventDispatcher != null)
		{
			eventDispatcher.UnRegistEventListener((int)CS_CMD_TYPE.CS_CMD_BATTLE, OnBattleCmd);
			//添加战斗记录数据下发的处理方法
			eventDispatcher.UnRegistEventListener((int)CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC, OnDataSync);
			//添加PVP中战斗数据请求的响应方法
			eventDispatcher.UnRegistEventListener((int)CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC, OnReqSync);
		}
	}

	/// <summary>
	/// Ends the current fight state and clears LevelRoot. GotoPoints also calls it before loading a
	/// new stage.
	/// </summary>
	public void OnPointsFinished()
	{
		_curPlayingStageInfo = null;
		LevelRoot.Clear();
	}
	
	public bool IsInFight()
	{
		return _curPlayingStageInfo != null;
	}

	/// <summary>
	/// Sends a new enter request for the last stage. The map loads only when the server's begin
	/// reply arrives.
	/// </summary>
	public void ReplayCurrPoints()
	{
		SendEnterStageMsgByStageID(_curStageID);
	}
	
	/// <summary>
	/// Loads the map for a stage after the server confirms the begin. The old fight state and hurt
	/// records are cleared first. If the stage record or its map name is missing,
	/// _curPlayingStageInfo stays null and no level loads.
	/// </summary>
	public void GotoPoints(int id)
	{
		IsPvpPoint = false;

		OnPointsFinished();
		
		m_HurtRecord.Reset ();
		_curPlayingStageInfo = m_ResSystem.resPassDesc.GetRecord(id);
		if (_curPlayingStageInfo == null)
		{
			Debug.Log("当前关卡记录不存在 ，关卡ID = " + id.ToString());
			return;
		}
		
		// The map file name is stored as ASCII bytes in the stage config.
		string mapId = Encoding.ASCII.GetString(_curPlayingStageInfo.szMapDataFileName);
		if (string.IsNullOrEmpty(mapId))
		{
			Debug.Log("当前关卡找不到地图 ，关卡ID = " + id.ToString());
			return;
		}

		stageStars.CurStageID = id;

		m_selPlayMode = _curPlayingStageInfo.iPlayMode;
		GameManager.instance.InitPoint();
		Messenger.Broadcast("OnEnterStage");
		
		LevelLoading.LoadLevel(mapId, string.Empty, _curPlayingStageInfo.iBGMRangeMin);
	}

	/// <summary>
	/// 跳转至PVP关卡
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void GotoPoint4PvP(int id)
	{
		GotoPoints (id);
		IsPvpPoint = true;
		CGameSafe.instance.InitGameSafe();
	}

	/// <summary>
	/// Finds or creates the shared "GameLogic Object" and adds a PlayerTankCreate set up for the
	/// current stage. It does this only once, so repeated calls reuse the existing component. It
	/// returns null when no stage is active.
	/// </summary>
	public GameObject LoadPosInfo()
	{
		if (_curPlayingStageInfo == null)
		{
			return null;
		}

		GameObject point = GameObject.Find("GameLogic Object");
		
		if (point == null)
		{
			point = new GameObject();
			point.name = "GameLogic Object";
		}
		
		if (point.GetComponent<PlayerTankCreate>() == null)
		{
			point.AddComponent<PlayerTankCreate>().InitPos(_curPlayingStageInfo.iID);
		}

		return point;
	}

	/// <summary>
	/// Attaches the per-fight components to the shared object. Each component is added only if
	/// missing, so a replay on the same object reuses the components that were already added. This
	/// must run after GotoPoints has set _curPlayingStageInfo, otherwise LoadPosInfo returns null
	/// and nothing is set up.
	/// </summary>
	public void LoadCurrCustomScript()
	{
		GameObject point = LoadPosInfo();
		if (point == null)
		{
			return;
		}

		PlayerTankCreate.instance.InitTank();
		GameManager.instance.ResetKilledTank();

		if (point.GetComponent<EnemyTankCreate>() == null)
		{
			point.AddComponent<EnemyTankCreate>().Init(_curPlayingStageInfo.iID);
		}

		if (point.GetComponent<WinLose>() == null)
		{
			point.AddComponent<WinLose>();
		}
		else
		{
			// A WinLose component left from an earlier fight may be disabled, so it is turned back
			// on.
			point.GetComponent<WinLose>().enabled = true;
		}

		if (point.GetComponent<BuffManager>() == null)
		{
			point.AddComponent<BuffManager>();
		}
		
		if (point.GetComponent<GoldDrop>() == null)
		{
			point.AddComponent<GoldDrop>();
		}
		
		if (point.GetComponent<TimerTick>() == null)
		{
			point.AddComponent<TimerTick>();
		}
		
		if (point.GetComponent<DestroyedMapTilesData>() == null)
		{
			point.AddComponent<DestroyedMapTilesData>();
		}
		
		GuideSystem guideSystem = CGameRoot.GetGameSystem<GuideSystem>();
		// The battle guide is added only when the guide system asks for it for the current stage.
		if (guideSystem != null && guideSystem.NeedBattleGuide (CurStageID)
			&& point.GetComponent<GuideInBattle>() == null)
		{
			point.AddComponent<GuideInBattle>();
		}
	}

/// <summary>
/// The private setter does nothing. The value changes only through _curStageID in
/// SendEnterStageMsgByStageID.
/// </summary>
public int CurStageID
{
	get { return _curStageID; }
	private set { ; }
}

public ResPassDesc CurPassConfig
{
	get { return _curPlayingStageInfo; }
	private set { ; }
}

/// <summary>
/// Returns -1 when no stage is active. Callers that cast this to ResPlayMode get a value that
/// matches none of the checked modes.
/// </summary>
public int PlayMode
{
	get {
		return (_curPlayingStageInfo != null) ? _curPlayingStageInfo.iPlayMode : -1;
	}
	private set { ; }
}

/// <summary>
/// Decodes the map file name again on each read, and returns null outside a fight.
/// </summary>
public string MapID
{
	get {
		return (_curPlayingStageInfo != null) ? Encoding.ASCII.GetString(_curPlayingStageInfo.szMapDataFileName) : null;
	}
	private set { ; }
}

	/// <summary>
	/// Linear search for the first stage whose map config ID and play mode both match. It returns
	/// null when none match.
	/// </summary>
	public ResPassDesc GetResPassByMapCfgID(int nMapCfgId, ResPlayMode playMode = ResPlayMode.NORMAL_MODE)
	{
		ResPassDesc[] arrPassDesc = m_ResSystem.resPassDesc.Records;
		for (int i = 0; i < arrPassDesc.Length; i++)
		{
			if (arrPassDesc[i].iPassMapCfgID == nMapCfgId && arrPassDesc[i].iPlayMode == (int)playMode)
			{
				return arrPassDesc[i];
			}
		}
		
		return null;
	}


	/// <summary>
	/// Records the start time and stores the stage ID before the config lookup. Because of this
	/// order, a missing config still changes _curStageID even though nothing is sent. The rank
	/// level is sent only for one-vs-N stages.
	/// </summary>
	public void SendEnterStageMsgByStageID(int iStageID, int rankLevel = 0)
	{
		m_fBattleStartTime = Time.realtimeSinceStartup;
		
		_curStageID = iStageID;
		
		CSCltPkgBody msgBody = new CSCltPkgBody();
		msgBody.construct((long)CS_CMD_TYPE.CS_CMD_BATTLE);
		msgBody.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN;
		msgBody.stBattle.stBattleData.construct((uint)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_BEGIN);
		msgBody.stBattle.stBattleData.stBattleBegin.dwPassID = (uint)_curStageID;
		RecordTableData<ResPassDesc> resPassDesc = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassDesc;

		ResPassDesc passDesc = resPassDesc.GetRecord(iStageID);
		if (passDesc == null)
		{
			return;
		}
		msgBody.stBattle.stBattleData.stBattleBegin.stBeginData.construct(passDesc.iPlayMode);
		if (passDesc.iPlayMode == (int)ResPlayMode.ONEVSN_MODE)
		{
			msgBody.stBattle.stBattleData.stBattleBegin.iPassType = (int)ResPlayMode.ONEVSN_MODE;
			msgBody.stBattle.stBattleData.stBattleBegin.stBeginData.stOneVsNMode.dwRankID = (uint)rankLevel;
		}

		INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
		networkSystem.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_BATTLE);
		
		Debug.Log("Send enter stage msg!!!");
	}

	/// <summary>
	/// Uses the play mode of the stage currently loaded, so the result depends on whether a fight
	/// is active.
	/// </summary>
	public void SendEnterStageMsgByMapID(int nMapCfgId)
	{
		SendEnterStageMsgByModeMapID(nMapCfgId, (ResPlayMode)PlayMode);
	}
	
	/// <summary>
	/// Endless-tower mode finds the stage by map config ID. Every other mode treats nMapCfgId as
	/// the stage ID itself. If stamina is below the stage's cost, the buy-power dialog opens and no
	/// request is sent.
	/// </summary>
	public void SendEnterStageMsgByModeMapID(int nMapCfgId, ResPlayMode playMode, int rankLevel = 0)
	{
		ResPassDesc passDesc = null;
		if (playMode == ResPlayMode.ENDLESS_TOWER_MODE)
		{
			passDesc = GetResPassByMapCfgID(nMapCfgId, playMode);
		}
		else
		{
			RecordTableData<ResPassDesc> resPassDesc = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassDesc;
			passDesc = resPassDesc.GetRecord(nMapCfgId);
		}
		
		if (passDesc == null)
		{
			return;
		}

		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

		if (playerSystem != null)
		{
			RoleData playerData = playerSystem.roleData;

			if (playerData.wTili < passDesc.iTiliCost)
			{

				BuyPower.OpenBuyPowerDiag(true);
				return;
			}
		}

		SendEnterStageMsgByStageID(passDesc.iID, rankLevel);
	}

	/// <summary>
	/// The count is cast to byte, so values above 255 wrap around. For example, 256 is sent as 0.
	/// </summary>
	public void SendStageSweepMsg(int iStageID, int count)
	{
		CSCltPkgBody msgBody = new CSCltPkgBody();
		msgBody.construct((long)CS_CMD_TYPE.CS_CMD_BATTLE);
		msgBody.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_SWEEP;
		msgBody.stBattle.stBattleData.construct((uint)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_SWEEP);
		CSBattleSweepC sweepData = msgBody.stBattle.stBattleData.stBattleSweep;
		sweepData.dwPassID = (uint)iStageID;
		sweepData.bSweepCount = (byte)count;
		INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
		networkSystem.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_BATTLE);
	}

	/// <summary>
	/// Handles battle replies from the server. A begin reply stores the factor value, darkens the
	/// screen, loads the stage stored by the enter request and records the start buffs. An end
	/// reply updates completion and finish counts and broadcasts the result. A sweep reply updates
	/// the finish count. A non-zero error code only shows a notice. The handler returns
	/// EVENT_CONTINUE on every path.
	/// </summary>
	private HandleEventReturns OnBattleCmd (EventBase eventBase)
	{
		CSSvrPkgBody svrPkg = eventBase.eventValue as CSSvrPkgBody;
		if (svrPkg != null)
		{
			CSBattleS battleMsg = svrPkg.stBattle;
			if (battleMsg.nEno == (short)ERROR_CODE.CS_CODE_NO_ERR)
			{
				if (battleMsg.chOp == (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN)
				{
					CSBattleBeginS battleBegin = battleMsg.stBattleData.stBattleBegin;
					if (battleBegin == null)
					{
						return HandleEventReturns.EVENT_CONTINUE;
					}

					// Kept so SendLeaveStageMsg can encrypt the score and kill count with it and
					// send it back.
					m_nFactorValue = battleBegin.nFactorValue;

					if (GUIControl.instance != null)
					{
						GUIControl.instance.ShowGUI(GUIState.SCREENDARKER, true);
					}

					GotoPoints(_curStageID);

					SetPointBuff(battleBegin.nBuffCount, battleBegin.astGetBuffList);

				}
				else if (battleMsg.chOp == (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END)
				{
					CSBattleEndS battleEnd = battleMsg.stBattleData.stBattleEnd;
					if (battleEnd == null)
					{
						return HandleEventReturns.EVENT_CONTINUE;
					}

					// Only a win adds or increments a completed-stage record. The finish count is
					// then overwritten with the server's total whatever the result.
					if (battleEnd.chResult == (sbyte)CS_BATTLE_RESULT_TYPE.CS_BATTLE_RESULT_TYPE_WIN)
					{
						AddCompleteStage((int)battleEnd.dwPassID);
					}
					
					if (IsFortMode() && CFortSystem.instance != null)
					{
						CFortSystem.instance.UpdateFortStatus(battleEnd.dwPassID, battleEnd.chResult);
					}
					
					Pass pass = GetPassInfoByID((int)battleEnd.dwPassID);
					if (pass != null)
					{
						pass.chFinishCount = (sbyte)battleEnd.nTotalSucCount;
					}
					
					Messenger.Broadcast<CSBattleEndS>("OnGetFightReslutData", battleEnd);
				}
				else if (battleMsg.chOp == (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_SWEEP)
				{
					CSBattleSweepS rsp = battleMsg.stBattleData.stBattleSweep;
					if (rsp == null)
					{
						return HandleEventReturns.EVENT_CONTINUE;
					}
					Pass pass = GetPassInfoByID((int)rsp.dwPassID);
					if (pass != null)
					{
						pass.chFinishCount = (sbyte)rsp.bFinishCount;
						Messenger.Broadcast("BattleSweepUpdate");
					}
				}
			}
			else
			{
				SysNotice.instance.AddNotice(battleMsg.nEno);
			}
		}

		return HandleEventReturns.EVENT_CONTINUE;
	}

	/// <summary>
	/// Replaces the start buffs with the first nBuffCount entries of buffs. The array must hold at
	/// least that many entries. A count of zero or less leaves the list empty.
	/// </summary>
	private void SetPointBuff(int nBuffCount, CSBuff[] buffs)
	{
		m_BattleBeginBuffs.Clear();
		if (nBuffCount <= 0)
		{
			return;
		}

		for (int i = 0; i < nBuffCount; i++)
		{
			m_BattleBeginBuffs.Add(buffs[i]);
		}
	}

	/// <summary>
	/// Builds and sends the battle-end report for the stage in _curStageID, then stops the
	/// in-battle guide and records the play time. The per-mode block and the gameSafe statistics
	/// both write into the same endData before it is sent.
	/// </summary>
	public void SendLeaveStageMsg(int result)
	{
		ResPassDesc passDesc = m_ResSystem.resPassDesc.GetRecord(_curStageID);
		if (passDesc == null)
		{
			return;
		}

		CSCltPkgBody msgBody = new CSCltPkgBody();
		msgBody.construct((long)CS_CMD_TYPE.CS_CMD_BATTLE);
		msgBody.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END;
		msgBody.stBattle.stBattleData.construct((uint)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
		
		CSBattleEndC endData = msgBody.stBattle.stBattleData.stBattleEnd;
		endData.dwPassID = (uint)_curStageID;
		endData.chResult = (sbyte)result;
		// Stars for the stage and stars for the current round are read from stageStars and
		// narrowed to sbyte.
		endData.chTrade = (sbyte)stageStars.GetStarInStage(0);
		endData.chCurTrade = (sbyte)stageStars.GetCurrRoundStar();
		endData.iScore = 0;
		endData.iPlayTime = (int)GameManager.instance.StagePlayTime;
		endData.nFactorValue = m_nFactorValue;
		endData.iPassType = passDesc.iPlayMode;

		switch (passDesc.iPlayMode)
		{
		case (int)ResPlayMode.ENDLESS_TOWER_MODE:
			endData.stEndData.construct((uint)endData.iPassType);
			EndlessScore scoreStr = EndlessFight.instance.CollectScores();
			// The endless score is sent encrypted with the factor value from the begin reply. The
			// plain score goes into iSecClientScore further down.
			endData.iScore = Common.EncryptInt(scoreStr.FightTotalScore, m_nFactorValue);
			endData.stEndData.stEndlessMode.iItemUsedInFightCount = m_ItemsUsedInBattle.Count;
			// The used items are copied in dictionary order from index 0. The count is sent beside
			// them, and the dictionary is cleared so the next fight starts empty.
			int i = 0;
			foreach (CSItemID csID in m_ItemsUsedInBattle.Values)
			{
				endData.stEndData.stEndlessMode.astItemUsedList[i] = csID;
				i++;
			}
			m_ItemsUsedInBattle.Clear();
			break;

		case (int)ResPlayMode.FORT_MODE:
			endData.stEndData.construct((uint)endData.iPassType);
			int[] fortDeadTankList = CFortSystem.instance.GetFortFightDeadTankList();
			endData.stEndData.stFortMode.iDieTankNum = fortDeadTankList.Length;
			endData.stEndData.stFortMode.DieTankID = fortDeadTankList;
			break;
		
		case (int)ResPlayMode.ONEVSN_MODE:
			endData.stEndData.stOneVsNMode = PVEData.GetFightDataForReport();
			break;
		}

		SecRoundEndFlow funnyData = endData.stFunnyData;

		CGameSafe gameSafe = CGameRoot.GetGameSystem<CGameSafe>();
		if (gameSafe != null)
		{
			Award award = gameSafe.GetAward();
			if (award != null)
			{
				funnyData.iInitialExp = award.iInitialExp;
				funnyData.iGetMoney2 = award.iGetMoney2;
			}
			
			Tank tank = gameSafe.GetTank();
			if (tank != null)
			{
				funnyData.iUserTankDPSMax = tank.iUserTankDPSMax;
				funnyData.iDodgeCount = tank.iDodgeCount;
			}
			
			Soldier soldier = gameSafe.GetSoldier();
			
			Base playerBase = gameSafe.GetBase();
			
			NormalTank normaleTank = gameSafe.GetNormalTank();
			
			Boss boss = gameSafe.GetBoss();
			// A non-zero GM boss-kill count replaces the recorded boss kill count before it is
			// copied into the report.
			if (GameManager.instance.GMKillBossNum > 0)
			{
				boss.iBossKillCount = GameManager.instance.GMKillBossNum;
			}
			if (boss != null)
			{
				funnyData.iBossCount = boss.iBossCount;
				funnyData.iBossKillCount = boss.iBossKillCount;
				funnyData.iEnemyBossScoreTotal = boss.iEnemyBossScoreTotal;
				funnyData.iEnemyBossScoreMax = boss.iEnemyBossScoreMax;
				funnyData.iEnemyBossScoreMin = boss.iEnemyBossScoreMin;

				// The encrypted boss kill count is written only when the endless-mode section is
				// not null.
				if (endData.stEndData.stEndlessMode != null)
				{
					endData.stEndData.stEndlessMode.iKillBossCount = Common.EncryptInt(boss.iBossKillCount, m_nFactorValue);
				}
			}
			
			Obstacle obstacle = gameSafe.GetObstacle();
			
			GoldBrick gold = gameSafe.GetGoldBrick();
			if (gold != null)
			{
				funnyData.iGoldScoreTotal = gold.iGoldScoreTotal;
				funnyData.iGoldCount = gold.iGoldCount;
				funnyData.iGoldScoreMax = gold.iGoldScoreMax;
				funnyData.iGoldScoreMin = gold.iGoldScoreMin;
			}
			
			Bomb bomb = gameSafe.GetBomb();
			if (bomb != null)
			{
				funnyData.iBombCount1 = bomb.iBombCount1;
				funnyData.iBombCount2 = bomb.iBombCount2;
				funnyData.iBombCount3 = bomb.iBombCount3;
				funnyData.iBombCount4 = bomb.iBombCount4;
				
				funnyData.iBombCDMax = bomb.iBombCDMax;
				funnyData.iBombCDMin = bomb.iBombCDMin;
				funnyData.iUserItem1MaxDamage = bomb.iUserItem1MaxDamage;
				funnyData.iUserItem1TotalDamage = bomb.iUserItem1TotalDamage;
			}
			
			BuffStuff buffstuff = gameSafe.GetBuffStuff();
			if (buffstuff != null)
			{
				funnyData.iStrengthenFireItemCount1 = buffstuff.iStrengthenFireItemCount1;
				funnyData.iStrengthenFireItemCount2 = buffstuff.iStrengthenFireItemCount2;
				funnyData.iStrengthenFireCount = buffstuff.iStrengthenFireCount;
				funnyData.iStrengthenFireTimeMax = buffstuff.iStrengthenFireTimeMax;
				funnyData.iStrengthenFireTimeMin = buffstuff.iStrengthenFireTimeMin;
				funnyData.iStrengthenFireTimeTotal = buffstuff.iStrengthenFireTimeTotal;
				
				funnyData.iSpeedPromoteItemCount1 = buffstuff.iSpeedPromoteItemCount1;
				funnyData.iSpeedPromoteItemCount2 = buffstuff.iSpeedPromoteItemCount2;
				funnyData.iSpeedPromoteCount = buffstuff.iSpeedPromoteCount;
				funnyData.iSpeedPromoteTimeMax = buffstuff.iSpeedPromoteTimeMax;
				funnyData.iSpeedPromoteTimeMin = buffstuff.iSpeedPromoteTimeMin;
				funnyData.iSpeedPromoteTimeTotal = buffstuff.iSpeedPromoteTimeTotal;
				funnyData.iSpeedPromotePercentMax = buffstuff.iSpeedPromotePercentMax;
				funnyData.iSpeedPromotePercentMin = buffstuff.iSpeedPromotePercentMin;
				
				funnyData.iEnemyFixedItemCount1 = buffstuff.iEnemyFixedItemCount1;
				funnyData.iEnemyFixedItemCount2 = buffstuff.iEnemyFixedItemCount2;
				funnyData.iEnemyFixedCount = buffstuff.iEnemyFixedCount;
				funnyData.iEnemyFixedTimeMax = buffstuff.iEnemyFixedTimeMax;
				funnyData.iEnemyFixedTimeMin = buffstuff.iEnemyFixedTimeMin;
				funnyData.iEnemyFixedTimeTotal = buffstuff.iEnemyFixedTimeTotal;
				
				funnyData.iInvincibleItemCount1 = buffstuff.iInvincibleItemCount1;
				funnyData.iInvincibleItemCount2 = buffstuff.iInvincibleItemCount2;
				funnyData.iInvincibleCount = buffstuff.iInvincibleCount;
				funnyData.iInvincibleTimeMax = buffstuff.iInvincibleTimeMax;
				funnyData.iInvincibleTimeMin = buffstuff.iInvincibleTimeMin;
				funnyData.iInvincibleTimeTotal = buffstuff.iInvincibleTimeTotal;
				
				funnyData.iWeaponAddItemCount1 = buffstuff.iWeaponAddItemCount1;
				funnyData.iWeaponAddItemCount2 = buffstuff.iWeaponAddItemCount2;
				funnyData.iWeaponAddCount = buffstuff.iWeaponAddCount;
				
				funnyData.iBaseShiledItemCount1 = buffstuff.iBaseShiledItemCount1;
				funnyData.iBaseShiledItemCount2 = buffstuff.iBaseShiledItemCount2;
				funnyData.iBaseShiledCount = buffstuff.iBaseShiledCount;
				
				funnyData.iBlastItemCount1 = buffstuff.iBlastItemCount1;
				funnyData.iBlastItemCount2 = buffstuff.iBlastItemCount2;
				funnyData.iBlastCount = buffstuff.iBlastCount;
				
				funnyData.iHealItemCount1 = buffstuff.iHealItemCount1;
				funnyData.iHealItemCount2 = buffstuff.iHealItemCount2;
				funnyData.iHealCount = buffstuff.iHealCount;
				
				funnyData.iBaseHealItemCount1 = buffstuff.iBaseHealItemCount1;
				funnyData.iBaseHealItemCount2 = buffstuff.iBaseHealItemCount2;
				funnyData.iBaseHealCount = buffstuff.iBaseHealCount;
			}

			AreaBulletCount areaBulletCount = gameSafe.GetAreaBulletCount();
			if (areaBulletCount != null)
			{
				funnyData.iUserTankBulletMax = areaBulletCount.iUserTankBulletMax;
				funnyData.iArea1BulletCount = areaBulletCount.iArea1BulletCount;
				funnyData.iArea2BulletCount = areaBulletCount.iArea2BulletCount;
				funnyData.iArea3BulletCount = areaBulletCount.iArea3BulletCount;
				funnyData.iArea4BulletCount = areaBulletCount.iArea4BulletCount;
				funnyData.iArea5BulletCount = areaBulletCount.iArea5BulletCount;
				funnyData.iArea6BulletCount = areaBulletCount.iArea6BulletCount;
				funnyData.iArea7BulletCount = areaBulletCount.iArea7BulletCount;
				funnyData.iArea8BulletCount = areaBulletCount.iArea8BulletCount;
				funnyData.iArea9BulletCount = areaBulletCount.iArea9BulletCount;
			}

			Stage stageData = gameSafe.GetStage();
			if (stageData != null)
			{
				funnyData.iRoundDistance = stageData.iRoundDistance;
				funnyData.iRoundStage = stageData.iRoundStage;
				funnyData.iCostMoney1 = stageData.iCostMoney1;
				funnyData.iCostMoney2 = stageData.iCostMoney2;
				funnyData.iPauseTime = stageData.iPauseTime;
				funnyData.iTimeUse = stageData.iTimeUse;
				funnyData.iBulletCount = stageData.iBulletCount;
				funnyData.iBulletClear = stageData.iBulletClear;
				funnyData.iSecInitialGold = stageData.iSecInitialGold;
				funnyData.iSecInitialExp = stageData.iSecInitialExp;
			}
		}
		
		//没有经过加密，布录算法计算
		funnyData.dwBattleID = (uint)m_nFactorValue;
		funnyData.tClientEndTime = (ulong)Common.GetCurrentUnixTimeStamp ();
		
		if (passDesc.iPlayMode == (int)ResPlayMode.ENDLESS_TOWER_MODE)
		{
			EndlessScore scoreStr = EndlessFight.instance.CollectScores();
			funnyData.iSecClientScore = scoreStr.FightTotalScore;
		}

		INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
		networkSystem.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_BATTLE);

		GameObject point = GameObject.Find("GameLogic Object");

		if (point != null)
		{
			GuideInBattle guideInBattle = point.GetComponent<GuideInBattle>();

			if (guideInBattle != null)
			{
				guideInBattle.OnDestroy();
			}
		}
		// Runs after the report is sent, so the play time it writes to the stage statistics is not
		// part of this message.
		CollectStageStaticsData();
		Debug.Log("Send leave stage msg!!!");
	}

	/// <summary>
	/// Play time in milliseconds since the last enter request. For example, a start at 10.0 s and
	/// an end at 75.5 s gives 65500.
	/// </summary>
	void CollectStageStaticsData()
	{
		Stage stage = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
		stage.iTimeUse = (int)(Time.realtimeSinceStartup * 1000 - m_fBattleStartTime * 1000);
	}
	
	/// <summary>
	/// Adds the used amount to an existing entry. The instance ID is looked up only on the item's
	/// first use. Two calls with 2 and 3 for the same item give wNum 5, and counts above 65535
	/// wrap.
	/// </summary>
	public void SetBattleUseItem(int iItemID, int iNum, float fTime)
	{
		if (m_ItemsUsedInBattle.ContainsKey(iItemID))
		{
			m_ItemsUsedInBattle[iItemID].wNum += (ushort)iNum;
		}
		else
		{
			int iInstID = (int)CItemSystem.instance.GetInstIDByResID(iItemID);
			CSItemID csID = new CSItemID();
			csID.iInstID = iInstID;
			csID.iResID = iItemID;
			csID.wNum = (ushort)iNum;
			m_ItemsUsedInBattle.Add(iItemID, csID);
		}
	}
	
	/// <summary>
	/// Returns 0 for an item that has not been used in this fight.
	/// </summary>
	public int GetBattleUseItem(int iItemID)
	{
		if (m_ItemsUsedInBattle.ContainsKey(iItemID))
		{
			return m_ItemsUsedInBattle[iItemID].wNum;
		}
		return 0;
	}

	/// <summary>
	/// Rebuilds both completed lists from the server's pass list. IDs whose millions part is 2 go
	/// to the common list and 3 to the elite list, and all others are dropped. Both lists are then
	/// sorted by ascending ID, which FindLastPlayed relies on to find the highest completed stage.
	/// </summary>
	public void InitStageData(DBPass pass)
	{
		m_ComPassList.Clear();
		m_ElitePassList.Clear();

		int chapterID = 0;
		for (int i = 0; i < pass.bComPassNum; i++)
		{
			chapterID = (int)(pass.astComPassList[i].dwPassID / 1000000);
			if (chapterID == 2)
			{
				m_ComPassList.Add(pass.astComPassList[i]);
			}
			else if (chapterID == 3)
			{
				m_ElitePassList.Add(pass.astComPassList[i]);
			}
		}

		m_ComPassList.Sort(CompareByPassID);
		m_ElitePassList.Sort(CompareByPassID);

		stageStars.UpdateStarsFromServer(m_ComPassList);
		stageStars.UpdateStarsFromServer(m_ElitePassList);
	}

	/// <summary>
	/// Normal-mode stages go to the common list and boss-mode stages to the elite list, and other
	/// modes are ignored. An existing record is incremented. A new record gets a count of 1 and is
	/// appended at the end.
	/// </summary>
	private void AddCompleteStage(int stageId)
	{
		ResPassDesc passDesc = m_ResSystem.resPassDesc.GetRecord(stageId);
		if (passDesc == null)
		{
			return;
		}

		List<Pass> passList = null;

		if (passDesc.iPlayMode == (int)ResPlayMode.NORMAL_MODE)  // 普通
		{
			passList = m_ComPassList;
		}
		else if (passDesc.iPlayMode == (int)ResPlayMode.BOSS_MODE)  // 精英
		{
			passList = m_ElitePassList;
		}
		else
		{
			return;
		}

		if (passList != null)
		{
			bool bHadRecord = false;
			for (int i = 0; i < passList.Count; i++)
			{
				if (passList[i].dwPassID == stageId)
				{
					passList[i].chFinishCount++;
					bHadRecord = true;
					break;
				}
			}

			if (!bHadRecord)
			{
				Pass newPass = new Pass();
				newPass.dwPassID = (uint)stageId;
				newPass.chFinishCount = 1;

				passList.Add(newPass);
			}
		}
	}

	/// <summary>
	/// Any record counts as completed, whatever its finish count.
	/// </summary>
	public bool IsStageCompleted(int stageId)
	{
		for (int i = 0; i < m_ComPassList.Count; ++i)
		{
			if (m_ComPassList[i].dwPassID == stageId)
			{
				return true;
			}
		}

		for (int i = 0; i < m_ElitePassList.Count; ++i)
		{
			if (m_ElitePassList[i].dwPassID == stageId)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Searches the elite list first, so an ID present in both lists returns the elite entry.
	/// </summary>
	public Pass GetPassInfoByID(int passId)
	{
		for (int i = 0; i < m_ElitePassList.Count; ++i)
		{
			if (m_ElitePassList[i].dwPassID == passId)
			{
				return m_ElitePassList[i];
			}
		}

		for (int i = 0; i < m_ComPassList.Count; ++i)
		{
			if (m_ComPassList[i].dwPassID == passId)
			{
				return m_ComPassList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Boss-mode stages allow the daily enter limit minus the finish count, clamped at 0. For
	/// example, a limit of 3 with 1 finish gives 2. All other modes return 10.
	/// </summary>
	public int GetStageMultSweepTimes(int stageId)  // 每关反复可以扫荡多少次
	{
		ResPassDesc res = GetPassDescRes(stageId);
		
		if (res == null)
		{
			return 0;
		}

		if (res.iPlayMode == (int)ResPlayMode.BOSS_MODE)
		{
			int finishCount = 0;
			Pass pass = GetPassInfoByID(stageId);
			if (pass != null)
			{
				finishCount = pass.chFinishCount;
			}

			int leftTimes = res.chDailyEnterLimit - finishCount;
			if (leftTimes < 0)
			{
				leftTimes = 0;
			}
			return leftTimes;
		}
		else
		{
			return 10;
		}
	}

	public string GetStageName(int stageId)
	{
		ResPassDesc stage = m_ResSystem.resPassDesc.GetRecord(stageId);
		if (stage != null)
		{
			return Common.UTF8ByteToString(stage.szName);
		}

		return string.Empty;
	}

	public bool IsInEndlessTower()
	{
		return PlayMode == (int)ResPlayMode.ENDLESS_TOWER_MODE;
	}
	
	public bool IsInSteelMode()
	{
		return PlayMode == (int)ResPlayMode.ONEVSN_MODE;
	}
	
	/// <summary>
	/// Reads m_selPlayMode rather than the current stage config, unlike the two checks above.
	/// </summary>
	public bool IsFortMode()
	{
		return m_selPlayMode == (int)ResPlayMode.FORT_MODE;
	}

	/// <summary>
	/// Groups every stage config by chapter and mode, then sorts each group by map config ID. Null
	/// records are skipped.
	/// </summary>
	private void OnInitChapterStageDict()
	{
		m_ChapterStageDict.Clear();
		int CountNum = m_ResSystem.resPassDesc.GetCount();
		for (int i = 0; i < CountNum; i++)
		{
			var pd = m_ResSystem.resPassDesc.GetRecordByIndex(i);
			if (pd == null)
			{
				continue;
			}
			int key = GetDictKeyByChapterIDAndMode(pd.iChapterID, pd.iPlayMode);
			if (!m_ChapterStageDict.ContainsKey(key))
			{
				m_ChapterStageDict.Add(key, new List<int>());
			}
			m_ChapterStageDict[key].Add(pd.iID);
		}

		foreach (int cid in m_ChapterStageDict.Keys)
		{
			var list = m_ChapterStageDict[cid];
			list.Sort(CompareByMapCfgID);
		}
	}

	/// <summary>
	/// Keys stay distinct only while chapter IDs are below 1000. GetStageChapterRes builds its key
	/// with the same formula.
	/// </summary>
	private int GetDictKeyByChapterIDAndMode(int iChapterID, int iPlayMode)
	{
		return iChapterID + iPlayMode * 1000;
	}

	/// <summary>
	/// Returns the stored list itself, so callers that change it change the dictionary. It returns
	/// null for an unknown chapter.
	/// </summary>
	public List<int> GetStageListByChapterID(int iChapterID, int iPlayMode)
	{
		int key = GetDictKeyByChapterIDAndMode(iChapterID, iPlayMode);
		if (m_ChapterStageDict.ContainsKey(key))
		{
			return m_ChapterStageDict[key];
		}
		return null;
	}

	public ResPassDesc GetPassDescRes(int iStageID)
	{
		return m_ResSystem.resPassDesc.GetRecord(iStageID);
	}

	public ResStageChapter GetStageChapterRes(int iChapID, int iPlayMode)
	{
		int iChapKey = iChapID + iPlayMode * 1000;
		return m_ResSystem.resStageChapter.GetRecord(iChapKey);
	}
	/// <summary>
	/// 得到下个关卡的ID
	/// </summary>
	/// <returns>大于0表示下个关卡是可以进入的，0则不能进入</returns>
	public int GetNextStageID()
	{
		ResPassDesc nextDesc = GetPassDescRes(_curStageID + 1);
		if (nextDesc != null)
		{
			return _curStageID + 1;
		}

		int curChapter = _curStageID / 10000;
		int curPos = (_curStageID / 100) % 100;

		// 跳转到下个章节
		int nextChapterId = curChapter * 10000 + (curPos + 1) * 100 + 1;
		nextDesc = GetPassDescRes(nextChapterId);
		if (nextDesc != null)
		{
			return nextChapterId;
		}

		return 0;
	}

	/// <summary>
	/// For 2010310 the chapter is (20103 % 100) = 3. GetStageIndexByID gives 10.
	/// </summary>
	public int GetChapterIDByStageID(int iStageID)
	{
		return (iStageID / 100) % 100;
	}

	public int GetStageIndexByID(int iStageID)
	{
		return iStageID % 100;
	}

	/// <summary>
	/// If either stage config is missing, the two are treated as equal, so their order is left to
	/// List.Sort.
	/// </summary>
	private int CompareByMapCfgID(int a, int b)
	{
		ResPassDesc passa = GetPassDescRes(a);
		ResPassDesc passb = GetPassDescRes(b);

		if (passa == null || passb == null)
		{
			return 0;
		}

		if (passa.iPassMapCfgID < passb.iPassMapCfgID)
		{
			return -1;
		}
		else if (passa.iPassMapCfgID > passb.iPassMapCfgID)
		{
			return 1;
		}
		return 0;
	}

	private int CompareByPassID(Pass a, Pass b)
	{
		if (a.dwPassID < b.dwPassID)
		{
			return -1;
		}
		else if (a.dwPassID > b.dwPassID)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// A missing stage or chIfOpen of 1 blocks play even when every stage is unlocked. Otherwise
	/// every condition must pass.
	/// </summary>
	public bool CanStagePlay(int iStageID)
	{
		ResPassDesc passDesc = GetPassDescRes(iStageID);
		
		if (passDesc == null || passDesc.chIfOpen == 1)
		{
			return false;
		}

		if (m_bUnlockAllStage)
		{
			return true;
		}

		for (int i = 0; i < passDesc.astPassCond.Length; i++)
		{
			ResPassCond cond = passDesc.astPassCond[i];
			if (CheckPassCond(cond) == false)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 判断这个关卡是否可以玩，如果不能玩，就打印挡住你的第一个条件。
	/// 已知问题：只打印第一个catch并return的条件，而不是所有条件。
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance can stage play the specified iStageID msg; otherwise, <c>false</c>.
	/// </returns>
	public bool CanStagePlay(int iStageID, out string msg)
	{
		msg = string.Empty;

		ResPassDesc passDesc = GetPassDescRes(iStageID);

		if (passDesc == null || passDesc.chIfOpen == 1)
		{
			msg = "此关卡已被关闭";
			return false;
		}

		if (m_bUnlockAllStage)
		{
			return true;
		}

		// Stops at the first failing condition, so msg describes only that one.
		for (int i = 0; i < passDesc.astPassCond.Length; i++)
		{
			ResPassCond cond = passDesc.astPassCond[i];
			if (CheckPassCond(cond) == false)
			{
				if (cond.bCondType == (int)ResPassCondType.RES_PASS_COND_PRE_PASS)
				{
					if (passDesc.iPlayMode == (int)ResPlayMode.NORMAL_MODE
					    || passDesc.iPlayMode == (int)ResPlayMode.BOSS_MODE)
					{
						// For 2010310 the chapter is 3 and the stage is 10. The quotient 201 is
						// below 300, so the stage is labelled common. Stage 10 produces a chapter
						// message, and any other stage produces a stage message.
						int chapterFloor = Mathf.FloorToInt((cond.iCondValue % 10000) / 100) ;
						int storyStage = (cond.iCondValue % 100);
						string passType = (cond.iCondValue / 10000 < 300) ? "普通" : "精英";
						if (storyStage == 10)
						{
							msg = "通过" + passType + "第" + chapterFloor + "章解锁";
						}
						else
						{
							msg = "通过" + passType + "第" + storyStage + "关解锁";
						}
					}
				}
				else if (cond.bCondType == (int)ResPassCondType.RES_PASS_COND_LEVEL)
				{
					msg = "指挥官等级达到" + cond.iCondValue + "级解锁";
				}
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Only pre-pass conditions are checked, and they need the named stage to be completed. Every
	/// other condition type returns true.
	/// </summary>
	public bool CheckPassCond(ResPassCond passCond)
	{
		if (passCond.bCondType == (int)ResPassCondType.RES_PASS_COND_PRE_PASS)
		{
			return IsStageCompleted(passCond.iCondValue);
		}

		return true;
	}

	/// <summary>
	/// Takes the chapter name from the first stage in the sorted chapter list, and returns empty
	/// for an unknown chapter.
	/// </summary>
	public string GetChapterNameByID(int iChapterID, int iPlayMode = 1)
	{
		List<int> stageLst = instance.GetStageListByChapterID(iChapterID, iPlayMode);
		if (stageLst == null)
		{
			return String.Empty;
		}
		ResPassDesc passDesc = m_ResSystem.resPassDesc.GetRecord(stageLst[0]);
		if (passDesc != null)
		{
			return Common.UTF8ByteToString(passDesc.szChapterName);
		}

		return string.Empty;
	}

	/// <summary>
	/// One-vs-N, fort and endless modes return to the main scene with their own GUI state. Other
	/// modes open stage select at the current or next stage. The current stage info is cleared at
	/// the end, so IsInFight then returns false.
	/// </summary>
	public void OpenMainSceneStageDlg(bool moveNext)
	{
		if (!IsInEndlessTower())
		{
			if (PlayMode == (int)ResPlayMode.ONEVSN_MODE)
			{
				GUIManager.instance.m_nextGUIState = GUIState.STEELARENA;
				Application.LoadLevel("MainScene");
			}
			else if (IsFortMode())
			{
				GUIManager.instance.m_nextGUIState = GUIState.FORT;
				Application.LoadLevel("MainScene");
			}
			else
			{
				int nSelStageID = -1;
				if (moveNext)
				{
					nSelStageID = GetNextStageID();
				}
				else
				{
					nSelStageID = _curStageID;
				}

				OpenStageSelect(nSelStageID, -1);
			}
		}
		else
		{
		    GUIManager.instance.m_nextGUIState = GUIState.ENDLESS;
			Application.LoadLevel("MainScene");
		}

		AudioManager.instance.SetBackgroundMusic((int)AudioManager.BGM_TYPE.AUTO);
		_curPlayingStageInfo = null;
	}

	/// <summary>
	/// Sets the play mode from the stage ID's millions part, where 2 means normal and 3 means boss.
	/// The scene load is delayed by 0.1 s. Invoke calls GotoStageSelect by name, so renaming that
	/// method breaks the call.
	/// </summary>
	public void OpenStageSelect(int moveToStage, int selectedStage)
	{
		m_MoveToStageID = moveToStage;
		m_SelectedStageID = selectedStage;

		if (m_MoveToStageID > 0)
		{
			int chapterKey = m_MoveToStageID / 1000000;
			if (chapterKey == 2)
			{
				m_selPlayMode = (int)ResPlayMode.NORMAL_MODE;
			}
			else if (chapterKey == 3)
			{
				m_selPlayMode = (int)ResPlayMode.BOSS_MODE;
			}
		}
		
		Invoke("GotoStageSelect", 0.1f);
	}

	/// <summary>
	/// Moves to and selects the stage FindLastPlayed returns for the given mode.
	/// </summary>
	public void OpenStageSelect(int playMode)
	{
		m_MoveToStageID = FindLastPlayed(playMode);
		m_SelectedStageID = m_MoveToStageID;
		if (m_MoveToStageID > 0)
		{
			int chapterKey = m_MoveToStageID / 1000000;
			if (chapterKey == 2)
			{
				m_selPlayMode = (int)ResPlayMode.NORMAL_MODE;
			}
			else if (chapterKey == 3)
			{
				m_selPlayMode = (int)ResPlayMode.BOSS_MODE;
			}
		}
		
		Invoke("GotoStageSelect", 0.1f);
	}

	void GotoStageSelect()
	{
		Application.LoadLevel("StageSelect");
	}

	public void ResetStageAfterOpened()
	{
		m_MoveToStageID = -1;
		m_SelectedStageID = -1;
	}

	/// <summary>
	/// Mode 0 checks both lists, 1 checks only common and 5 checks only elite. From the highest
	/// completed ID it takes the next stage, or the first stage of the next chapter after stage 10.
	/// For example, 2010305 gives 2010306 and 2010310 gives 2010401. If that stage cannot be
	/// played, it returns the highest completed ID itself, or 0 when none exists.
	/// </summary>
	public int FindLastPlayed(int playMode = 0)
	{
		int lastPlayChapter;
		int passLength = 0;
		int chapterKey, storkKey;
		if (playMode == 0 || playMode == 1)
		{
			passLength = m_ComPassList.Count;
			if (passLength > 0)
			{
				lastPlayChapter = (int)m_ComPassList[passLength - 1].dwPassID;
				chapterKey = Mathf.FloorToInt((lastPlayChapter % 10000) / 100) ;
				storkKey = lastPlayChapter % 100;
				if (storkKey < 10)
				{
					lastPlayChapter++;						
				}
				else
				{
					lastPlayChapter = lastPlayChapter / 10000 * 10000 + (chapterKey + 1) * 100 + 1;	
				}
				
				if (CanStagePlay(lastPlayChapter))
				{
					return lastPlayChapter;
				}
			}
		}

		if (playMode == 0 || playMode == 5)
		{
			passLength = m_ElitePassList.Count;

			if (passLength > 0)
			{
				lastPlayChapter = (int)m_ElitePassList[passLength - 1].dwPassID;
				chapterKey = Mathf.FloorToInt((lastPlayChapter % 10000) / 100) ;
				storkKey = lastPlayChapter % 100;
				if (storkKey < 10)
				{
					lastPlayChapter++;						
				}
				else
				{
					lastPlayChapter = lastPlayChapter / 10000 * 10000 + (chapterKey + 1) * 100 + 1;	
				}

				if (CanStagePlay(lastPlayChapter))
				{
					return lastPlayChapter;
				}
			}
			else if (CanStagePlay(3010101))
			{
				return 3010101;
			}

		}

		// Fallback when no next stage can be played. Mode 0 takes this branch, so the else-if
		// below is reached only for mode 5.
		if (playMode == 0 || playMode == 1)
		{
			passLength = m_ComPassList.Count;
		    if (passLength > 0)
		    {
				return (int)m_ComPassList[passLength - 1].dwPassID;
		    }
		}
		else if (playMode == 0 || playMode == 5)
		{
			passLength = m_ElitePassList.Count;
		    if (passLength > 0)
		    {
				return (int)m_ElitePassList[passLength - 1].dwPassID;
		    }
		}
		

		return 0;
	}

}
