/*
 * Runs an escort's skills from its soldier data, splitting them into passive skills, which fire on
 * their own or on tank-death events, and active skills, which are fired from a button and
 * broadcast back through "OnSkillUsed". InitEscrotSkill must run first: it fetches the game
 * systems, subscribes the event listeners and fills both lists. Update then fires passive skills
 * as their cooldown allows and, once an active skill has cooled down, adds its CD buff to this
 * object. Usage and cooldown figures go to CGameSafe's soldier record, and m_IsLeft picks the
 * skill1 or skill2 counters.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;

public class EscrotSkill : MonoBehaviour
{
    /// <summary>
    /// Per-skill runtime state. BeginTime is the Time.time of the last use, or of initialisation
    /// before any use, and cooldowns are measured from it. It is a struct, so callers change a copy
    /// and must store it back into the list.
    /// </summary>
    struct ESkillUseState
    {
        public conf.ResSkill skill;
        public float BeginTime;
        public bool hasUsed;
        public int UsedTims;
        public int CDTime;
        public int level;
    }

    /// <summary>
    /// Active-skill state. HasAddBuff stops the CD buff from being added more than once per
    /// cooldown cycle until OnSkillUsed clears it.
    /// </summary>
    struct ESkillUseStateInitiative
    {
        public ESkillUseState EUS;
        public int CDBuffID;
        public bool CanUseTime;
        public bool HasAddBuff;
    }

    private ResCtrlSystem m_ResSystem;
    private CSkillSystem m_SkillSystem;
    private int m_EscortID;
    private bool m_IsLeft;
    private List<ESkillUseState> m_SkillListPassive = new List<ESkillUseState>();
    private List<ESkillUseStateInitiative> m_SkillListInitiative = new List<ESkillUseStateInitiative>();

    // Use this for initialization
    void Start()
    {

    }

    void OnDisable()
    {
        Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);
        Messenger.RemoveListener<int>("OnSkillUsed", OnSkillUsed);
    }

    /// <summary>
    /// Listeners added here are removed in OnDisable.
    /// </summary>
    void InitSystem()
    {
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_SkillSystem = CGameRoot.GetGameSystem<CSkillSystem>();

        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
        Messenger.AddListener<int>("OnSkillUsed", OnSkillUsed);
    }

    /// <summary>
    /// The boss test comes first, so a dying boss fires only the KILLED_BOSS condition and never
    /// SELF_DIE.
    /// </summary>
    void OnTankDie(GameObject goTank)
    {
        if (goTank.IsBoss())
        {
            TryTrigerSkill(conf.ResSkillTrigerCondition.SKILL_TRIGER_KILLED_BOSS);
        }
        else if (goTank.isPlayerTank())
        {
            TryTrigerSkill(conf.ResSkillTrigerCondition.SKILL_TRIGER_SELF_DIE);
        }
    }

    /// <summary>
    /// Only passive skills are searched, and among them only normal-function skills whose trigger
    /// condition matches exactly. UseSkill still applies its own cooldown check to repeat-play
    /// skills.
    /// </summary>
    void TryTrigerSkill(conf.ResSkillTrigerCondition con)
    {
        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (((int)EUS.skill.bSkillTrigerCond) != ((int)con))
            {
                continue;
            }

            if (EUS.skill.bSkillFunType != (byte)conf.ResSkillFunctionType.SKILL_FUN_NORMAL)
            {
                continue;//不是技能就不执行
            }
            if (UseSkill(ref EUS))
            {
                // Written back because EUS is a copy of the list element.
                m_SkillListPassive[i] = EUS;
            }
        }
    }

    /// <summary>
    /// Returns the largest grown revive count among revive-function passive skills, or 0 when there
    /// are none.
    /// </summary>
    public int GetAllReviveTimes()
    {
        int maxTimes = 0;
        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (EUS.skill.bSkillFunType == (byte)conf.ResSkillFunctionType.SKILL_FUN_REVIVE)//复活
            {
                int times = Common.GetGrowValueWithLevel(EUS.level, EUS.skill.iDamageValue, EUS.skill.bDamageGrowType, EUS.skill.iDamageGrowValue);
                if (maxTimes < times)
                {
                    maxTimes = times;
                }
            }
        }
        return maxTimes;
    }

    public int GetReviveSkillLevel()
    {
        int times = 0;
        int level = 0;
        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (EUS.skill.bSkillFunType == (byte)conf.ResSkillFunctionType.SKILL_FUN_REVIVE)//复活
            {
                int tempTimes = Common.GetGrowValueWithLevel(EUS.level, EUS.skill.iDamageValue, EUS.skill.bDamageGrowType, EUS.skill.iDamageGrowValue);
                // The strict comparison keeps the first skill on ties, and a revive count of 0 or
                // less is never chosen.
                if (times < tempTimes)
                {
                    times = tempTimes;
                    level = EUS.level;
                }
            }
        }

        // Returns the level of the revive skill with the most revives, or 0 if there is none.
        return level;
    }

    public int GetReviveSkillID()
    {
        int times = 0;
        int id = 0;
        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (EUS.skill.bSkillFunType == (byte)conf.ResSkillFunctionType.SKILL_FUN_REVIVE)//复活
            {
                int tempTimes = Common.GetGrowValueWithLevel(EUS.level, EUS.skill.iDamageValue, EUS.skill.bDamageGrowType, EUS.skill.iDamageGrowValue);
                if (times < tempTimes)
                {
                    times = tempTimes;
                    id = EUS.skill.iID;
                }
            }
        }

        return id;
    }

    /// <summary>
    /// Takes the first revive skill in list order, which need not be the one GetReviveSkillID
    /// picks.
    /// </summary>
    public int GetReviveSkillBuffID()
    {
        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (EUS.skill.bSkillFunType == (byte)conf.ResSkillFunctionType.SKILL_FUN_REVIVE)//复活
            {
                return EUS.skill.iBuffID;
            }
        }

        return 0;
    }

    public int GetEscortID()
    {
        return m_EscortID;
    }

    /// <summary>
    /// Returns the first active skill with a positive ID, or 0. OnSkillUsed accepts only this ID.
    /// </summary>
    public int GetEscortInitSkill()
    {
        List<int> SkillIDList = new List<int>();
        foreach (var EUS in m_SkillListInitiative)
        {
            if (EUS.EUS.skill.iID > 0)
            {
                return EUS.EUS.skill.iID;
            }
        }
        return 0;
    }

    /// <summary>
    /// The lists are cleared before the soldier lookup, so an early return leaves the escort with
    /// no skills.
    /// </summary>
    public void InitEscrotSkill(int EscortID, bool isLeft)
    {
        m_IsLeft = isLeft;
        InitSystem();
        m_SkillListPassive.Clear();
        m_SkillListInitiative.Clear();

        m_EscortID = EscortID;
        CSoldierSystem soldierSys = CGameRoot.GetGameSystem<CSoldierSystem>();
        if (soldierSys == null)
        {
            return;
        }

        SoldierData Data = soldierSys.GetActiveDataByID(EscortID);
        if (Data == null)
        {
            return;
        }

        for (int i = 0; i < Data.skills.Length; ++i)
        {
            // Skills that are missing or have level 0 or less are skipped, as are IDs with no
            // skill record.
            if (Data.skills[i] == null || Data.skills[i].nLevel <= 0)
            {
                continue;
            }
            conf.ResSkill recSkill = m_ResSystem.resSkill.GetRecord(Data.skills[i].iID);
            if (recSkill == null)
            {
                continue;
            }
            ESkillUseState EUS;
            EUS.skill = recSkill;
            EUS.BeginTime = Time.time;
            EUS.UsedTims = 0;
            EUS.hasUsed = false;

            // The level comes from the soldier's level, not from the skill entry's nLevel. It is
            // the level UseSkill passes to the skill system.
            EUS.level = (int)Data.level;
            // Grown at level 1 from bCD. The cooldown checks in this class compare against
            // skill.bCD directly.
            EUS.CDTime = Common.GetGrowValueWithLevel(1, recSkill.bCD, recSkill.bCDGrowType, recSkill.iCDGrowValue);

            // Skills of any type other than passive go to the active list.
            if (recSkill.bSkillType == (byte)SKILL_EFFECT_SORT.SKILL_SORT_PASSIVE)//被动循环技能
            {
                m_SkillListPassive.Add(EUS);
            }
            else//主动技能
            {
                ESkillUseStateInitiative EUSI;
                EUSI.EUS = EUS;
                EUSI.CDBuffID = recSkill.iCDBuffID;
                EUSI.HasAddBuff = false;
                EUSI.CanUseTime = false;
                m_SkillListInitiative.Add(EUSI);
            }
        }
    }

    void Update()
    {
        UpdatePassive();
        UpdateInitiativeSkill();
    }

    /// <summary>
    /// Fires untriggered passive skills every frame. Those with a trigger condition wait for
    /// TryTrigerSkill.
    /// </summary>
    void UpdatePassive()
    {
        if (m_SkillListPassive.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_SkillListPassive.Count; ++i)
        {
            ESkillUseState EUS = m_SkillListPassive[i];
            if (EUS.skill.bSkillTrigerCond > 0)
            {
                continue;//被动技能，但是条件不全，都不行
            }

            if (EUS.skill.bSkillFunType != (byte)conf.ResSkillFunctionType.SKILL_FUN_NORMAL)
            {
                continue;//不是技能就不执行
            }

            // One-shot skills (chIsRepeatPlay 0) fire at most once. Repeat skills are held back by
            // the cooldown check in UseSkill.
            if (EUS.hasUsed && EUS.skill.chIsRepeatPlay == 0)
            {
                continue;
            }

            if (UseSkill(ref EUS))
            {
                m_SkillListPassive[i] = EUS;
            }
        }
    }

    /// <summary>
    /// Marks each active skill as ready once its cooldown runs out. With bCD 30 and BeginTime 10,
    /// the buff is added on the first frame at or after time 40.
    /// </summary>
    void UpdateInitiativeSkill()
    {
        if (m_SkillListInitiative.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_SkillListInitiative.Count; ++i)
        {
            ESkillUseStateInitiative EUS = m_SkillListInitiative[i];
            float cdTime = Time.time - EUS.EUS.BeginTime;
            if (cdTime < EUS.EUS.skill.bCD)
            {
                continue;
            }

            if (EUS.HasAddBuff)
            {
                continue;
            }

            // Counted once per cooldown cycle, because of the HasAddBuff guard above.
            SafeReport_CanUseTimes();

            Debug.Log("奇兵CD时间到，可以释放技能");
            // The buff stays until OnSkillUsed removes it.
            Common.AddBufferToGameObject(gameObject, EUS.EUS.skill.iCDBuffID, 1);
            EUS.HasAddBuff = true;
            m_SkillListInitiative[i] = EUS;
        }
    }

    /// <summary>
    /// Receives the broadcast SkillBtn sends after an escort skill is fired. It restarts the
    /// cooldown, removes the ready buff and clears HasAddBuff so the next cycle can add it again.
    /// </summary>
    void OnSkillUsed(int skillID)
    {
        if (skillID != GetEscortInitSkill())
        {
            return;
        }
        if (m_SkillListInitiative.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_SkillListInitiative.Count; ++i)
        {
            ESkillUseStateInitiative EUSI = m_SkillListInitiative[i];
            if (EUSI.EUS.skill.iID != skillID)
            {
                continue;
            }

            EUSI.EUS.BeginTime = Time.time;
            EUSI.EUS.UsedTims++;
            EUSI.EUS.hasUsed = true;

            Common.RemoveBufferFromGameObject(gameObject, EUSI.EUS.skill.iCDBuffID);

            Debug.Log("奇兵释放技能 SkillID=" + EUSI.EUS.skill.iID);
            EUSI.HasAddBuff = false;
            m_SkillListInitiative[i] = EUSI;
        }
    }

    /// <summary>
    /// Returns true only when the skill system accepted the skill. Only then have BeginTime,
    /// UsedTims and hasUsed been changed, and the caller must store the copy back.
    /// </summary>
    private bool UseSkill(ref ESkillUseState EUS)
    {
        // Only repeat-play passive skills check the cooldown here. Other skills skip straight to
        // targeting.
        if (EUS.skill.chIsRepeatPlay == 1)//循环时间技能
        {
            if (EUS.skill.bSkillType == (byte)SKILL_EFFECT_SORT.SKILL_SORT_PASSIVE)//循环技能
            {
                if (Time.time - EUS.BeginTime < EUS.skill.bCD)
                {
                    return false;
                }
            }
        }

        // Picks the target position: bTargetNum 0 uses the main camera's position, 3 uses the
        // camera position pushed along z by its orthographicSize, and any other value uses this
        // escort's position.
        Vector3 dpos = transform.position;
        if (EUS.skill.bTargetNum == 0)
        {
            dpos = Camera.main.transform.position;
        }
        else if (EUS.skill.bTargetNum == 3)
        {
            dpos = Camera.main.transform.position + new Vector3(0.0f, 0.0f, Camera.main.orthographicSize);
        }

        if (!m_SkillSystem.SkillCanUsed(EUS.skill.iID, dpos))
        {
            Debug.Log("技能释放没有找到攻击对象");
            return false;
        }

        if (!m_SkillSystem.UseSkill(gameObject, EUS.skill.iID, dpos, EUS.level))
        {
            return false;
        }

        // Measured before BeginTime is reset, so it is the interval since the previous use or
        // since initialisation.
        float usedCd = Time.time - EUS.BeginTime;
        SafeReport_UseCD(usedCd);
        SafeReport_UseskillTimes();

        EUS.BeginTime = Time.time;
        EUS.UsedTims++;
        EUS.hasUsed = true;

        return true;
    }

    /// <summary>
    /// Keeps the integer-truncated max and min use intervals. A stored 0 counts as unset, so the
    /// first interval fills both. For intervals of 12.7 then 9.2, the first sets max and min to 12
    /// and the second lowers min to 9.
    /// </summary>
    void SafeReport_UseCD(float timeSpace)
    {
        if (m_IsLeft)
        {
            if (CGameSafe.instance.GetSoldier().iSkill1CDMax < (int)timeSpace || CGameSafe.instance.GetSoldier().iSkill1CDMax == 0)
            {
                CGameSafe.instance.GetSoldier().iSkill1CDMax = (int)timeSpace;
            }

            if (CGameSafe.instance.GetSoldier().iSkill1CDMin > (int)timeSpace || CGameSafe.instance.GetSoldier().iSkill1CDMin == 0)
            {
                CGameSafe.instance.GetSoldier().iSkill1CDMin = (int)timeSpace;
            }
        }
        else
        {
            if (CGameSafe.instance.GetSoldier().iSkill2CDMax < (int)timeSpace || CGameSafe.instance.GetSoldier().iSkill2CDMax == 0)
            {
                CGameSafe.instance.GetSoldier().iSkill2CDMax = (int)timeSpace;
            }

            if (CGameSafe.instance.GetSoldier().iSkill2CDMin > (int)timeSpace || CGameSafe.instance.GetSoldier().iSkill2CDMin == 0)
            {
                CGameSafe.instance.GetSoldier().iSkill2CDMin = (int)timeSpace;
            }
        }
    }

    /// <summary>
    /// Counts how many times a skill became ready. SafeReport_UseskillTimes counts actual uses.
    /// </summary>
    void SafeReport_CanUseTimes()
    {
        if (m_IsLeft)
        {
            CGameSafe.instance.GetSoldier().iSkill1Count2++;
        }
        else
        {
            CGameSafe.instance.GetSoldier().iSkill2Count2++;
        }
    }

    void SafeReport_UseskillTimes()
    {
        if (m_IsLeft)
        {
            CGameSafe.instance.GetSoldier().iSkill1Count1++;
        }
        else
        {
            CGameSafe.instance.GetSoldier().iSkill2Count1++;
        }
    }
}
