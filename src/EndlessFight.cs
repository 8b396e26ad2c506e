/*
 * Runs the scoring, time limit and revive flow of an endless tower battle. Awake disables the
 * component outside that mode. Start subscribes to tank deaths and to the time-extension reply,
 * creates the EndlessScore with the VIP ratio, and sets up the score label and bonus rates. Update
 * counts down the time left and, at zero, pauses and shows the extension choice; onTimeExtend then
 * resumes with a new deadline or ends the game. Enemy deaths reach AddScore through
 * UpdateTowerScore, player deaths try an escort skill revive before the revive panel, and
 * CollectScores hands the totals to EndlessScorePanel.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using conf;
using COMMON;
using GCGame.Table;

/// <summary>
/// Score buckets for one battle. The float fields hold values already multiplied by the buff and
/// soldier rates in EndlessFight.AddScore. RawScore holds the plain sum. iTimeScore, iBehaveScore
/// and iStageScore are set by EndlessFight.CollectScores on a victory.
/// </summary>
public class EndlessScore
{
    public int iPreTowerScore;   //爬塔总分数
    public int iTimeScore;    //时间
    public int iBehaveScore;      //行为
    public int iStageScore;      //基础分数
    public int iScaleScore;      //倍数分数
    public float iEnemyScore;     //击杀奖励
    public int iEnemyNum;        //摧毁坦克数量
    public float iBossScore;      //摧毁boss奖励
    public int iBossNum;      //摧毁boss数量
    public float iMapTileScore;    //摧毁建筑奖励
    public int iMapTileNum;    //摧毁建筑数量
    public float iGoldDrop;      //金砖掉落奖励
    public int iGoldNum;    //收到的金砖数量
    public int RawScore; //原始分数（累加，不做任何奖励加成处理）
    private float _vipAddition;

    public EndlessScore(float vipAddition)
    {
        iPreTowerScore = 0;
        iTimeScore = 0;
        iBehaveScore = 0;
        iStageScore = 0;
        iScaleScore = 0;
        iEnemyScore = 0f;
        iBossScore = 0f;
        iMapTileScore = 0f;
        iGoldDrop = 0f;
        RawScore = 0;

        _vipAddition = vipAddition;
    }

    //战斗总分数
    public int FightTotalScore
    {
        get
        {
            // Only these four float buckets count toward the total; the time, behaviour and stage
            // fields do not. Example: enemy 120.5, boss 300, map 0 and gold 50 sum to 470.5; with
            // a VIP ratio of 1.2 that is 564.6, truncated to 564.
            float score = iEnemyScore + iBossScore + iMapTileScore + iGoldDrop;
            return (int)(_vipAddition * score);
        }
    }
}

public class EndlessFight : MonoBehaviour {

    /// <summary>
    /// Assigned only in Awake, and only in endless tower mode; EndlessScorePanel reads it directly.
    /// </summary>
    public static EndlessFight  instance;

    public GameObject reviveUI;
    public GameObject extendTimeUI;
    public GameObject scoreUI;

    private UILabel  m_scoreLab;
    private ResCtrlSystem m_ResSystem;
    private ResPassDesc m_CurStageInfo;
    private EndlessScore m_Score;
    /// <summary>
    /// Once true, Update measures the time left against m_fExtendTimeEnd instead of the stage
    /// limit, and CollectScores grants no time score.
    /// </summary>
    private bool    m_bExtended;
    private float   m_fExtendTimeEnd;
    /// <summary>
    /// Whole seconds left, refreshed by Update; CollectScores turns it into the time score.
    /// </summary>
    private int     m_iLeftTime;
    /// <summary>
    /// Set from outside through bSelfHit; if it stays false, a victory earns the stage's behaviour
    /// score.
    /// </summary>
    private bool    m_bSelfHit;
    [HideInInspector]
    public int   m_ReviveTimes;
	public bool bSelfHit {set{m_bSelfHit=value;}}

    public List<GameObject> mapObjectList = new List<GameObject>();

    //--------金砖技能___
    public int m_SkillReviveLevel;
    /// <summary>
    /// Filled by PickUpReviveLevelAndBuff before each skill revive; the skill ID and raider ID are
    /// sent by UseSkillRevive and SendReviveInfoOnGameOver.
    /// </summary>
    public int m_SkillReviveBuffID;
    public int m_SkillReviveID;
    public int m_SkillReviveRaiderID;

    //用于天赋技能加成计算
    private float m_ScoreAdditionWithBuff;
    private float m_CoinAdditionWithBuff;

    /// <summary>
    /// Rates from the passive skills of the fighting tank's soldiers; AddScore applies the score
    /// rate to every addition.
    /// </summary>
    private float m_scoreAdditionBySoldier;
    private float m_coinAdditionBySoldier;
    
    #region init
    void Awake()
    {
        if (PointsSystem.instance == null)
        {
            return;
        }

        // Returning before instance is set keeps EndlessFight.instance from pointing at a
        // component outside endless tower mode.
        if (!PointsSystem.instance.IsInEndlessTower())
        {
            enabled = false;
            return;
        }

        //每次进入新战斗都重置复活次数
        m_ReviveTimes = 0;
        instance = this;
    }


	// Use this for initialization
	void Start () {
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
        EventDispatcher eventSystem = CGameRoot.GetGameSystem<EventDispatcher>();
        if (eventSystem == null)
        {
            return;
        }

        // The reply to an extension request arrives in onTimeExtend.
        eventSystem.RegistEventListener((int)EVENT_SUB_TYPE.ENDLESS_EXTENDTIME_NOTIFY, onTimeExtend);

        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_CurStageInfo = PointsSystem.instance.CurPassConfig;

        float vip = CPlayerSystem.instance.GetEndlessScoreVIPRatio();
        // m_Score must exist before InitEndlessUI shows its total.
        m_Score = new EndlessScore(vip);

        InitEndlessUI();
    }

    void OnDestroy()
    {
        EventDispatcher eventSystem = CGameRoot.GetGameSystem<EventDispatcher>();
        eventSystem.UnRegistEventListener((int)EVENT_SUB_TYPE.ENDLESS_EXTENDTIME_NOTIFY, onTimeExtend);
    }

    // The time left counts down in level time from the stage's limit, or from the end of the
    // last extension; at 0 the battle pauses on the extension choice.
    void Update()
    {
        if (GameManager.instance.IsGameOver || GameManager.instance.m_bPaused)
        {
            return;
        }
        // Example: with a 60-second limit, after 59.2 seconds ceil(0.8) gives 1, and at 60.0 it
        // gives 0, which opens the extension panel. With an extension ending at 71.0, at 65.5 the
        // result is 6.
        m_iLeftTime = Mathf.CeilToInt((m_bExtended ? m_fExtendTimeEnd : m_CurStageInfo.wTimeLimit) - Time.timeSinceLevelLoad);
        if (m_iLeftTime <= 0)
        {
            extendTimeUI.SetActive(true);
            GameManager.instance.PauseGame(true);
        }
    }

    #endregion
  
    public void AddMapObject(GameObject mapObject)
    {
        mapObjectList.Add(mapObject);
    }

    public void RemoveMapObject(GameObject mapObject)
    {
        if (mapObjectList.Contains(mapObject))
        {
            mapObjectList.Remove(mapObject);
        }
    }

    public void RemoveAllMapObject()
    {
        if (mapObjectList != null)
        {
            mapObjectList.Clear();
        }
    }

    //初始化副本界面
    private void InitEndlessUI()
    {
        if (m_CurStageInfo == null)
        {
            return;
        }

        bool isEndlessTower = PointsSystem.instance.IsInEndlessTower();
        if (!isEndlessTower)
        {
            enabled = false;
            return;
        }

        scoreUI.SetActive(isEndlessTower);
        reviveUI.SetActive(false);
        extendTimeUI.SetActive(false);

        m_scoreLab = scoreUI.GetComponentInChildren<UILabel>();
        if (m_scoreLab != null)
        {
            m_scoreLab.text = m_Score.FightTotalScore.ToString();
        }

        //更新战斗开始时的BUFF加成
        UpdateScroreAddtionWithBuff();
    }

    /// <summary>
    /// Config values are in thousandths, so a summed 300 becomes a rate of 0.3.
    /// </summary>
    private void UpdateScroreAddtionWithBuff()
    {
        m_ScoreAdditionWithBuff = 0;
        int totalScroeAddition = 0;
        int totalCoinAddition = 0;

        List<CSBuff> buffList = PointsSystem.instance.BattleBeginBuffs;
        // Every function entry of each battle-start buff is scanned, and the score-multiplier and
        // coin-multiplier values at the buff's level are summed.
        foreach (CSBuff info in buffList)
        {
            int buffID = info.iBuffID;
            ResBuff needBuff = ResCtrlSystem.instance.resBuff.GetRecord(buffID);
            if (needBuff == null)
            {
                continue;
            }

            for (int index = 0; index < needBuff.astBuffFunc.Length; index++)
            {
                BuffType buffType = (BuffType)needBuff.astBuffFunc[index].bFuncType;
                if (buffType == BuffType.BUFF_TYPE_AWARD_SCORE_MUL)
                {
                    
                    totalScroeAddition += Common.GetGrowValueOnBuff(info.iLevel, needBuff.astBuffFunc[index]); 
                }else if (buffType == BuffType.BUFF_TYPE_AWARD_COIN_MUL)
                {
                    totalCoinAddition += Common.GetGrowValueOnBuff(info.iLevel, needBuff.astBuffFunc[index]);
                }
            }
        }

        m_ScoreAdditionWithBuff = totalScroeAddition / 1000f;
        m_CoinAdditionWithBuff = totalCoinAddition / 1000f;

        //重新计算

        m_scoreAdditionBySoldier = 0;
        m_coinAdditionBySoldier = 0;

        //-----------skill addition----------
        CTankRoleSystem tankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
        TankRoleDB db = tankRoleSystem.GetTankRoleInfoByID(tankRoleSystem.FightTankRoleID);
        // Only raiders of positive level count, and within them only skills with a nonzero ID and
        // positive level that are passive and carry a buff; just the first two function entries of
        // that buff are read.
        if (db != null && db.astRaiderList != null)
        {
            RecordTableData<ResBuff> buffRecord = m_ResSystem.resBuff;

            RaiderDB raider = null;

            for (int j = 0; j < db.bRaiderNum; ++j)
            {
                raider = db.astRaiderList[j];
                if (raider == null || raider.nLevel <= 0)
                {
                    continue;
                }

                for (int i = 0; i < raider.bSkillNum; ++i)
                {
                    if (raider.astSkill[i].iID == 0 || raider.astSkill[i].nLevel <= 0)
                    {
                        continue;
                    }

                    ResSkill skill = m_ResSystem.resSkill.GetRecord(raider.astSkill[i].iID);
                    if (skill == null || skill.bSkillType != (byte)SKILL_EFFECT_SORT.SKILL_SORT_PASSIVE || skill.iBuffID == 0)
                    {
                        continue;
                    }

                    ResBuff data = buffRecord.GetRecord(skill.iBuffID);
                    if (data == null)
                    {
                        continue;
                    }

                    for (int k = 0; k < 2; k++)
                    {
                        if (data.astBuffFunc[k].bFuncType == (byte)BuffType.BUFF_TYPE_AWARD_SCORE_MUL)
                        {
                            m_scoreAdditionBySoldier += Common.GetGrowValueOnBuff(raider.astSkill[i].nLevel, data.astBuffFunc[k]);
                        }else if (data.astBuffFunc[k].bFuncType == (byte)BuffType.BUFF_TYPE_AWARD_COIN_MUL)
                        {
                            m_coinAdditionBySoldier += Common.GetGrowValueOnBuff(raider.astSkill[i].nLevel, data.astBuffFunc[k]);
                        }
                    }
                }
            }

            m_scoreAdditionBySoldier = m_scoreAdditionBySoldier / 1000f;
            m_coinAdditionBySoldier = m_coinAdditionBySoldier / 1000f;
        }

        //加成率去了士兵的加成（因为在游戏过程中实时加分是存在m_ScoreAdditionBySoldier和m_CoinAdditionBySoldier中，如果用buff又加一遍的话会算两遍）
        m_ScoreAdditionWithBuff -= m_scoreAdditionBySoldier;
        m_CoinAdditionWithBuff -= m_coinAdditionBySoldier;

        m_ScoreAdditionWithBuff = Mathf.Max(0.0f, m_ScoreAdditionWithBuff);
        m_CoinAdditionWithBuff = Mathf.Max(0.0f, m_CoinAdditionWithBuff);

    }


    //复活相关
    private void UseSkillRevive()
    {
        // Incremented before the report, so the message carries the count including this revive;
        // the first skill revive sends 1.
        m_ReviveTimes++;
        PlayerTankCreate.instance.ReviveTank((int)ReviveType.REVIVE_MOVING_STRONGHOLD_TIMEOUT);

        ReviveUI revivePanel = reviveUI.GetComponent<ReviveUI>();
        if (revivePanel != null)
        {
            revivePanel.SendReviveMsg((int)ReviveType.REVIVE_MOVING_STRONGHOLD_TIMEOUT, (sbyte)m_ReviveTimes, m_SkillReviveID, m_SkillReviveRaiderID);
        }
    }

    /// <summary>
    /// Returns the highest revive count any escort of the tank offers. It returns 0 when the tank,
    /// its EscortCommander or every escort lacks one.
    /// </summary>
    public int GetAllReviveTimes(GameObject goTank)
    {
        if (goTank == null)
        {
            return 0;
        }

        EscortCommander escort = goTank.GetComponent<EscortCommander>();
        int maxReviveTimes = 0;

        if (escort != null)
        {
            GameObject[] escortList = escort.GetEscortList();
            if (escortList != null)
            {
                foreach (GameObject go in escortList)
                {
                    if (go == null)
                    {
                        continue;
                    }

                    EscrotSkill es = go.GetComponent<EscrotSkill>();
                    if (es == null)
                    {
                        continue;
                    }

                    int reviveTimes = es.GetAllReviveTimes();
                    if (maxReviveTimes < reviveTimes)
                    {
                        maxReviveTimes = reviveTimes;
                    }
                }
            }
        }

        return maxReviveTimes;
    }

    bool CheckHasSkillRevive(GameObject goMainTank)
    {
        // True while the escorts offer more revives than have been used; for example, a maximum of
        // 2 with 1 used gives true, and with 2 used gives false.
        return GetAllReviveTimes(goMainTank) > m_ReviveTimes;
    }

    /// <summary>
    /// Clears the four fields, then copies them from the first escort in list order with a positive
    /// revive count and stops there; later escorts are not compared.
    /// </summary>
    void PickUpReviveLevelAndBuff(GameObject goTank)
    {
        m_SkillReviveLevel = 0;
        m_SkillReviveBuffID = 0;
        m_SkillReviveID = 0;
        m_SkillReviveRaiderID = 0;

        if (goTank == null)
        {
            return;
        }

        EscortCommander escort = goTank.GetComponent<EscortCommander>();
        int maxReviveTimes = 0;
        if (escort != null)
        {
            GameObject[] escortList = escort.GetEscortList();
            if (escortList != null)
            {
                foreach (GameObject go in escortList)
                {
                    if (go == null)
                    {
                        continue;
                    }

                    EscrotSkill es = go.GetComponent<EscrotSkill>();
                    if (es == null)
                    {
                        continue;
                    }

                    int reviveTimes = es.GetAllReviveTimes();
                    if (maxReviveTimes < reviveTimes && reviveTimes > 0)
                    {
                        m_SkillReviveLevel = es.GetReviveSkillLevel();
                        m_SkillReviveBuffID = es.GetReviveSkillBuffID();
                        m_SkillReviveID = es.GetReviveSkillID();
                        m_SkillReviveRaiderID = es.GetEscortID();
                        maxReviveTimes = reviveTimes;
                        return;
                    }
                }
            }
        }
    }

    //坦克死亡后
    void OnTankDie(GameObject goTank)
    {
        if (goTank == null)
        {
            return;
        }

        if (goTank.CompareTag("Player"))
        {
            // A skill revive happens at once; the other revive path waits 2 seconds, calling
            // CheckRevive by name through Invoke.
            if (CheckHasSkillRevive(goTank))
            {
                //优先使用士兵技能复活
                PickUpReviveLevelAndBuff(goTank);
                UseSkillRevive();
            }
            else
            {
                //其次才是钻石/普通复活
                Invoke("CheckRevive", 2f);
            }
        }
        else if (goTank.CompareTag("Enemy"))
        {
            // Enemy deaths only add score; nothing else reacts to them here.
            UpdateTowerScore(goTank);
        }
    }

    public void SendReviveInfoOnGameOver()
    {
        ReviveUI revivePanel = reviveUI.GetComponent<ReviveUI>();
        sbyte NormalUseTimes = 0;
        sbyte StrongUseTimes = 0;
        if (revivePanel != null)
        {
            NormalUseTimes = (sbyte)revivePanel.m_NormalUseTimes;
            StrongUseTimes = (sbyte)revivePanel.m_StrongUseTimes;
        }

        CSCltPkgBody pkg_clt = new CSCltPkgBody();
        pkg_clt.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
        pkg_clt.stBattle.chOp = (sbyte)BATTLE_RESULT_TYPE.BATTLE_RESULT_END;
        pkg_clt.stBattle.stBattleData.construct((long)cs.BATTLE_RESULT_TYPE.BATTLE_RESULT_END);
        pkg_clt.stBattle.stBattleData.stBattleEnd = new CSBattleEndC();
        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.construct((long)cs.PLAY_MODE_DESC_TYPE.ENDLESS_MODE_DESC_TYPE);
        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.iReviveInFightCount = (int)ReviveType.REVIVE_MOVING_STRONGHOLD_TIMEOUT;   //战斗复活类型(推移要塞超时后强制再走一段路概率复活类型)

        CSBattleReviveDataC reviveData_1 = new CSBattleReviveDataC();
        CSBattleNormalReviveData data_1 = new CSBattleNormalReviveData();
        data_1.chReviveNum = NormalUseTimes;
        reviveData_1.stNormalReviveData = data_1;  //普通复活

        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[0].stReviveData = reviveData_1;
        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[0].bType = 1;

        CSBattleReviveDataC reviveData_2 = new CSBattleReviveDataC();
        CSBattleEnhancedReviveData data_2 = new CSBattleEnhancedReviveData();
        data_2.chReviveNum = StrongUseTimes;
        reviveData_2.stEnhancedReviveData = data_2; //高级（金砖）复活

        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[1].stReviveData = reviveData_2;
        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[1].bType = 2;

        CSBattleReviveDataC reviveData_3 = new CSBattleReviveDataC();
        CSBattleSkillReviveData data_3 = new CSBattleSkillReviveData();
        data_3.chReviveNum = (sbyte)m_ReviveTimes;
        data_3.iSkillID = m_SkillReviveID;
        data_3.iRaiderID = m_SkillReviveRaiderID;
        reviveData_3.stSkillReviveData = data_3; //士兵技能复活

        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[2].stReviveData = reviveData_3;
        pkg_clt.stBattle.stBattleData.stBattleEnd.stEndData.stEndlessMode.astReviveList[2].bType = 3;   
        
        INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        networkSystem.SendMsg(pkg_clt, CS_CMD_TYPE.CS_CMD_BATTLE);
    }
    

    public void UpdateTowerScore(GameObject goTank)
    {
        if (m_ResSystem == null || goTank == null || goTank.CompareTag("Player"))
        {
            return;
        }

        TankBase tank  = goTank.GetComponent<TankBase>();
        if (tank == null)
        {
            return;
        }

        ResTank enemyRes = m_ResSystem.resTank.GetRecord(tank.iTankResID);
        // The same resource ID is looked up in both the tank table and the map object table, and
        // the tank record wins when both exist. Everything that is not a boss, map objects
        // included, is scored as TANK.
        ResTank mapObjectRes = m_ResSystem.resMapObject.GetRecord(tank.iTankResID);
        if (enemyRes == null && mapObjectRes == null)
        {
            return;
        }

        //加分
        bool isBoss = (tank.iTankType == (int)conf.TankType.TANK_TYPE_BOSS);
        AddScore(enemyRes != null ? enemyRes.iAwardRankScore : mapObjectRes.iAwardRankScore, isBoss ?ADDSCORE_TYPE.Boss : ADDSCORE_TYPE.TANK);

        //更新
        if (isBoss)
        {
            CGameSafe gameSafe = CGameRoot.GetGameSystem<CGameSafe>();
            // Boss statistics need the tank-table record, so a boss found only in the map object
            // table is scored but not recorded.
            if (gameSafe == null || enemyRes == null)
            {
                return;
            }
            Boss boss = gameSafe.GetBoss();
            if (boss == null)
            {
                return;
            }

            // 0 means no boss has been recorded yet. Example: a first boss worth 500 gives min
            // 500; a next one worth 300 gives min 300, max 500 and total 800.
            if (boss.iEnemyBossScoreMin == 0)
                boss.iEnemyBossScoreMin = enemyRes.iAwardRankScore;
            else
                boss.iEnemyBossScoreMin = Mathf.Min(boss.iEnemyBossScoreMin, enemyRes.iAwardRankScore);

            boss.iEnemyBossScoreMax = Mathf.Max(boss.iEnemyBossScoreMax, enemyRes.iAwardRankScore); ;
            boss.iEnemyBossScoreTotal += enemyRes.iAwardRankScore;
        }
    }

    /// <summary>
    /// RawScore gets the plain value, which the label animation shows, while the buckets get the
    /// multiplied value. Example: 100 with a buff rate of 0.2 and a soldier rate of 0.1 puts 130
    /// into the bucket. NONE changes only RawScore and so does not affect FightTotalScore.
    /// </summary>
    public void AddScore(int addScore, ADDSCORE_TYPE addType = ADDSCORE_TYPE.NONE)
    {
        //原始分数
        m_Score.RawScore += addScore;

        UITextScrollAnim.Add(m_scoreLab, m_Score.RawScore, 0);

        //加成分数
        float addScoreAfter = addScore * (1.0f + m_ScoreAdditionWithBuff + m_scoreAdditionBySoldier);

        if (addType == ADDSCORE_TYPE.TANK)
        {
            m_Score.iEnemyScore += addScoreAfter;
            m_Score.iEnemyNum += 1;
        }
        else if (addType == ADDSCORE_TYPE.GOLDBRICK)
        {
            m_Score.iGoldDrop += addScoreAfter;
            m_Score.iGoldNum += 1;
            //记录金砖总分
            CGameSafe.instance.GetGoldBrick().CalcScoreTotal((int)addScoreAfter);
        }
        else if (addType == ADDSCORE_TYPE.Boss)
        {
            m_Score.iBossScore += addScoreAfter;
            m_Score.iBossNum += 1;
        }
        else if (addType == ADDSCORE_TYPE.MAPTILE)
        {
            m_Score.iMapTileScore += addScoreAfter;
            m_Score.iMapTileNum += 1;
        }
    }

    /// <summary>
    /// Runs 2 seconds after a player death that had no skill revive. If ReviveUI reports revives
    /// left, it opens the revive panel and pauses; otherwise it reports and ends the battle.
    /// </summary>
    void CheckRevive()
    {
        ReviveUI revivePanel = reviveUI.GetComponent<ReviveUI>();
        if (revivePanel != null && revivePanel.ReviveCount > 0)
        {
            reviveUI.SetActive(true);
            GameManager.instance.PauseGame(true);
        }
        else
        {
            /*如果没有复活次数，再次点击是否关卡失败
             * 由于ReviveType是推移要塞战斗
             * 如果不点击弹窗，死了以后直接结束
             * 但是平台发现无论是复活结束还是战斗结束，都会统计该战斗
             * 所以这里检测没有复活，必须发次协议
             */
            SendReviveInfoOnGameOver();
            GameManager.instance.GameOver(true);
        }
    }

    #region EVENTS
    
    //1分钟结束后，时间延长事件
    private HandleEventReturns onTimeExtend(EventBase eventBase)
    {
        // Whenever the event carries a CSSvrPkgBody, the game resumes before the result is
        // checked.
        CSSvrPkgBody pkg_svr = eventBase.eventValue as CSSvrPkgBody;
        if (pkg_svr != null)
        {
            CSBattleS battleMsg = pkg_svr.stBattle;
            GameManager.instance.PauseGame(false);

            if (battleMsg.nEno == 0)
            {
                //这里不能再判断if(battleMsg.chOp == REFRESH),因为该协议只有单人不死掉线断线重连才会更新一次，其余情况走的是时间延长的协议
                if (battleMsg.chOp == (byte)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND)
                {
                    if (battleMsg.stBattleData.stTimeExtend.bType ==(int)ReviveType.REVIVE_NORMAL_TIMEOUT)
                    {
                        // The deadline counts from when the reply is handled: a normal extension
                        // handled at 61.0 sets it to 71.0.
                        m_fExtendTimeEnd = Time.timeSinceLevelLoad + 10f;
                    }
                    else if (battleMsg.stBattleData.stTimeExtend.bType == (int)ReviveType.REVIVE_HENCEFORTH_TIMEOUT)
                    {
                        m_fExtendTimeEnd = Time.timeSinceLevelLoad + 30f;
                    }

                    // Set for any extension reply, whichever bType it carries.
                    m_bExtended = true;
                    return HandleEventReturns.EVENT_END;
                }
            }
            else if(battleMsg.nEno == (int)ENCODE_ERROR_INFO.BATTLE_ENCODE_SEQ_ERROR
                || battleMsg.nEno == (int)ENCODE_ERROR_INFO.BATTLE_ERROR_POINT_TIME_OUT)
            {
                // A sequence or timing error reports the revives and ends the battle.
                SendReviveInfoOnGameOver();
                GameManager.instance.GameOver(true);
                return HandleEventReturns.EVENT_END;
            }
        }

        // Other replies and events pass on to later listeners.
        return HandleEventReturns.EVENT_CONTINUE;
    }

    #endregion
    
    /// <summary>
    /// A victory fills the time, behaviour and stage fields. They are assigned, not added, so
    /// repeated calls (EndlessScorePanel calls this twice) give the same values. Example: 23
    /// seconds left with no extension gives 2300. Without a stage config, m_Score is returned
    /// unchanged.
    /// </summary>
    public EndlessScore CollectScores()
    {
        if (m_CurStageInfo == null)
        {
            return m_Score;
        }

        if (GameManager.instance.isVictory())
        {
            //时间分
            if (!m_bExtended)
            {
                m_Score.iTimeScore = m_iLeftTime * 100;
            }
            //行为分
            if (!m_bSelfHit)
            {
                m_Score.iBehaveScore = m_CurStageInfo.iBehaveScoreC;
            }
            //基础分
            m_Score.iStageScore = m_CurStageInfo.iBaseScore;
            //倍数不加（因vip而改变）
        }

        return m_Score;
    }
    //战斗中在某些事件触发时的加成（已加到分数中）
    public float ScoreAddtion
    {
        // The soldier rate is already applied to each addition in AddScore.
        get { return m_scoreAdditionBySoldier; }
    }
    //战斗中在某些事件触发时的加成（已加到分数中）
    public float CoinAddition
    {
        get { return m_coinAdditionBySoldier; }
    }

    //战斗开始时计算buff对战斗中分数计算的加成（未加到分数中）
    public float BuffScoreAddtion
    {
        // This is the buff rate with the soldier share removed; AddScore also multiplies every
        // addition by it.
        get { return m_ScoreAdditionWithBuff; }
    }

    //战斗开始时计算buff对战斗中分数计算的加成（未加到分数中）
    public float BuffCoinAddtion
    {
        get { return m_CoinAdditionWithBuff; }
    }
}
