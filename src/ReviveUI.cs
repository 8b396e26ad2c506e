/*
 * Runs the revive offer: on enable it starts a 5-second real-time countdown and shows the
 * remaining revives and the normal revive price. Each button sends a revive request carrying how
 * many revives of that kind were already used. The server reply arrives through onRevive, which
 * updates the counters and revives the tank, or ends the game on refusal. The game also ends when
 * the countdown runs out or the panel is closed.
 */
using UnityEngine;

public class ReviveUI : MonoBehaviour
{	
	const int m_iRevTimeLimit = 5;	//复活时间

	public UILabel RevCountLab; 		//显示剩余复活次数的标签

	public UILabel NormalNeedDiamondNum;		//普通复活所需钻石数量
	public UILabel RevTickLab;
	float m_fRevEndTick;

	public int ReviveCount { get { return m_iRevCount; } }
	bool m_bGameOver = false;
	[HideInInspector]
	public int m_NormalUseTimes;		//已使用普通复活次数
	[HideInInspector]
	public int m_StrongUseTimes;		//已使用强力复活次数

	/// <summary>
	/// Starts at 3 and drops by one for each revive the server accepts, and it also selects the
	/// price shown in OnEnable.
	/// </summary>
	int m_iRevCount = 3;

	int[] m_normalNeedDiamondNum = new int[] {20, 40, 60};

	void Start() {
		m_iRevCount = 3;
		m_NormalUseTimes = 0;
		m_StrongUseTimes = 0;

		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		eventDispatcher.RegistEventListener ((int)EEventType.Revive, onRevive);
	}

	void OnDestroy() {
		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		eventDispatcher.UnRegistEventListener ((int)EEventType.Revive, onRevive);
	}

	void Update()
	{
		OnReviveTick();
	}

	void OnEnable() {
		// realtimeSinceStartup does not depend on Time.timeScale, so the countdown uses wall-clock
		// seconds.
		m_fRevEndTick = Time.realtimeSinceStartup + m_iRevTimeLimit;

		if (RevCountLab != null) {
			RevCountLab.text = m_iRevCount.ToString();
		}

		if (NormalNeedDiamondNum != null) {
			// The price index is 3 minus the revives left, clamped to 0..2: 3 left shows 20, 2
			// shows 40, and 1 or 0 shows 60.
			NormalNeedDiamondNum.text = m_normalNeedDiamondNum[MathEx.Clamp (3 - m_iRevCount, 0, 2)].ToString();
		}
	}

	// 普通复活按钮
	public void OnNormalRevive() {
		// The panel hides at once, and onRevive handles the outcome when the server replies.
		SendReviveMsg((byte)cs.ReviveTankType.TANK_NORMAL_TYPE,(sbyte)m_NormalUseTimes);
		gameObject.SetActive(false);
	}

	// 强力复活按钮
	public void OnStrongRevive() {
		SendReviveMsg((byte)cs.ReviveTankType.TANK_ENHANCED_TYPE, (sbyte)m_StrongUseTimes);
		gameObject.SetActive(false);
	}
	
	public void OnClickCloseBtn() {
		GameManager.instance.GameOver(true);
		m_bGameOver = true;
		GameManager.instance.PauseGame (false);
		gameObject.SetActive( false);
	}

	HandleEventReturns onRevive(EventBase eventBase)
	{
		cs.CSSvrPkgBody svrBody = eventBase.eventValue as cs.CSSvrPkgBody;

		if (svrBody != null) {
			cs.CSBattleS stBattleS = svrBody.stBattle;
			GameManager.instance.PauseGame (false);

			// On success, types 0 and skill are ignored. Normal and enhanced each increase their
			// own use counter, and every type not ignored uses up one revive and respawns the
			// tank.
			if(stBattleS.nEno == 0)
			{
				if( stBattleS.chOp == (sbyte)cs.CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE  )
				{
					if (stBattleS.stBattleData.stRevive.bType == 0 || stBattleS.stBattleData.stRevive.bType == (byte)cs.CS_BATTLE_REVIVE_TYPE.CS_BATTLE_REVIVE_TYPE_SKILL) {
						return HandleEventReturns.EVENT_END;			//未使用复活数据,引导技能复活不作处理
					} else if (stBattleS.stBattleData.stRevive.bType == (byte)cs.ReviveTankType.TANK_NORMAL_TYPE) {
						m_NormalUseTimes++;
					} else if(stBattleS.stBattleData.stRevive.bType == (byte)cs.ReviveTankType.TANK_ENHANCED_TYPE){
						m_StrongUseTimes++;
					}

					m_iRevCount--;
					PlayerTankCreate.instance.ReviveTank(stBattleS.stBattleData.stRevive.bType);
					return HandleEventReturns.EVENT_END;
				}
			}
			else if (stBattleS.nEno == (short)cs.ERROR_CODE.CS_CODE_BATTLE_REACH_MAX_REVIVE_NUM || stBattleS.nEno == (short)cs.ERROR_CODE.CS_CODE_BATTLE_REVIVE_MONEY_LESS)//红钻不足  服务器直接在扣钱前检查后直接告知失败
			{
				GameManager.instance.GameOver(true);
				return HandleEventReturns.EVENT_END;
			}
		}

		return HandleEventReturns.EVENT_CONTINUE;
	}

	static int mLastTimeTick = -1;

	void OnReviveTick()
	{
		if (RevTickLab != null) {
			// After a game over, whether from timeout or the close button, the countdown stops
			// updating.
			if(m_bGameOver)
				return;
			// Remaining time is rounded up, and mLastTimeTick lets the label, animation and sound
			// fire only when the whole-second value changes. Example with the end at t = 105: at t
			// = 100.2 it shows 5, at t = 105.4 it rounds to 0 and still shows 0, and the game ends
			// once t reaches 106 and the value becomes -1.
			int timeNow = (int) Mathf.Ceil(m_fRevEndTick - Time.realtimeSinceStartup);

			if (timeNow >= 0){
			
				if ( mLastTimeTick != timeNow){
					RevTickLab.text = timeNow.ToString();
					mLastTimeTick = timeNow;

					RevTickLab.animation.Play("ReliveTimeTick");

					PlayCountDownAudio();
				}
			}
			else{
				if ( GameManager.instance != null ){
					GameManager.instance.GameOver(true);
					m_bGameOver = true;
					GameManager.instance.PauseGame (false);
				}
			}
		}
	}

	public void SendReviveMsg(byte type, sbyte reviveTimes, int skillID = 0, int iRaderID = 0)
	{
		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody ();
		pkg.construct ((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	
		pkg.stBattle.chOp = (sbyte)cs.CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE;
		pkg.stBattle.stBattleData.construct((long)cs.CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE);		//3 表示复活的结构体
		pkg.stBattle.stBattleData.stRevive.bType = type;
		cs.CSBattleReviveDataC reviveData = new cs.CSBattleReviveDataC();
		// Only one sub-structure is filled: normal, enhanced, or, for any other type, the skill
		// data carrying skillID and iRaderID.
		if (type == (byte)cs.ReviveTankType.TANK_NORMAL_TYPE) {
			cs.CSBattleNormalReviveData normalReviveData = new cs.CSBattleNormalReviveData();
			normalReviveData.chReviveNum = reviveTimes;
			reviveData.stNormalReviveData = normalReviveData;
		} else if (type == (byte)cs.ReviveTankType.TANK_ENHANCED_TYPE) {
			cs.CSBattleEnhancedReviveData enhancedReviveData = new cs.CSBattleEnhancedReviveData();
			enhancedReviveData.chReviveNum = reviveTimes;
			reviveData.stEnhancedReviveData = enhancedReviveData;
		} else {
			cs.CSBattleSkillReviveData skillReviveData = new cs.CSBattleSkillReviveData();
			skillReviveData.chReviveNum = reviveTimes;
			skillReviveData.iSkillID = skillID;
			skillReviveData.iRaiderID = iRaderID;
			reviveData.stSkillReviveData = skillReviveData;
		}
		pkg.stBattle.stBattleData.stRevive.stReviveData = reviveData;

		INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
		networkSystem.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
	}

	public void PlayCountDownAudio ()
	{
		AudioManager.instance.PlayEffectSoundByType( ClipType.COUNTDOWN ); 
	}
}
