/*
 * Collects per-battle statistics in static record objects that the getters hand out and the Record
 * and Calc methods fill. Each successful BATTLE_OP_ENTER_STAGE reply calls InitGameSafe, which
 * creates the objects the first time and resets them afterwards, so every stage starts from zero.
 * Until that first reply, every getter returns null. After it, SysUpdate samples the enemy bullets
 * in flight every fifth frame and keeps the peak. Several record classes keep a minimum beside a
 * maximum and use a flag or a count so that the first sample sets the minimum instead of being
 * compared with the zero left by Reset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Runtime;


public class CGameSafe : CGameSystem
{
    private static Award         m_Award       ;
    private static Tank          m_Tank        ;
    private static Soldier       m_Soldier     ;
    private static Base          m_Base        ;
    private static NormalTank    m_NormalTank  ;
    private static Boss          m_Boss        ;
    private static Obstacle      m_Obstacle    ;
    private static GoldBrick     m_GoldBrick   ;
    private static Bomb          m_Bomb        ;
    private static BuffStuff     m_BuffStuff   ;
    private static AreaBulletCount m_ABCount   ;
    private static Stage         m_Stage       ;
    private static bool m_SysInit;
    /// <summary>
    /// Becomes true on the first InitGameSafe. It decides between creating and resetting the
    /// records, and it gates the sampling in SysUpdate.
    /// </summary>
    private static bool m_GameSafeInit;

    public static CGameSafe instance = null;

    public Award      GetAward()     { return m_Award     ; }
    public Tank       GetTank()      { return m_Tank      ; }
    public Soldier    GetSoldier()   { return m_Soldier   ; }
    public Base       GetBase()      { return m_Base      ; }
    public NormalTank GetNormalTank(){ return m_NormalTank; }
    public Boss       GetBoss()      { return m_Boss      ; }
    public Obstacle   GetObstacle()  { return m_Obstacle  ; }
    public GoldBrick  GetGoldBrick() { return m_GoldBrick ; }
    public Bomb       GetBomb()      { return m_Bomb      ; }
    public BuffStuff  GetBuffStuff() { return m_BuffStuff ; }
    public AreaBulletCount GetAreaBulletCount() { return m_ABCount; }
    public Stage      GetStage()     { return m_Stage     ; }

    public override void SysInitial()
    {
        instance = this;
        IsSysEnable = true;
        RegisterEvent();
    }

    void RegisterEvent()
    {
        EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        if (eventDispatcher != null)
        {
            eventDispatcher.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_BATTLE, this.OnBattleCmd);
        }
    }
    private HandleEventReturns OnBattleCmd(EventBase eventBase)
    {
        cs.CSSvrPkgBody pkgBody = eventBase.eventValue as cs.CSSvrPkgBody;
        if (null == pkgBody)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        cs.CSBattleS pkgBattle = pkgBody.stBattle;
        // Failed replies are ignored silently, so the previous stage's records stay as they were.
        if (pkgBattle.nEno != 0)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        switch ((cs.BATTLE_OP_TYPE)pkgBattle.chOp)
        {
            case cs.BATTLE_OP_TYPE.BATTLE_OP_ENTER_STAGE:
                {
                    InitGameSafe();
                }
                break;
            default:
                break;
        }

        // Always returns EVENT_CONTINUE; CFortSystem also listens on CS_CMD_BATTLE.
        return HandleEventReturns.EVENT_CONTINUE;
    }

    public override void SysUpdate()
    {
        // Sampling needs both the records created and a FIRE_ROOT transform present.
        if (m_GameSafeInit && null != BattleFieldControl.FIRE_ROOT)
        {
            // Runs only on frames whose count is a multiple of 5, so bullets that live for fewer
            // than five frames can be missed.
            if (Time.frameCount % 5 != 0) return;
            int iCnt = 0;

            GameObject GoFire = null;
            Hit Hit = null;
            foreach (Transform child in BattleFieldControl.FIRE_ROOT)
            {
                GoFire = child.gameObject;
                // Only children tagged "Ammo" whose Hit component has isEnemy set are counted. The
                // count is a snapshot of this one frame.
                if (GoFire.tag == "Ammo")
                {
                    Hit = GoFire.GetComponent<Hit>();
                    if (null != Hit && Hit.isEnemy)
                        iCnt++;
                }
            }

            // Keeps the larger of the stored peak and this sample. Example: peak 7 and sample 4
            // leaves 7.
            m_ABCount.iUserTankBulletMax = m_ABCount.iUserTankBulletMax > iCnt ? m_ABCount.iUserTankBulletMax : iCnt;
        }
    }

    public void InitGameSafe()
    {
        // The objects are allocated once and then reset in place, so objects the getters returned
        // earlier remain the ones being updated.
        if (!m_GameSafeInit)
        {
            m_Award      = new Award     ();
            m_Tank       = new Tank      ();
            m_Soldier    = new Soldier   ();
            m_Base       = new Base      ();
            m_NormalTank = new NormalTank();
            m_Boss       = new Boss      ();
            m_Obstacle   = new Obstacle  ();
            m_GoldBrick  = new GoldBrick ();
            m_Bomb       = new Bomb      ();
            m_BuffStuff  = new BuffStuff ();
            m_ABCount    = new AreaBulletCount();
            m_Stage      = new Stage     ();
        }
        else
        {
            m_Award     .Reset();
            m_Tank      .Reset();
            m_Soldier   .Reset();
            m_Base      .Reset();
            m_NormalTank.Reset();
            m_Boss      .Reset();
            m_Obstacle  .Reset();
            m_GoldBrick .Reset();
            m_Bomb      .Reset();
            m_BuffStuff .Reset();
            m_ABCount   .Reset();
            m_Stage     .Reset();
        }
        m_GameSafeInit = true;
    }
}

public class Award
{
    public int iInitialExp;
    public byte[] szRoundDropItem;
    public int iGetMoney1;
    public int iGetMoney2;
    public Award()
    {

    }
    /// <summary>
    /// Leaves szRoundDropItem unchanged.
    /// </summary>
    public void Reset()
    {
        iInitialExp = 0;
        iGetMoney1 = 0;
        iGetMoney2 = 0;
    }
}

public class Tank
{
    public int iUserTankDPSMax;
    public int iUserTankAreaMax;
    public int iUserTankAreaMin;
    public int iDodgeCount;
    public int iBulletHitCount;
    public int iDemageMax;
    public int iDemageMin;
    public int iCritCount;
    public int iCritDemageMax;
    public int iCritDemageMin;
    public int iUserTankHP;
    public int iAttactUserMax;
    public int iAttactUserMin;
    public int iImpactUserMax;
    public int iImpactUserMin;
    public int iDemageUserCount;
    public int iDemageUserTotal;
    public int iUserTankAttackCDMax;
    public int iUserTankAttackCDMin;
    public int iMoveUpTotal;
    public int iMoveDownTotal;
    public int iMoveLeftTotal;
    public int iMoveRightTotal;
    /// <summary>
    /// Each flag records whether its minimum has had a sample since the last Reset.
    /// </summary>
    private bool m_DemageMinSet;
    private bool m_AttackCDMinSet;
    private bool m_AreaMinSet;
    private bool m_AttactUserMinSet;
    private bool m_ImpactUserMinSet;

    public Tank() { }

    public void RecordDPS(float damage)
    {
        // The float damage is compared with the int maximum and truncated when stored. Example:
        // 12.9 against a stored 12 is larger, so 12 is stored again.
        if (damage > iUserTankDPSMax)
            iUserTankDPSMax = (int)damage;
    }
    public void RecordRadius(int r)
    {
        iUserTankAreaMax = Mathf.Max(r, iUserTankAreaMax);
        // Example: radii 30, 12, 50 give max 50 and min 12. Without the flag, the min would stay
        // 0.
        iUserTankAreaMin = m_AreaMinSet ? Mathf.Min(r, iUserTankAreaMin) : r;
        m_AreaMinSet = true;
    }
    public void RecordDamage(int d)
    {
        iDemageMax = Mathf.Max(d, iDemageMax);
        iDemageMin = m_DemageMinSet ? Mathf.Min(d, iDemageMin) : d;
        m_DemageMinSet = true;
    }
    public void RecordCriticalDamage(int d)
    {
        iCritCount++;
        iCritDemageMax = Mathf.Max(d, iCritDemageMax);
        // After the increment, iCritCount of 1 marks the first sample, which sets the min
        // directly.
        iCritDemageMin = iCritCount > 1 ? Mathf.Min(d, iCritDemageMin) : d;
    }
    public void RecordDamageToMe(int d, bool isCrushed)
    {
        // isCrushed chooses the Attact pair, otherwise the Impact pair. Both cases add to the
        // count and the total.
        if (isCrushed)
        {
            iAttactUserMax = Mathf.Max(d, iAttactUserMax);
            iAttactUserMin = m_AttactUserMinSet ? Mathf.Min(d, iAttactUserMin) : d;
            m_AttactUserMinSet = true;
        }
        else
        {
            iImpactUserMax = Mathf.Max(d, iImpactUserMax);
            iImpactUserMin = m_ImpactUserMinSet ? Mathf.Min(d, iImpactUserMin) : d;
            m_ImpactUserMinSet = true;
        }
        iDemageUserCount++;
        iDemageUserTotal += d;
    }
    public void RecordAttackCD(int ms)
    {
        iUserTankAttackCDMax = Mathf.Max(ms, iUserTankAttackCDMax);
        iUserTankAttackCDMin = m_AttackCDMinSet ? Math.Min(ms, iUserTankAttackCDMin) : ms;
        m_AttackCDMinSet = true;
    }
    public void RecordMove(Vector3 dist)
    {
        // Positive x adds to right, otherwise to left; positive z adds to up, otherwise to down.
        // Each part is truncated toward zero, so (2.7, 0, -0.4) adds 2 to right and 0 to down.
        if (dist.x > 0)
        {
            iMoveRightTotal += (int)(dist.x);
        }
        else
        {
            iMoveLeftTotal += (int)(-dist.x);
        }

        if (dist.z > 0)
        {
            iMoveUpTotal += (int)(dist.z);
        }
        else
        {
            iMoveDownTotal += (int)(-dist.z);
        }
    }
    public void Reset()
    {
        iUserTankDPSMax = 0;      
        iUserTankAreaMax = 0;
        iUserTankAreaMin = 0;
        iDodgeCount = 0;
        iBulletHitCount = 0 ;
        iDemageMax = 0;
        iDemageMin = 0;
        iCritCount = 0;
        iCritDemageMax = 0;
        iCritDemageMin = 0;
        iUserTankHP = 0;
        iAttactUserMax = 0;
        iAttactUserMin = 0;
        iImpactUserMax = 0;
        iImpactUserMin = 0;
        iDemageUserCount = 0;
        iDemageUserTotal = 0;
        iUserTankAttackCDMax = 0;
        iUserTankAttackCDMin = 0;
        iMoveUpTotal = 0;
        iMoveDownTotal = 0;
        iMoveLeftTotal = 0;
        iMoveRightTotal = 0;
        // Clearing the flags lets the next sample set each minimum again.
        m_DemageMinSet = false;
        m_AttackCDMinSet = false;
        m_AreaMinSet = false;
        m_AttactUserMinSet = false;
        m_ImpactUserMinSet = false;
    }
}

public class Soldier
{
    public int iqibingDPSMax;
    public int iSkill1Count1;
    public int iSkill1Count2;
    public int iSkill1CDMax;
    public int iSkill1CDMin;
    public int iSkill2Count1;
    public int iSkill2Count2;
    public int iSkill2CDMax;
    public int iSkill2CDMin;
    public Soldier()
    {
    }
    public void Reset()
    {
        // Soldier keeps only plain counters with no minimum flags; Reset sets every one of them to
        // 0.
        iqibingDPSMax = 0;
        iSkill1Count1 = 0;
        iSkill1Count2 = 0;
        iSkill1CDMax = 0;
        iSkill1CDMin = 0;
        iSkill2Count1 = 0;
        iSkill2Count2 = 0;
        iSkill2CDMax = 0;
        iSkill2CDMin = 0;
    }
}

public class Base
{
    public int iBaseHPInit;
    public int iBaseDemageMax;
    public int iBaseDemageMin;
    public int iTankHealCount;
    public int iTankHealMax;
    public int iTankHealMin;
    public int iTankHealTotal;

    public Base()
    {

    }
    public void Reset()
    {
        // Base holds plain values; Reset sets all seven to 0.
        iBaseHPInit = 0;
        iBaseDemageMax = 0;
        iBaseDemageMin = 0;
        iTankHealCount = 0;
        iTankHealMax = 0;
        iTankHealMin = 0;
        iTankHealTotal = 0;
    }
}

/// <summary>
/// 记录普通敌方坦克行为数据
/// </summary>
public class NormalTank
{
    public int iEnemyTankHpMax;
    public int iEnemyTankHpMin;
    public int iEnemyTankRound;
    public int iEnemyTankCount;
    public int iEnemyTankKilledCount;
    public int iEnemyTankKilledCount1;
    public int iEnemyTankScoreTotal;
    public int iEnemyTankScoreMax;
    public int iEnemyTankScoreMin;
    public int iEnemyTankAttackCount;
    public byte[] szEnemyTankAttackCount1;
    private bool m_ScoreMinSet;

    public NormalTank()
    {
      
    }
    public void Reset()
    {
        iEnemyTankHpMax = 0;
        iEnemyTankHpMin = 0;
        iEnemyTankRound = 0;
        iEnemyTankCount = 0;
        iEnemyTankKilledCount = 0;
        iEnemyTankKilledCount1 = 0;
        iEnemyTankScoreTotal = 0;
        iEnemyTankScoreMax = 0;
        iEnemyTankScoreMin = 0;
        iEnemyTankAttackCount = 0;
        m_ScoreMinSet = false;
    }
    public void RecordHp(int hp)
    {
        iEnemyTankHpMax = Mathf.Max(hp, iEnemyTankHpMax);
        // iEnemyTankCount doubles as the first-sample marker and counts RecordHp calls. Example:
        // hp 200 then 150 gives min 150, max 200 and count 2.
        iEnemyTankHpMin = iEnemyTankCount > 0 ? Mathf.Min(hp, iEnemyTankHpMin) : hp;

        iEnemyTankCount++;
    }
    public void RecordScore(int s)
    {
        iEnemyTankScoreMax = Mathf.Max(s, iEnemyTankScoreMax);
        iEnemyTankScoreMin = m_ScoreMinSet ? Mathf.Min(s, iEnemyTankScoreMin) : s;
        m_ScoreMinSet = true;
        // The total is summed over every call, next to the running max and min.
        iEnemyTankScoreTotal += s;
    }
}
public class Boss
{
    public int iBossCount;
    public int iBossKillCount;
    public byte[] szBossKillTime;
    
    public byte[] szEnemyTankHp;
    
    public int iEnemyBossScoreTotal;
    public int iEnemyBossScoreMax;
    public int iEnemyBossScoreMin;
    public int iEnemyBossAttackCount;
    public byte[] szEnemyBossAttackCount1;

    public Boss()
    {

    }
    public void Reset()
    {
        iBossCount = 0;
        iBossKillCount = 0;

        iEnemyBossScoreTotal = 0;
        iEnemyBossScoreMax = 0;
        iEnemyBossScoreMin = 0;
        iEnemyBossAttackCount = 0;

        // The byte fields are refilled through Common.StringToUTF8Byte instead of being left as
        // they were.
        szBossKillTime         = Common.StringToUTF8Byte(string.Empty);
        szEnemyTankHp          = Common.StringToUTF8Byte(string.Empty);
        szEnemyBossAttackCount1 = Common.StringToUTF8Byte(string.Empty);
    }
}
public class Obstacle
{
    public int iObstacleScoreTotal;
    public int iObstacleCount;
    public int iObstacleScoreMax;
    public int iObstacleScoreMin;

    public Obstacle()
    {
        
    }
    public void Reset()
    {
        // Obstacle keeps no minimum flag; Reset sets all four fields to 0.
        iObstacleScoreTotal = 0;
        iObstacleCount = 0;
        iObstacleScoreMax = 0;
        iObstacleScoreMin = 0;
    }
}

public class GoldBrick
{
    public int iGoldScoreTotal;
    public int iGoldCount;
    public int iGoldScoreMax;
    public int iGoldScoreMin;
    private bool m_GoldScoreMinSet;

    public GoldBrick()
    {

    }
    public void Reset()
    {
        iGoldScoreTotal = 0;
        iGoldCount = 0;
        iGoldScoreMax = 0;
        iGoldScoreMin = 0;
        m_GoldScoreMinSet = false;
    }

    public void AddGoldCount()
    {
        // Counts gold bricks separately; CalcScoreTotal does not change this count.
        iGoldCount++;
    }
    public void CalcScoreTotal(int addScore)
    {
        // The total sums the scores. Max is compared against the value left by the previous call
        // or by Reset; min starts from the first score after Reset.
        iGoldScoreTotal += addScore;
        if (addScore > iGoldScoreMax)
        {
            iGoldScoreMax = addScore;
        }
        if (!m_GoldScoreMinSet || addScore < iGoldScoreMin)
        {
            iGoldScoreMin = addScore;
            m_GoldScoreMinSet = true;
        }
    }
}

public class Bomb
{
    public int iBombCount1;
    public int iBombCount2;
    public int iBombCount3;
    public int iBombCount4;
    public int iBombCDMax;
    public int iBombCDMin;
    public int iBombMaxTime;
    public int iBombTotalTime;

    public int iUserItem1MaxDamage;
    public int iUserItem1TotalDamage;

    /// <summary>
    /// The field initializer creates the list, and the constructor's Reset then clears it.
    /// </summary>
    public List<int> BombCDTime = new List<int>();

    public Bomb()
    {
        Reset();
    }
    public void Reset()
    {
        // Because the list is a public field, it can be null here; a new list is created in that
        // case, otherwise it is cleared.
        if (null == BombCDTime)
        {
            BombCDTime = new List<int>();
        }
        else
        {
            BombCDTime.Clear();
        }

        iBombCount1 = 0;
        iBombCount2 = 0;
        iBombCount3 = 0;
        iBombCount4 = 0;
        iBombCDMax = 0;
        iBombCDMin = 0;
        iBombMaxTime = 0;
        iBombTotalTime = 0;
        iUserItem1MaxDamage = 0;
        iUserItem1TotalDamage = 0;
    }
}
