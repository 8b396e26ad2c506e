/*
 * Drives a self-destructing tank that finds targets by configured tags, chases them and detonates
 * when one comes close. InitLockTarget loads ranges, damage and weighted target tags. The message
 * handlers rebuild the cached target list when a player tank is created or a target-tagged tank
 * dies. Update runs only while hasTarget is set and only on every fifth frame; it switches between
 * a trace mode and a burn mode by target distance and steers through PathFindAI. Explode damages
 * nearby tanks and destructible map tiles, then kills this tank and removes the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelfExplosion : MonoBehaviour
{
    /// <summary>
    /// Gates both Update and OnTankDie. It is raised only when a refresh leaves the target list
    /// non-empty, and it is cleared by InitLockTarget and Explode.
    /// </summary>
    private bool hasTarget;

    float m_ViewLength = 10.0f;     //寻找目标距离
    float m_BombDist = 3.0f;        //爆炸距离
    int m_BombHurtValue = 200;      //爆炸伤害值
    int m_WallHurtLevel = 1;        //mapIndex上限
    float m_BombHurtRange = 5.0f;   //伤害的范围

    /// <summary>
    /// Holds the objects found for every tag in m_targetTagList, in tag order. Entries may be
    /// destroyed or inactive until the next RefreshTargetObject, so the range checks skip those.
    /// </summary>
    List<GameObject> m_targetList = new List<GameObject>();
    List<string> m_targetTagList = new List<string>();
    /// <summary>
    /// Lock weight per tag, kept index-aligned with m_targetTagList. InitLockTarget clears both
    /// lists and appends to them together.
    /// </summary>
    List<int> m_LockProb = new List<int>();    

    private Animator m_anim;

    void Start()
    {
        m_anim = GetComponentInChildren<Animator>();

        // Both listeners are removed again by RemoveMessageLister when Explode runs.
        Messenger.AddListener<GameObject>("CreatePlayerTank", OnCreatePlayerTank);
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
    }

    void RemoveMessageLister() {
        Messenger.RemoveListener<GameObject>("CreatePlayerTank", OnCreatePlayerTank);
        Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);
    }

    /// <summary>
    /// A new player tank may carry a target tag, so the cache is rebuilt. This handler can raise
    /// hasTarget but never lowers it.
    /// </summary>
    void OnCreatePlayerTank(GameObject goTank)
    {
        RefreshTargetObject();
        if (m_targetList.Count > 0)
        {
            hasTarget = true;
        }
    }

    /// <summary>
    /// Ignored while hasTarget is false, so a tank that found nothing at init never reacts to
    /// deaths. If the dying tank is this one, it detonates. Otherwise a death of any target-tagged
    /// tank rebuilds the cache once, and the break stops at the first matching tag.
    /// </summary>
    void OnTankDie(GameObject dieTank)
    {
        if (!hasTarget)
        {
            return;
        }
        if (gameObject == dieTank)
        {
            Explode();
            return;
        }
        for (int i = 0; i < m_targetTagList.Count; i++)
        {
            string strTag = m_targetTagList[i];
            if (dieTank.CompareTag(strTag))
            {
                RefreshTargetObject();
                if (m_targetList.Count > 0)
                {
                    hasTarget = true;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Update does nothing until this sets hasTarget. Tag i pairs with LockProb[i], so LockProb
    /// needs at least as many entries as aszTargetTag.
    /// </summary>
    public void InitLockTarget(conf.ResSelfExplosion resSE, conf.ResTankTargetLock targetLockConfig)
    {
        hasTarget = false;
        m_targetTagList.Clear();
        m_LockProb.Clear();

        m_ViewLength = resSE.nVisionDistance;
        m_BombDist = resSE.nExplosionDistance;
        m_BombHurtValue = resSE.iDamageValue;
        m_WallHurtLevel = resSE.chHurtBuildingMaxLevel;
        m_BombHurtRange = resSE.nDamageRange;

        if (targetLockConfig != null)
        {
            for (int i = 0; i < targetLockConfig.aszTargetTag.Length; i++)
            {
                // Each tag arrives as UTF-8 bytes. An entry with an empty decoded tag or a zero
                // weight is dropped from both lists, which keeps them aligned.
                string strTag = System.Text.UTF8Encoding.UTF8.GetString(targetLockConfig.aszTargetTag[i]);
                int prob = targetLockConfig.LockProb[i];
                if (strTag == string.Empty || prob == 0)
                    continue;
                m_targetTagList.Add(strTag);
                m_LockProb.Add(prob);
            }
        }

        RefreshTargetObject();
        // Needs both at least one tag and at least one resolved object.
        if (m_targetList.Count > 0 && m_targetTagList.Count > 0)
        {
            hasTarget = true;
        }
    }

    /// <summary>
    /// Rebuilds from scratch. A tag listed twice adds its objects twice, which only costs extra
    /// checks in TargetIsInRange.
    /// </summary>
    void RefreshTargetObject()
    {
        m_targetList.Clear();
        for (int i = 0; i < m_targetTagList.Count; i++)
        {
            string strTag = m_targetTagList[i];
            GameObject[] targetObjects = Common.FindGameObjectsWithTag(strTag);
            if (targetObjects.Length == 0)
                continue;
            for (int j = 0; j < targetObjects.Length; j++)
            {
                m_targetList.Add(targetObjects[j]);
            }
        }
    }

    void Update()
    {
        if (!hasTarget)
            return;

		// A buff reported by PlayerTankCreate suspends all of this logic for the frame.
		if (PlayerTankCreate.instance.HasBuffNeedToStopUpdate(this.gameObject))
			return;
			
        // Checks run on one frame in five, e.g. frames 5, 10 and 15, which also spaces out the
        // retargeting done in ActiveFindPath.
        if (Time.frameCount % 5 != 0)
            return;

        // Trace mode: no live target lies within m_ViewLength, so the tank keeps normal speed and
        // paths toward the first tag, in list order, that currently has any object.
        if (!TargetIsInRange(m_ViewLength))
        {
            if (m_anim != null)
            {
                m_anim.SetTrigger("Trace");
            }

            // Pathfinding is never started inside the endless tower, in either mode.
            if (!PointsSystem.instance.IsInEndlessTower())
            {
                for (int i = 0; i < m_targetTagList.Count; i++)
                {
                    string strTag = m_targetTagList[i];
                    GameObject gotarget = GameObject.FindGameObjectWithTag(strTag);
                    if (gotarget == null)
                        continue;
                    ActiveFindPath(gotarget);
                    break;
                }
            }

            TankMotor tO = gameObject.GetComponent<TankMotor>();
            if (tO != null)
                tO.SetSpecSpeedFactor(1.0f);
        }
        else
        {
            // Burn mode: the tank moves at double speed and paths to the highest-weighted tag's
            // object. getLockProbMaxGameObject returns null when that object is beyond
            // m_ViewLength, and ActiveFindPath then leaves the current path unchanged.
            if (m_anim != null)
            {
                m_anim.SetTrigger("Burn");
            }
            TankMotor tO = gameObject.GetComponent<TankMotor>();
            if (tO != null)
                tO.SetSpecSpeedFactor(2.0f);
            if (!PointsSystem.instance.IsInEndlessTower())
            {
                ActiveFindPath(getLockProbMaxGameObject());
            }
            // Any cached target can trigger detonation, not only the locked one; with the default
            // values, that means anything within 3 units.
            if (TargetIsInRange(m_BombDist))
            {
                Explode();
            }
        }
    }

    GameObject GetFirtOrderGameObject()
    {
        GameObject goTarget = null;
        for (int i = 0; i < m_targetTagList.Count; i++)
        {
            string strTag = m_targetTagList[0];
            goTarget = GameObject.FindGameObjectWithTag(strTag);
        }

        return goTarget;
    }

    /// <summary>
    /// Picks the index with the largest weight. The strict comparison keeps the earliest index on
    /// ties, so weights 30, 50, 50 select index 1.
    /// </summary>
    GameObject getLockProbMaxGameObject()
    {
        if (m_LockProb.Count <= 0)
        {
            return null;
        }
        int select = 0;
        for (int i = 1; i < m_LockProb.Count; ++i)
        {
            if (m_LockProb[select] < m_LockProb[i])
            {
                select = i;
            }
        }

        //根据权值，从优先级最高的开始，选择目标。
        string strTag = m_targetTagList[select];
        GameObject gotarget = GameObject.FindGameObjectWithTag(strTag);
        if (gotarget != null && GetDistance(gotarget, gameObject) <= m_ViewLength)
            return gotarget;
        return null;
    }

    /// <summary>
    /// Measures only the first cached object with the tag, on the XZ plane, and ignores any later
    /// objects that share it.
    /// </summary>
    bool TagIsInView(string strTag, float distance)
    {
        bool isInView = false;
        for (int i = 0; i < m_targetList.Count; i++)
        {
            GameObject target = m_targetList[i];
            if (target == null)
                continue;
            if (!target.active)
                continue;
            if (target.tag.CompareTo(strTag) == 0)
            {
                Vector3 v = target.transform.position;
                Vector3 v1 = this.gameObject.transform.position;
                v.y = 0;
                v1.y = 0;
                float d = Vector3.Distance(v, v1);
                if (d <= distance)
                    isInView = true;
                break;
            }
        }
        return isInView;
    }

    //激活寻路功能
    void ActiveFindPath(GameObject goTarget)
    {
        // Repeated calls retarget the same PathFindAI, which is added on first use; updateTime is
        // reset to 0.5 on each call.
        if (goTarget == null)
            return;
        PathFindAI pAI = gameObject.GetComponent<PathFindAI>();
        if (pAI == null)
            pAI = gameObject.AddComponent<PathFindAI>();
        //寻路目标
        pAI.targetObject = goTarget;
        pAI.enabled = true;
        pAI.updateTime = 0.5f;

        //显示警告图标
        SwitchPMPathFind(true);
    }

    //切换寻路状态机
    void SwitchPMPathFind(bool bActive)
    {
        PlayMakerFSM pMaker = gameObject.GetComponent<PlayMakerFSM>();
        TankAction action = gameObject.GetComponent<TankAction>();
        if (pMaker != null)
        {
            // The FSM flag is written before SwitchState is sent, so the EnemyAI machine sees the
            // new value when it handles the event.
            pMaker.FsmVariables.GetFsmBool("PathFinding").Value = bActive;
            action.SendEventToFSM("EnemyAI", "SwitchState", false);
        }
    }

    /// <summary>
    /// Returns true as soon as any live, active cached target lies within distance, measured with
    /// GetDistance's collider-aware method.
    /// </summary>
    bool TargetIsInRange(float distance)
    {
        for (int i = 0; i < m_targetList.Count; i++)
        {
            GameObject target = m_targetList[i];
            if (target == null)
                continue;
            if (!target.active)
                continue;
            if (GetDistance(target, gameObject) <= distance)
                return true;
        }
        return false;
    }

    void Explode()
    {
        // Outward damage is skipped only when both the range and the damage are zero or less.
        if (m_BombHurtRange > 0 || m_BombHurtValue > 0)
        {
            bool bEndlessMap = PointsSystem.instance.IsInEndlessTower();
            Vector3 vec = transform.position;
            List<GameObject> goTemps = new List<GameObject>();
            //获取Enemy
            GameObject[] enemys = Common.FindGameObjectsWithTag("Enemy");
            foreach (var enemy in enemys)
            {
                // This tank is excluded from the defence-adjusted hit because it dies below from
                // its own fixed harm.
                if (enemy == gameObject) continue;
                if (GetDistance(enemy, gameObject) <= m_BombHurtRange)
                {
                    goTemps.Add(enemy);
                }
            }

            //获取player
            GameObject[] players = Common.FindGameObjectsWithTag("Player");
            foreach (var player in players)
            {
                if (GetDistance(player, gameObject) <= m_BombHurtRange)
                {
                    goTemps.Add(player);
                }
            }

            foreach (var goTank in goTemps)
            {
                var tb = goTank.GetComponentInChildren<TankBase>();
                if (tb == null) continue;

                //输出伤害更换为防御修正的输出伤害
                Health otherHealth = tb.GetComponent<Health>();
                if (otherHealth == null) continue;
                // Damage is reduced by the victim's defence, e.g. 200 - 50 = 150. A result of
                // exactly zero is skipped.
                int iTmp = m_BombHurtValue - tb.iDefense;
                if (otherHealth != null && iTmp != 0)
                {
                    otherHealth.Hurt((Harm)iTmp);
                }
            }

            // Map tiles under each target tag are hurt first, then Wall and Home unless they are
            // already in the tag list, so no tile tag is hurt twice.
            foreach (string strTag in m_targetTagList)
            {
                HurtSpecTagObject(strTag);
            }
            string strTagWall = "Wall";
            if (!stringInTags(strTagWall))
            {
                HurtSpecTagObject(strTagWall);
            }
            strTagWall = "Home";
            if (!stringInTags(strTagWall))
            {
                HurtSpecTagObject(strTagWall);
            }
        }

        //自爆车以可承受最大伤害值死亡
        Health health = gameObject.GetComponent<Health>();
        // Listeners are removed and hasTarget is cleared before the lethal hurt, so a death
        // notification for this tank cannot re-enter Explode.
        RemoveMessageLister();
        hasTarget = false;
        Harm harm = new Harm(100000, HarmType.Slight);
        health.Hurt(harm);

        SelfExplosion sE = gameObject.GetComponent<SelfExplosion>();
        if (null != sE)
        {
            // Removing the component stops Update from running on later frames.
            Destroy(sE);
        }
    }

    bool stringInTags(string strSpecTag)
    {
        foreach (string szTag in m_targetTagList)
        {
            if (szTag == strSpecTag)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Hurts only objects that have a MapTileHealth and lie within m_BombHurtRange. The tile must
    /// allow enemy destruction and have a DamageLevel no higher than m_WallHurtLevel, and it takes
    /// the full damage with no defence applied.
    /// </summary>
    void HurtSpecTagObject(string strTag)
    {
        GameObject[] goSpecTags = Common.FindGameObjectsWithTag(strTag);
        foreach (GameObject goSpecTag in goSpecTags)
        {
            MapTileHealth mTH = COMMON.MapHelper.GetMapTileHealth(goSpecTag);
            if (mTH != null)
            {
                if (GetDistance(goSpecTag, gameObject) > m_BombHurtRange)
                    continue;
                if (mTH.CanEnemyDestroy && m_WallHurtLevel >= mTH.DamageLevel)
                {
                    mTH.Hurt((Harm)m_BombHurtValue);
                }
            }
        }
    }

    /// <summary>
    /// Measures on the XZ plane between non-trigger BoxColliders. Each collider becomes a rectangle
    /// built from its bounds centre and its size, and the smallest GetRectDistance over all pairs
    /// is used. If either object lacks a BoxCollider, or len stays -1 because triggers are skipped,
    /// it falls back to the distance between transform positions.
    /// </summary>
    float GetDistance(GameObject go1, GameObject go2)
    {
        var cs1 = go1.transform.GetComponents<BoxCollider>();
        var cs2 = go2.transform.GetComponents<BoxCollider>();
        if (cs1.Length > 0 && cs2.Length > 0)
        {
            float len = -1.0f;
            for(int i = 0; i < cs1.Length; ++i)
            {
                if (cs1[i].isTrigger) continue;

                var r1 = new Rect();
                r1.xMin = cs1[i].bounds.center.x - cs1[i].size.x * 0.5f;
                r1.xMax = cs1[i].bounds.center.x + cs1[i].size.x * 0.5f;
                r1.yMin = cs1[i].bounds.center.z - cs1[i].size.z * 0.5f;
                r1.yMax = cs1[i].bounds.center.z + cs1[i].size.z * 0.5f;
                foreach (var c in cs2)
                {
                    if (c.isTrigger) continue;

                    var r2 = new Rect();
                    r2.xMin = c.bounds.center.x - c.size.x * 0.5f;
                    r2.xMax = c.bounds.center.x + c.size.x * 0.5f;
                    r2.yMin = c.bounds.center.z - c.size.z * 0.5f;
                    r2.yMax = c.bounds.center.z + c.size.z * 0.5f;
                    float d = GetRectDistance(r1, r2);
                    if (len < 0) len = d;
                    if (len > d) len = d;
                }
            }

            if (len >= 0) return len;
        }

        var p1 = go1.transform.position;
        var p2 = go2.transform.position;
        p1.y = 0;
        p2.y = 0;
        return Vector3.Distance(p1, p2);
    }

    /// <summary>
    /// Overlapping rectangles give 0. Otherwise it finds, per axis, the smallest gap between any
    /// two edges and returns the larger of the two axes. For example, x ranges 0..2 and 5..7 give
    /// 3, y ranges 0..2 and 1..3 give 1, so the result is 3.
    /// </summary>
    float GetRectDistance(Rect rect1, Rect rect2)
    {
        if(rect1.Overlaps(rect2))
        {
            return 0;
        }
        float result = 0;
        float xd1 = Mathf.Abs(rect1.xMin - rect2.xMin);
        float xd2 = Mathf.Abs(rect1.xMin - rect2.xMax);
        if (xd1 > xd2) xd1 = xd2;
        xd2 = Mathf.Abs(rect1.xMax - rect2.xMin);
        if (xd1 > xd2) xd1 = xd2;
        xd2 = Mathf.Abs(rect1.xMax - rect2.xMax);
        if (xd1 > xd2) xd1 = xd2;


        float td1 = Mathf.Abs(rect1.yMin - rect2.yMin);
        float td2 = Mathf.Abs(rect1.yMin - rect2.yMax);
        if (td1 > td2) td1 = td2;
        td2 = Mathf.Abs(rect1.yMax - rect2.yMin);
        if (td1 > td2) td1 = td2;
        td2 = Mathf.Abs(rect1.yMax - rect2.yMax);
        if (td1 > td2) td1 = td2;
        result = xd1;
        if (xd1 < td1) result = td1;
        return result;
    }
}
