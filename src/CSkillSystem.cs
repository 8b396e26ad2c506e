/*
 * Queues skill casts and applies their effects after a delay. UseSkill looks up the skill record,
 * spawns its effect prefab at the cast point and adds a wait entry timed by the record's duration.
 * SysUpdate counts these timers down each frame and hands an expired entry to SkillHurtStart.
 * SkillHurtStart gathers targets by range and camp type, deals damage reduced by defense, then
 * applies the skill's buff. SkillCanUsed is a pre-check for skills that need an enemy in view, and
 * for the bomb item's skill the damage dealt is tallied onto the bomb item record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using conf;

public class CSkillSystem : CGameSystem
{
    /// <summary>
    /// A pending hit: who cast which skill at what level, where it lands, and the seconds left
    /// until SkillHurtStart runs for it.
    /// </summary>
    struct Skill_Hurt_Wait
    {
        public GameObject Sender;
        public int SkillID;
        public int SkillLevel;
        public Vector3 pos;
        public float leftTime;
    };

    private INetworkSystem m_NetSystem;
    private ResCtrlSystem m_ResSystem;

    /// <summary>
    /// Filled by UseSkill and drained by SysUpdate; entries stay in cast order.
    /// </summary>
    private List<Skill_Hurt_Wait> m_WaitHurtList;

    // 用于统计炸弹道具
    private int m_iMaxHurt;
    /// <summary>
    /// Reset, accumulated and written out only while the bomb skill resolves; m_iMaxHurt holds the
    /// largest single hit and m_iTotalHurt the sum.
    /// </summary>
    private int m_iTotalHurt;

    #region SYSTEM FUNCTION  ============================================
    public CSkillSystem()
    {
    }

    public override void SysInitial()
    {
        szSysName = this.GetType().ToString();

        // Both systems are fetched here, so SysInitial must run before UseSkill, SkillCanUsed or a
        // queued hit, which all read skill records through m_ResSystem.
        m_NetSystem = CGameRoot.GetGameSystem<NetworkSystem>();
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();

        m_WaitHurtList = new List<Skill_Hurt_Wait>();

        IsSysEnable = true;
    }

    public override void SysUpdate()
    {
        if (m_WaitHurtList.Count > 0)
        {
            // Each entry is a struct, so it is copied out, decremented and written back; changing
            // only the loop copy would leave the list unchanged.
            for (int i=0; i < m_WaitHurtList.Count; i++)
            {
                Skill_Hurt_Wait item = m_WaitHurtList[i];
                item.leftTime -= Time.deltaTime;
                m_WaitHurtList[i] = item;
            }

            // Only the first expired entry fires per update, and the break is needed because
            // Remove changes the list while foreach walks it. Two entries due in the same frame
            // therefore resolve one frame apart.
            foreach (Skill_Hurt_Wait item in m_WaitHurtList)
            {
                if (item.leftTime <= 0.0f)
                {
                    SkillHurtStart(item);

                    m_WaitHurtList.Remove(item);

                    break;
                }
            }
        }
    }
    #endregion

    private void OnGetSkillList()
    {
        int[] SkillList = {1,2,3};

        // test only
        if (SkillUIControl.instance != null)
        {
            SkillUIControl.instance.OnSkillList(SkillList);
        }
    }

    // 向服务器请求当前技能状态
    public bool ReadySkill(int SkillID)
    {
        // Always reports ready; the SkillID is not checked.
        return true;
    }

    // 设置一个技能 SkillID 为技能ID, pos为位置
    public bool UseSkill(GameObject Sender, int SkillID, Vector3 pos, int level)
    {
        // 初始化数据
        ResSkill resSkill = m_ResSystem.resSkill.GetRecord(SkillID);
		if (resSkill == null)
        {
            Debug.Log("当前技能数据不存在 SkillID = " + SkillID.ToString());
            return false;
        }

        Vector3 ef_pos = pos;
        // 使用一个全局的特效
        string szEffPrefab = "Effect/Skill/" 
            + System.Text.Encoding.UTF8.GetString(resSkill.szEffectName).TrimEnd('\0');

        // szEffectName is a fixed-size byte field, so the trailing NUL bytes are trimmed before
        // the resource path is built.
        GameObject eff = COMMON.MapHelper.CreateGameObjWithPerfab(szEffPrefab);
        // The effect and the later hit both use this position with its height forced to 1,
        // whatever height was passed in.
        ef_pos.y = 1.0f;

        if (eff == null)
        {
            Debug.Log(string.Format("====== Create Skill[{0}] Effect[{1}] fail ======", resSkill.iID, szEffPrefab));
        }
        else
        {
            // 判断是否是需要更换资源的类型
            EffectAgent agent = eff.GetComponent<EffectAgent>();
            // When the prefab carries an EffectAgent, the first instance only serves to read the
            // real prefab name via GetEffPerfab(1); it is destroyed and replaced by an instance of
            // that prefab.
            if (agent != null)
            {
                szEffPrefab = "Effect/Skill/" + agent.GetEffPerfab(1);

                GameObject.Destroy(eff);
                eff = null;
                eff = COMMON.MapHelper.CreateGameObjWithPerfab(szEffPrefab);
            }

            eff.transform.position = ef_pos;

            // 摧毁由资源系统提供
            Destroyer destroyer = eff.GetComponent<Destroyer>();
            // Effects without a Destroyer are removed after the skill's duration, the same delay
            // used for the hit below.
            if (destroyer == null)
            {
                GameObject.Destroy(eff, resSkill.iDuration);
            }
        }

        // 加入等待表
        Skill_Hurt_Wait wait;

        // The hit is queued even when the effect could not be created, so a missing prefab does
        // not cancel the damage.
        wait.SkillID = SkillID;
        wait.pos = ef_pos;
        // iDuration counts down in seconds via Time.deltaTime, e.g. 2 makes the hit land about two
        // seconds after the cast.
        wait.leftTime = resSkill.iDuration;
        wait.Sender = Sender;
        wait.SkillLevel = level;

        m_WaitHurtList.Add(wait);

        return true;
    }

    // 技能能否被释放
    public bool SkillCanUsed(int skillID, Vector3 pos)
    {
        // 初始化数据
        ResSkill resSkill = m_ResSystem.resSkill.GetRecord(skillID);
        if (resSkill == null)
        {
            Debug.Log("当前技能数据不存在 SkillID = " + skillID.ToString());
            return false;
        }

        // 是否需要目标
        if (resSkill.chIsNeedObj == 0)
        {
            // Skills flagged as needing no target can always be cast.
            return true;
        }

        // 需要一定范围内有目标
        if (resSkill.bTargetCampType == (byte)ERESSKILL_CAMP_TYPE.ERESSKILL_CAMP_ENEMY)
        {
            GameObject[] objs = Common.FindGameObjectsWithTag("Enemy");

            // The search box is sized from the map's column and row counts, not from the skill's
            // effect range.
            var curMap = COMMON.MapHelper.GetMapSize();
            float rectWidth = curMap.Col;
            float rectHeight = curMap.Row;
            foreach (GameObject item in objs)
            {
                Vector3 targetPos = item.transform.position;

                if (COMMON.MapHelper.PositionInRectView(targetPos, pos, rectWidth, rectHeight))
                    return true;
            }

            return false;
        }

        // Camp types other than enemy need no target here.
        return true;
    }

    // 释放技能
    private bool SkillHurtStart(Skill_Hurt_Wait shw)
    {
        // 初始化数据
        ResSkill resSkill = m_ResSystem.resSkill.GetRecord(shw.SkillID);
		if (resSkill == null)
        {
            Debug.Log("当前技能数据不存在 SkillID = " + shw.SkillID.ToString());
            return false;
        }

        // 1 是否在范围内表明场景内所有 2 周围ｘ测tag列表
        // 友方有 自己，多人情况下其他玩家，护送对象
        // 敌方有 敌人，敌方子弹
        List<GameObject> target_list = new List<GameObject>();

        // 判断不同的目标
        if (resSkill.bTargetRangeType == 1 && resSkill.bTargetCampType == (byte)ERESSKILL_CAMP_TYPE.ERESSKILL_CAMP_ENEMY)
        {
            // Range type 1 with the enemy camp takes every enemy inside the skill's X by Z effect
            // box around the landing point.
            GameObject[] objs = Common.FindGameObjectsWithTag("Enemy");

            foreach (GameObject item in objs)
            {
                Vector3 targetPos = item.transform.position;

                if (COMMON.MapHelper.PositionInRectView(targetPos, shw.pos, resSkill.iEffectRangeX, resSkill.iEffectRangeZ))
                    target_list.Add(item);
            }

            // In the endless tower the map objects listed by EndlessFight are tested with the same
            // box; the Contains check keeps an object already found by tag from being added twice.
            if (PointsSystem.instance.IsInEndlessTower())
            {
                foreach (GameObject endlessMapObj in EndlessFight.instance.mapObjectList)
                {
                    if (endlessMapObj == null) continue;

                    Vector3 targetPos = endlessMapObj.transform.position;

                    if (COMMON.MapHelper.PositionInRectView(targetPos, shw.pos, resSkill.iEffectRangeX, resSkill.iEffectRangeZ) 
                        && !target_list.Contains(endlessMapObj))
                        target_list.Add(endlessMapObj);
                }
            }

            // 删除子弹
            GameObject[] objs_ammo = Common.FindGameObjectsWithTag("Ammo");
            // Every object tagged Ammo is cleared, not only those inside the effect box.
            foreach (GameObject item in objs_ammo)
            {
                Hit hit_script = item.GetComponent<Hit>();
                if (hit_script != null)
                {
                    hit_script.DestroyAmmo();
                }
            }
        }
        else if (resSkill.bTargetRangeType == 1 && resSkill.bTargetCampType == (byte)ERESSKILL_CAMP_TYPE.ERESSKILL_CAMP_SELF)
        {
            // All player tanks become targets, with no range test.
            target_list.AddRange(PlayerTankCreate.instance.Players);
        }
        else if (resSkill.bTargetRangeType == (byte)ERESSKILL_RANGE_TYPE.ERESSKILL_RANGE_SINGLE 
            && resSkill.bTargetCampType == (byte)ERESSKILL_CAMP_TYPE.ERESSKILL_CAMP_ENEMY)
        {
            GameObject[] objs = Common.FindGameObjectsWithTag("Enemy");
            foreach (GameObject item in objs)
            {
                Vector3 targetPos = item.transform.position;

                if (COMMON.MapHelper.PositionInRectView(targetPos, shw.pos, resSkill.iEffectRangeX, resSkill.iEffectRangeZ))
                {
                    target_list.Add(item);

                    // Only the first enemy found in the box is taken, so which one is hit depends
                    // on the order of the returned array.
                    break;
                }
            }
        }
        else if (resSkill.bTargetRangeType == (byte)ERESSKILL_RANGE_TYPE.ERESSKILL_RANGE_SINGLE
            && resSkill.bTargetCampType == (byte)ERESSKILL_CAMP_TYPE.ERESSKILL_CAMP_SELF)
        {
            // 自身坦克
            target_list.Add(shw.Sender);
        }

        // The list is empty when no branch matched; then no damage is dealt, but the buff step
        // below still runs.
        Debug.Log(string.Format("====== Skill[{0:D}] Obj num[{1:D}] ======", resSkill.iID, target_list.Count));

        // Begin and End bracket the damage loop so the bomb tally covers exactly this cast.
        CollectHurtBegin(shw.SkillID);

        // 对这些目标设置特效
        foreach (GameObject item in target_list)
        {
            // 判断每个有一个ＢＵＧＦＦ减免他的伤害
            if (item == null)
            {
                continue;
            }

            int reduceValue = 0;
            // Only targets with a TankBase have defense; others take the full grown damage.
            TankBase tank_script = item.GetComponent<TankBase>();
            if (tank_script != null)
            {
                reduceValue = tank_script.iDefense;
            }

            if (resSkill.iDamageValue != 0)
            {
                Health health_script = item.GetComponent<Health>();
                // The grown damage minus the target's defense, e.g. 50 - 20 = 30. It is skipped
                // when defense is as large or larger.
                int healthchange = Common.GetGrowValueWithLevel(shw.SkillLevel, resSkill.iDamageValue, resSkill.bDamageGrowType, resSkill.iDamageGrowValue) - reduceValue;

                // Objects with Health take damage only while it stays positive, and only these
                // hits are added to the bomb tally.
                if (health_script != null && healthchange > 0)
                {
                    health_script.Hurt(healthchange, true);

                    CollectHurtValue(shw.SkillID, healthchange);
                    
                }
                else if (health_script == null)
                {
                    // 地图内障碍 额血值单独设置
                    MapTileHealth[] mapHealthScripts = item.GetComponentsInChildren<MapTileHealth>();
                    // Objects without Health, such as map obstacles, pass damage to each
                    // skill-destructible MapTileHealth child, using that tile's own Defence, e.g.
                    // 50 - 10 = 40; these hits are not added to the bomb tally.
                    for (int i = 0; i < mapHealthScripts.Length; ++i)
                    {
                        if (mapHealthScripts[i] != null && mapHealthScripts[i].CanBySkillDestory)
                        {
                            healthchange = Common.GetGrowValueWithLevel(shw.SkillLevel, resSkill.iDamageValue, resSkill.bDamageGrowType, resSkill.iDamageGrowValue) - (int)mapHealthScripts[i].Defence;

                            mapHealthScripts[i].Hurt(healthchange);
                        }
                    }
                }
            }
        }

        CollectHurtEnd(shw.SkillID);

        // 对这些目标设置BUFF
        if (resSkill.iBuffID <= 0)
            return true;

        // Self camp buffs the caster and team camp the local player's tank, even when the target
        // list is empty; any other camp type buffs each collected target.
        if (resSkill.bBuffCampType == (byte)ERESSKILL_BUFF_CAMP_TYPE.ERESSKILL_BUFF_CAMP_SELF)
        {
            Common.AddBufferToGameObject(shw.Sender, resSkill.iBuffID, shw.SkillLevel);
        }
        else if (resSkill.bBuffCampType == (byte)ERESSKILL_BUFF_CAMP_TYPE.ERESSKILL_BUFF_CAMP_TEAM)
        {
            Common.AddBufferToGameObject(PlayerTankCreate.instance.SelfTank, resSkill.iBuffID, shw.SkillLevel);
        }
        else
        {
            foreach (GameObject item in target_list)
            {
                Common.AddBufferToGameObject(item, resSkill.iBuffID, shw.SkillLevel);
            }
        }

        return true;
    }

    // 开始统计伤害
    private void CollectHurtBegin(int skillID)
    {
        // Stats are kept only for the bomb item's skill; other skills leave the last totals
        // untouched.
        if (CItemSystem.BOMB_SKILLID != skillID)
            return;

        m_iMaxHurt = 0;
        m_iTotalHurt = 0;
    }

    // 收集伤害
    private void CollectHurtValue(int skillID, int hurtValue)
    {
        if (CItemSystem.BOMB_SKILLID != skillID)
            return;

        // Hits of 30 and 45 give a max of 45 and a total of 75.
        if (m_iMaxHurt < hurtValue)
            m_iMaxHurt = hurtValue;

        m_iTotalHurt += hurtValue;
    }

    // 伤害统计完成
    private void CollectHurtEnd(int skillID)
    {
        if (CItemSystem.BOMB_SKILLID != skillID)
            return;

        // The totals are written to the bomb entry held by CGameSafe once every target has been
        // hit.
        var bombItem = CGameSafe.instance.GetBomb();
        bombItem.iUserItem1MaxDamage = m_iMaxHurt;
        bombItem.iUserItem1TotalDamage = m_iTotalHurt;
    }
}
