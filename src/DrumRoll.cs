/*
 * Moves a roller at a constant velocity; it damages what it runs into and then explodes. Start
 * loads tank attributes from a resource record, and Update moves the roller each frame.
 * OnTriggerEnter applies impact damage to tiles or tanks and schedules Explode 0.15 seconds later.
 * Explode deals area damage to tanks, bosses and destroyable walls, spawns the Health destroy
 * effect and destroys the roller.
 */
using UnityEngine;
using System.Collections.Generic;


/*
碾压机(物件ID：203057001)
*/

public class DrumRoll : MonoBehaviour
{
    [Tooltip("爆炸后产生的伤害默认为0不产生伤害")]
    public int m_BombHurtValue = 0;

    [Tooltip("爆炸伤害范围(半径)")]
    public float m_BombHurtRange = 0;

    /// <summary>
    /// Set on the first damaging contact so later triggers are ignored while the delayed explosion
    /// is pending.
    /// </summary>
    private bool hasBomb = false;

    [Tooltip("tank属性ID,用于给这个桶指定一些参数[怪物坦克属性]")]
    public int m_TankResID = 203026001;

    [Tooltip("伤害建筑的级别")]
    public int m_WallHurtLevel = 1;

    /// <summary>
    /// World units per second; the default rolls toward −z.
    /// </summary>
    public Vector3 m_RunSpeed = new Vector3(0f, 0f, -1f);

    [Tooltip("撞击时对物体产生的伤害害")]
    public int m_HitHurtValue = 2000;

    void OnTriggerEnter(Collider hit)
    {
        if (hasBomb)
        {
            return;
        }
        if (hit.gameObject == null)
        {
            return;
        }

        string HitTag = hit.gameObject.tag;
        if (HitTag == "Ammo")
        {
            return;
        }

        bool bHighHurt = false;//是否产生了了伤害
        //伤害墙和地板
        if (HitTag == "Wall" || HitTag == "Home" || HitTag == "TargetBuilding" || HitTag == "Border")
        {
            MapTileHealth th = COMMON.MapHelper.GetMapTileHealth(hit.gameObject);
            // A tile is damaged only if enemies may destroy it and m_WallHurtLevel is at least its
            // DamageLevel, but contact with these tags triggers the explosion even when nothing is
            // damaged.
            if (th != null && th.CanEnemyDestroy == true)
            {
                if (this.m_WallHurtLevel >= th.DamageLevel)
                    th.Hurt((Harm)m_HitHurtValue);
            }
            bHighHurt = true;
        }
        else if(HitTag == "Enemy" || HitTag == "Player")
        {
            // Tank contact deals the full impact value with no defense subtracted.
            hit.GetComponent<Health>().Hurt(m_HitHurtValue, true);
            bHighHurt = true;
        }

        // Only wall-type or tank contacts lead to the explosion; any other tag leaves the roller
        // moving.
        if (bHighHurt == true)
        {
            Invoke("Explode", 0.15f);
            hasBomb = true;
        }
    }

    public void Explode()
    {
        // With both values at zero, area damage is skipped and Explode only spawns the effect and
        // removes the roller.
        if (m_BombHurtRange > 0 || m_BombHurtValue > 0)
        {
            bool bInEndlessLevel = PointsSystem.instance.IsInEndlessTower();

            Vector3 center = this.transform.position;
            List<GameObject> objList = new List<GameObject>();
            GameObject[] targets = Common.FindGameObjectsWithTag("Enemy");
            foreach (GameObject t in targets)
            {
                // Targets are chosen with PositionInRectView, using m_BombHurtRange for both
                // extents around the roller.
                if (COMMON.MapHelper.PositionInRectView(t.transform.position, center, m_BombHurtRange, m_BombHurtRange))
                    objList.Add(t);
            }
            //伤害玩家自己
            GameObject selfTank = PlayerTankCreate.instance.SelfTank;
            if (selfTank)
            {
                if (COMMON.MapHelper.PositionInRectView(selfTank.transform.position, center, m_BombHurtRange, m_BombHurtRange))
                    objList.Add(selfTank);
            }

            //是否需要爆炸Boss
            if (bInEndlessLevel)
            {
                //需要爆炸BOSS
                Transform[] bosss = EndlessBossManager.instance.FindAliveBoss(false);
                // In the endless tower each live boss is added with no range check.
                if (bosss != null && bosss.Length > 0)
                {
                    for(int nBossID=0; nBossID<bosss.Length; ++nBossID)
                    {
                        if (bosss[nBossID] != null)
                            objList.Add(bosss[nBossID].gameObject);
                    }                    
                }
            }
            
            foreach (GameObject g in objList)
            {
                TankBase tankBase = g.GetComponentInChildren<TankBase>();
                if (tankBase == null)
                    continue;
                Health hth = tankBase.GetComponent<Health>();
                if (hth == null)
                    continue;
                // Damage is the bomb value minus the target's defense, e.g. 500 against defense
                // 100 deals 400; a result of exactly zero is skipped.
                int hurtvalue = m_BombHurtValue - tankBase.iDefense;
                if (hth != null &&hurtvalue != 0)
                    hth.Hurt(hurtvalue, true);//减去防御
            }

            //伤害墙
            if (bInEndlessLevel)
            {
                // The endless tower scans all Wall-tagged objects and filters them by the same
                // rectangle; elsewhere the map's grid area is queried with the range truncated to
                // an int, e.g. 2.7 becomes 2.
                GameObject[] objects_wall = Common.FindGameObjectsWithTag("Wall");
                foreach (GameObject g in objects_wall)
                {
                    MapTileHealth mth = COMMON.MapHelper.GetMapTileHealth(g);
                    if (mth != null)
                    {
                        if (!COMMON.MapHelper.PositionInRectView(g.transform.position, center, m_BombHurtRange, m_BombHurtRange))
                            continue;

                        if (mth.CanEnemyDestroy == true)
                        {
                            if (this.m_WallHurtLevel >= mth.DamageLevel)
                                mth.Hurt(m_BombHurtValue);
                        }
                    }
                }
            }
            else
            {
                MapData mapdata = COMMON.MapHelper.GetMapData();
                List<GameObject> objectsList = mapdata.GetGridAreaGameObject(center, (int)m_BombHurtRange, (int)m_BombHurtRange);
                foreach (GameObject g in objectsList)
                {
                    MapTileHealth mth = COMMON.MapHelper.GetMapTileHealth(g);
                    if (mth != null && mth.CanEnemyDestroy == true)
                    {
                        if (this.m_WallHurtLevel >= mth.DamageLevel)
                            mth.Hurt(m_BombHurtValue);
                    }
                }
            }
        }


        // The roller's own Health component is required here; its destroy effect, if set, spawns
        // at the final position.
        Health hel = this.gameObject.GetComponent<Health>();
        if (hel.destroyEffectPrefab != null)
        {
            UnityEngine.Object.Instantiate(hel.destroyEffectPrefab, this.transform.position, Quaternion.identity);
        }
        Object.Destroy(gameObject);
    }

    void Start()
    {
        ResCtrlSystem rcsys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResTank record = rcsys.resMapObject.GetRecord(m_TankResID);
        if (record == null)
        {
            Debug.Log("ResTank ID=" + m_TankResID.ToString() + "不存在");
            // Disabling stops Update, so a roller without a record does not move.
            base.enabled = false;
            return;
        }

        TankBase tankbase = base.GetComponent<TankBase>();
        tankbase.InitTankAttrFromTable(record);
    }

    void Update()
    {
        this.transform.position += m_RunSpeed * Time.deltaTime;
        if (PointsSystem.instance.IsInEndlessTower())
        {
            // In the endless tower the roller is removed once the camera is 12 or more units past
            // it along z.
            if (Camera.main.transform.position.z - base.transform.position.z >= 12)
            {
                Object.Destroy(this.gameObject);
            }
        }
    }
}
