/*
 * Scene-wide battle controller kept as a single instance. Start sets the PVP flag, creates the
 * top-level _FireRoot and _DropRoot objects, prepares the UI resource pool and starts the
 * enemy-near-home tip, which Update then drives every frame. Other code calls it to kill all
 * enemies, test whether a position is taken by a tank, look up hit effects by material type, and
 * spawn pooled gold bricks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using conf;

/// <summary> 
/// 战场动态控制 
/// </summary>
public class BattleFieldControl : MonoBehaviour
{

    /// <summary>
    /// Both roots stay null until Start creates them, so anything that parents to them must run
    /// after this component's Start.
    /// </summary>
    public static Transform FIRE_ROOT=null;
    public static Transform DROP_ROOT=null;

    [System.Serializable]
    public class HitEffectInfo
    {
        //材料类型
        public int MatType = 0;
        //该材料类型的击中效果
        public GameObject HitEffect;
    }

    public List<HitEffectInfo> m_HitEffectList = new List<HitEffectInfo>();

    // 当前战场是否是PVP模式
    [HideInInspector]
    public static bool bIsPvpMode = false;

    // 敌人临近大本营消息提示
    private EnemyNearHomeTip m_EnemyNearHomeTip;

    [HideInInspector]
    public int EatGold;

    void Awake()
    {
        transform.position = Vector3.zero;
        // A later duplicate destroys its own GameObject, and the first instance stays registered.
        if (instance != null)
        {
            Debug.LogError("Duplicated BattleFieldControl instances!");
            GameObject.Destroy(gameObject);
            return;
        }
        instance = this;
    }

    public static BattleFieldControl instance = null;

    void Start()
    {
        if (null != PointsSystem.instance && PointsSystem.instance.PlayMode == (int)ResPlayMode.PVP_MODE)
        {
            bIsPvpMode = true;
        }

        //初始化统一的特效根对象
        FIRE_ROOT = new GameObject("_FireRoot").transform;
        FIRE_ROOT.parent = null;              //置顶层级
        FIRE_ROOT.localPosition = Vector3.zero;
        FIRE_ROOT.localRotation = Quaternion.identity;

        //初始化统一的掉落根对象
        DROP_ROOT = new GameObject("_DropRoot").transform;
        DROP_ROOT.parent = null;              //置顶层级
        DROP_ROOT.localPosition = Vector3.zero;
        DROP_ROOT.localRotation = Quaternion.identity;

        // 初始化UI资源池
        UIResPool.GetInstance().InitPoolInCurrentScene();

        // 初始化敌人临近大本营提示
        m_EnemyNearHomeTip = new EnemyNearHomeTip();
        if (m_EnemyNearHomeTip != null)
        {
            m_EnemyNearHomeTip.Start();
        }

        // 吃金砖数量重置
        EatGold = 0;
    }

    void Update()
    {
        if (null != m_EnemyNearHomeTip)
        {
            m_EnemyNearHomeTip.Update();
        }
    }

    //击杀当前战场内所有敌人
    public void BombAllEnemies()
    {
        CGameSafe.instance.GetBuffStuff().ActiveBuffVerify(BuffType.BUFF_TYPE_KILLALL);

        GameObject[] enemies = EnemyTankCreate.instance.Enemies;
        if (null != enemies)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                GameObject enemy = enemies[i];
                if (null == enemy) continue;

                Health enemy_health = enemy.GetComponent<Health>();
                if (enemy_health)
                {
                    // Each non-null enemy that has a Health component receives a 10000 harm of
                    // type Tons.
                    enemy_health.Hurt((new Harm(10000, HarmType.Tons)), true);
                }
            }
        }
    }

    //检测该位置是否已经被占用
    public bool IsTankOccupied(Vector3 pos, float radius)
    {
        //是否出生在敌人内
        if (EnemyTankCreate.instance.FindAnyEnemyNearby(pos, radius) != null) return true;
        //是否出生在英雄（包括自己和他人）内
        if (PlayerTankCreate.instance.FindAnyPlayerNearby(pos, radius) != null) return true;

        return false;
    }

    //返回是否有临近坦克，没有则返回Null
    public GameObject IsTankNearby(Vector3 pos)
    {
        // The radius is fixed at 1.0 and enemies are checked first, so an enemy is returned when
        // both an enemy and a player are nearby.
        GameObject obj = EnemyTankCreate.instance.FindAnyEnemyNearby(pos, 1.0f);
        if (null == obj)
            obj = PlayerTankCreate.instance.FindAnyPlayerNearby(pos, 1.0f);

        return obj;
    }

    public string GetHitEffectName(int iMatType)
    {
        // The first entry with a matching material type wins; an empty string means no match.
        for (int i = 0; i < m_HitEffectList.Count; i++)
        {
            HitEffectInfo getHitEffect = m_HitEffectList[i];
            if (getHitEffect.MatType == iMatType)
                return getHitEffect.HitEffect.name;
        }
        return string.Empty;
    }

    public GameObject CreateGoldBrick(Vector3 pos)
    {
        SpawnPool pool = PoolManager.Pools["EffectCache"];
        if (pool != null)
        {
            // Bricks are always placed at height 1, whatever y was passed in.
            pos.y = 1f;
            Transform goldBrick = pool.Spawn("GoldBrick_1", pos, Quaternion.identity, DROP_ROOT);
            if (EatGold < 0)
            {
                EatGold = 0;
            }
            // Names run "Gold 0", "Gold 1" and so on; EatGold counts the bricks spawned since
            // Start and is clamped to 0 if it went negative.
            goldBrick.gameObject.name = "Gold " + EatGold;
            goldBrick.gameObject.layer = 1;
            // Every position and rotation axis is frozen, so physics never moves the brick.
            goldBrick.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;
            EatGold++;
            //放置超出摄像机范围，则回池处理
            DestroyOutCamera destroyOutCamera = goldBrick.GetComponent<DestroyOutCamera>();
            if (destroyOutCamera != null)
            {
                destroyOutCamera.ComeFrom(pool);
            }

            // After the increment EatGold is at least 1, so this runs on every spawn and adds
            // AutoEatGold to the player only if it is missing.
            if (EatGold > 0)
            {
                GameObject player = PlayerTankCreate.instance.SelfTank;
                if (player != null)
                {
                    AutoEatGold autoEatGold = player.GetComponent<AutoEatGold>();
                    if (autoEatGold == null)
                        player.AddComponent<AutoEatGold>();
                }
            }
            return goldBrick.gameObject;
        }
        return null;
    }
}
