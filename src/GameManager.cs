//////////////////////////////////////////////////////////////////////
// file: GameManager.cs
// desc: 游戏管理 
//////////////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections.Generic;
using cs;
using conf;

/// <summary>
///  游戏管理器，处理关卡结束、暂停、登出与击杀统计
/// </summary>
public class GameManager : MonoBehaviour
{
    // 全局实例指针
    public static GameManager instance;
    // 是否处于暂停状态
    public bool m_bPaused = false;
    // 是否需要生成己方坦克，用于传送点
    [Tooltip("是否需要生成己方坦克，用于传送点")]
    public bool m_bAutoMakeSelf = true;
    // 是否是第一次切换场景，用于传送点切场景己方坦克不销毁
    [Tooltip("是否是第一次切换场景，用于传送点切场景己方坦克不销毁")]
    public bool m_bIsFirstChgMap = true;
    // 上次切换场景的时间，用于传送点控制频率
    [Tooltip("上次切换场景的时间，用于传送点控制频率")]
    public float m_fLastChgMapTime = 0.0f;

    /// <summary>
    /// Set by GameOver and GameOverImm from TimerTick.time truncated to whole seconds, and to 0
    /// when no TimerTick exists. It is exposed through StagePlayTime.
    /// </summary>
    private float m_fStagePlayTime = 0;  // 关卡耗时

    /// <summary>
    /// Accumulates scaled deltaTime, so it stops advancing while PauseGame holds timeScale at 0.
    /// </summary>
    private float playTime;      // 战斗开始到目前为止消耗的时间
    /// <summary>
    /// Counts every destroyed Enemy-tagged tank, including those with no TankBase. The getters
    /// return this total for any type or conveyor type of 0 or less.
    /// </summary>
    public int m_killedEmenyCount = 0;  // 击杀敌人数目
    //
    private bool m_isVictory = false;    // 游戏胜负标志

    // 击杀的坦克数量
    private System.Collections.Generic.Dictionary<int, int> m_KilledTanksOfType = null;
    /// <summary>
    /// Kill counts keyed by TankBase.iConveyorType. Like the per-type map, it gains an entry on the
    /// first kill of each key.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, int> m_KilledTanks4Transfer = null;
    // [0]是全部
    private int [] m_KilledTank = new int[4];
    private float m_GameTimeCounter = 0.0f;

    public float StagePlayTime{ get { return m_fStagePlayTime; } }
    public float GameTimeCounter { get { return m_GameTimeCounter; } set { m_GameTimeCounter = value; } }

    // pause trigger
    public event PauseHandler onPauseGame;
    /// <summary>
    /// Receives the new paused state. It is raised before m_bPaused and Time.timeScale change.
    /// </summary>
    public delegate void PauseHandler(bool paused);

    public int GMKillBossNum = 0;
    /// <summary>
    /// Real time in seconds when the pause began. It is unaffected by timeScale, so the resume
    /// branch can measure how long the game was frozen.
    /// </summary>
    private float m_fPauseStartTime = 0.0f;
    // 玩家自动结束
    private bool m_IsEndByPlayer = false;

    // 复活buff
    [Tooltip("复活buff")]
    public int ReviveBuffID = 15;

    private bool m_bIsGameOver = false;
    public bool IsGameOver { get { return m_bIsGameOver; } }

    /// <summary>
    /// The first manager becomes the instance and survives scene loads. Later copies destroy
    /// themselves and stop before touching any state.
    /// </summary>
    void Awake()
    {

        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        m_isVictory = false;
        m_bIsGameOver = false;
        // Both maps must exist before ResetKilledTank, which calls Clear on them.
        m_KilledTanksOfType = new System.Collections.Generic.Dictionary<int, int>();
        m_KilledTanks4Transfer = new System.Collections.Generic.Dictionary<int, int>();
        ResetKilledTank();
    }

    void Start()
    {
        EventDispatcher dis = CGameRoot.GetGameSystem<EventDispatcher>();
        // Server misc responses are routed to OnMiscCmd.
        dis.RegistEventListener((int)EventDef.EVENT_SVR_MISC_RSP, OnMiscCmd);
    }

    HandleEventReturns OnMiscCmd(EventBase eventBase)
    {
        CSSvrPkgBody misc = eventBase.eventValue as CSSvrPkgBody;
        if(misc == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

         CSMiscS bdy = misc.stMisc;
        // Only a successful token-expiry operation logs the player out. Every event returns
        // EVENT_CONTINUE so other listeners still see it.
        if (0 == bdy.nEno && (int)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_TOKEN_EXPIRE == bdy.chOp)
        {
            Logout();
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    /// <summary>
    /// Steps run in order: tell the player system, log out of the account service, disconnect the
    /// network if present, then load the Login scene and set the background music.
    /// </summary>
    public void Logout()
    {
        //发送玩家下线消息
        CPlayerSystem.instance.LogOut();

        //yyb注销
        Apollo.ApolloAccountService.Instance.Logout();

        // 只有这样子没有叹号出现
        INetworkSystem msgSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (msgSystem != null)
        {
            msgSystem.Disconnect();
        }
        Application.LoadLevel("Login");
        AudioManager.instance.SetBackgroundMusic(0);
    }



    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    // 场景加载时需要调用
    public void InitPoint()
    {
        // Clears only the end-of-stage flags and pause start. Kill counters are left to
        // ResetKilledTank.
        m_IsEndByPlayer = false;
        m_isVictory = false;
        m_bIsGameOver = false;
        m_fPauseStartTime = 0;
    }

    public bool isVictory()
    {
        return m_isVictory;
    }

    public int[] GetAllTypeKilledTank()
    {
        // Returns the live array itself, so a caller that writes to it changes the counters.
        return m_KilledTank;
    }

    public void ResetKilledTank()
    {
        // Clears the first TARGET_TYPE_MAX slots of the four-slot array. OnTankDestroyed only ever
        // increments the ET_TOTAL slot.
        for (int i = 0; i < (int)TargetType.TARGET_TYPE_MAX; i++)
        {
            m_KilledTank[i] = 0;
        }
        m_KilledTanksOfType.Clear();
        m_KilledTanks4Transfer.Clear();
        m_killedEmenyCount = 0;
    }

    public int GetKilledTankNumOfType(int iType)
    {
        // A type of 0 or less means "all enemies". For example, GetKilledTankNumOfType(0) returns
        // m_killedEmenyCount.
        if (iType <= 0)
        {
            return m_killedEmenyCount;
        }

        if (!m_KilledTanksOfType.ContainsKey(iType))
        {
            return 0;
        }
        return m_KilledTanksOfType[iType];
    }

    private void AddKilledTankOfType(int iType, int nNum)
    {
        if (!m_KilledTanksOfType.ContainsKey(iType))
        {
            m_KilledTanksOfType.Add(iType, 0);
        }
        // The entry is created at 0 first, so the first kill of type 3 leaves {3: 1}.
        m_KilledTanksOfType[iType] += nNum;
    }

    public int GetKilledTankNum4Conveyor(int iConveyorType)
    {
        if (iConveyorType <= 0)
        {
            return m_killedEmenyCount;
        }

        if (!m_KilledTanks4Transfer.ContainsKey(iConveyorType))
        {
            return 0;
        }
        return m_KilledTanks4Transfer[iConveyorType];
    }

    private void AddKilledTank4Conveyor(int iConveyorType, int nNum)
    {
        if (!m_KilledTanks4Transfer.ContainsKey(iConveyorType))
        {
            m_KilledTanks4Transfer.Add(iConveyorType, 0);
        }
        m_KilledTanks4Transfer[iConveyorType] += nNum;
    }

    // 每一帧逻辑更新
    void Update()
    {
        playTime += Time.deltaTime;
    }

    /// <summary>
    /// A portal is placed only for non-quest passes with a next pass ID above 0. Birth coordinates
    /// of (0, 0) mean the map's tank spawn point is used. Otherwise, for example, X 12 and Z -4
    /// give (12, 0, -4). The method returns true only when the portal was placed and set up.
    /// </summary>
    private bool CreateTransferPointOnLevelEnd()
    {
        ResPassDesc resNow = PointsSystem.instance.CurPassConfig;
        if (resNow != null && resNow.iPlayMode != (int)PassPlayMode.PASS_PLAY_QUEST && resNow.iNextPassID > 0)
        {
            //直接创建传送门
            GameObject go_temp = COMMON.MapHelper.CreateGameObjWithPerfab("Prefabs/ObjectPrefabs/TransferPoint");
            if (go_temp == null)
            {
                return false;
            }

            if (resNow.iTransforBirthX == 0 && resNow.iTransferBirthZ == 0)
            {
                MapData resMap = COMMON.MapHelper.GetMapData();
                if (null == resMap)
                {
                    Debug.LogError("get map data failed for transfer point birth pos");
                    return false;
                }
                go_temp.transform.position = resMap.GetTankSpawnPos();
            }
            else
            {
                go_temp.transform.position = new Vector3(resNow.iTransforBirthX, 0, resNow.iTransferBirthZ);
            }
            TransferPointCtrl transferPointCtrl = go_temp.GetComponent<TransferPointCtrl>();
            transferPointCtrl.iDestLevelID = resNow.iNextPassID;
            transferPointCtrl.vecDestPos = new Vector3(resNow.iTransferDestX, 0, resNow.iTransferDestZ);
            return true;
        }
        return false;
    }

    public void GameOverWin()
    {
        GameOver(true);
    }

    public void GameOver(bool isVictory)
    {
        m_bIsGameOver = true;
        /*-----------------------------------------------------------*/
        // 关卡耗时统计,现在为客户端统计    

        // 从开始到结束游戏的时间差
        TimerTick stagesystem = TimerTick.instance;
        // Truncates to whole seconds, so 83.7 becomes 83. The timer is then disabled so its value
        // stays frozen.
        m_fStagePlayTime = (stagesystem == null) ? 0 : (int)stagesystem.time;

        if(stagesystem != null)
        {
            stagesystem.enabled = false;
        }


        /*-----------------------------------------------------------*/
        m_isVictory = isVictory;

        // 重置坦克状态
        ResetTankState();
        CloseBkMusic();
        // A victory that creates a portal returns here, with no end dialog, result screen or
        // ExitFight. Enemy tanks and music have already been stopped.
        if (m_isVictory && CreateTransferPointOnLevelEnd())
        {
            return;
        }


        // The result code is 1 for a win and 2 for a loss. ShowResult is scheduled after 3 seconds
        // only when the player did not end the stage and ScreenTalk.ShowScreenTalker returns false
        // for this pass. Invoke runs on scaled time.
        int nPassResult = 2; //关卡播放失败
        if (isVictory)
        {
            nPassResult = 1; //关卡播放胜利
        }

        if (!m_IsEndByPlayer
            && !ScreenTalk.ShowScreenTalker(ResDialogTimeType.DIALOG_TRIGGER_END, PointsSystem.instance.CurPassConfig.iID, nPassResult, 2f))
        {
            Invoke("ShowResult", 3.0f);
        }
    }

    private void CloseBkMusic()
    {
        AudioManager.instance.PlayBackgroundMusic(false);
    }

    /// <summary>
    /// Disables TargetLock and the PlayMaker FSM on each remaining enemy so they stop acting after
    /// the stage ends. Null entries are skipped.
    /// </summary>
    private void ResetTankState()
    {
        EnemyTankCreate enmyCreater = EnemyTankCreate.instance;
        if (enmyCreater != null)
        {
            GameObject[] tanks = enmyCreater.Enemies;
            TargetLock tlock = null;
            PlayMakerFSM fsm = null;
            if (tanks != null)
            {
                foreach (GameObject tank in tanks)
                {
                    if (tank == null)
                    {
                        continue;
                    }
                    tlock = tank.GetComponent<TargetLock>();
                    if (tlock != null)
                    {
                        tlock.enabled = false;
                    }

                    fsm = tank.GetComponent<PlayMakerFSM>();
                    if (fsm != null)
                    {
                        fsm.enabled = false;
                    }
                }
            }

        }
    }

    // 结束战斗
    private void ExitFight()
    {
        // 销毁战斗界面
        BattleGUIControl.instance.DestroyBattleControls();
        // Statistics are written into the CGameSafe stage and bomb records before the leave
        // message goes out. Transfer-point state is reset last so the next map change starts
        // fresh.
        AudioManager.instance.ClearLoopSound();

        // 收集关卡统计数据并发送离开关卡消息
        CollectStageStaticsData();
        int nResult = m_isVictory ? 1 : 2;
        PointsSystem.instance.SendLeaveStageMsg(nResult);
        ResetChgMapData();

    }

    /// <summary>
    /// Unpausing first restores timeScale and adds the pause time to the stage record.
    /// m_IsEndByPlayer then makes a later GameOver or ShowResult skip the dialog and result panels.
    /// </summary>
    public void ExitFightByUser()
    {
        PauseGame(false);
        m_IsEndByPlayer = true;
        PointsSystem pointSys = PointsSystem.instance;
        pointSys.OpenMainSceneStageDlg(false);
        pointSys.SendLeaveStageMsg(2);
    }

    // 无动画的结束游戏
    public void GameOverImm(bool isVictory)
    {
        // Unlike GameOver, this skips the tank reset, music, portal and dialog, and shows the
        // result immediately.
        m_bIsGameOver = true;
        TimerTick stagesystem = TimerTick.instance;
        m_fStagePlayTime = (stagesystem == null) ? 0 : (int)stagesystem.time;

        if (stagesystem != null)
        {
            stagesystem.enabled = false;
        }
        m_isVictory = isVictory;

        ShowResult();
    }

    // 结算动画播放完毕
    public void OnPlayResultMusic()
    {
        // 音乐播放
        AudioManager.instance.PlayEffectSoundByType
            (m_isVictory ? ClipType.VICTORY : ClipType.LOSE, false);
    }

    // 游戏暂停
    public void PauseGame(bool pause)
    {
        // 广播事件
        if (onPauseGame != null)
        {
            onPauseGame(pause);
        }

        m_bPaused = pause;
        // A timeScale of 0 also freezes playTime and any pending Invoke such as ShowResult.
        Time.timeScale = pause ? 0 : 1;

        if (pause)
        {
            m_fPauseStartTime = Time.realtimeSinceStartup;
        }
        else
        {
            Stage stage = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
            // Adds the pause length in milliseconds. For example, pausing at 10.2 s and resuming
            // at 12.7 s adds 2500.
            stage.iPauseTime += (int)(Time.realtimeSinceStartup * 1000 - m_fPauseStartTime * 1000);
        }
    }

    // 所有切换地图的数据重置
    private void ResetChgMapData()
    {
        m_bAutoMakeSelf = true;
        m_bIsFirstChgMap = true;
        m_fLastChgMapTime = 0.0f;
        m_IsEndByPlayer = false;
    }

    // 显示战斗结果
    private void ShowResult()
    {
        // When the player ended the stage, no panel or sound is shown, but ExitFight still runs.
        // Otherwise endless tower and steel mode show score screens, and other modes calculate
        // stars and show the win or lose panel.
        if (!m_IsEndByPlayer)
        {
            PointsSystem pointSys = PointsSystem.instance;
            ClipType clip = ClipType.VICTORY;
            if (pointSys.IsInEndlessTower())
            {
                clip = ClipType.RESULTSCORE;
                BattleGUIControl.instance.CreateEndlessScorePanel();
            }
            else if (pointSys.IsInSteelMode())
            {
                clip = ClipType.RESULTSCORE;
                OpenBattleResultUI();
            }
            else
            {
                pointSys.stageStars.CalcStageStar(0);
                if (m_isVictory)
                {
                    clip = ClipType.VICTORY;
                    BattleGUIControl.instance.CreateBattleResultPanel(true);
                }
                else
                {
                    clip = ClipType.LOSE;
                    BattleGUIControl.instance.CreateBattleResultPanel(false);
                }
            }
            AudioManager.instance.PlayEffectSoundByType(clip, false);
        }
        ExitFight();
    }

    public void OpenBattleResultUI()
    {
        if (BattleGUIControl.instance != null)
        {
            BattleGUIControl.instance.ShowGUI(BattleGUIState.RESULT);
        }
    }

    // 坦克销毁时，处理记录信息
    public void OnTankDestroyed(GameObject tank)
    {
        // 敌人
        if (tank.CompareTag("Enemy"))
        {
            // This is counted before the TankBase check, so the overall total can exceed the
            // per-type and per-conveyor counts.
            m_killedEmenyCount++;
            TankBase tank_base = tank.GetComponent<TankBase>();
            if (!tank_base)
            {
                return;
            }
            m_KilledTank[(int)(EnemyLevel.ET_TOTAL)] ++;
            AddKilledTankOfType(tank_base.iTankType, 1);
            AddKilledTank4Conveyor(tank_base.iConveyorType, 1);
        }
    }

    // 获得关卡统计数据
    private void CollectStageStaticsData()
    {
        // 800470 - 台阶场景滚动距离
        Stage stage = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
        if (PointsSystem.instance.IsInEndlessTower())
        {
            GameObject go = GameObject.Find("Background Tiles Roller");
            if (go != null)
            {
                BackgroundRoller bkRoller = go.GetComponent<BackgroundRoller>();
                if (bkRoller != null)
                {
                    // Distance is 20 per roll, so 7 rolls record 140.
                    stage.iRoundDistance = bkRoller.rollCount * 20;
                    stage.iRoundStage = bkRoller.rollCount;
                }
            }
        }

        // 800420 - 核弹炸死数量,能量分布, 核弹分布
        Bomb bomb = CGameRoot.GetGameSystem<CGameSafe>().GetBomb();
        bomb.iBombCount3 = CItemSystem.GetSkillItemLeftNum(CItemSystem.BOMB_ITEMID);
        // Sorting in place puts the shortest cooldown first and the longest last. For example, [5,
        // 2, 9] gives a minimum of 2 and a maximum of 9. With one or no entries, both fields are
        // left unchanged.
        if (bomb.BombCDTime.Count > 1)
        {
            bomb.BombCDTime.Sort();
            bomb.iBombCDMin = bomb.BombCDTime[0];
            bomb.iBombCDMax = bomb.BombCDTime[bomb.BombCDTime.Count - 1];
        }
    }
}
