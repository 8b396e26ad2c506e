/*
 * Trap that, while a Player is inside its trigger, marks random ground points with warning effects
 * and, after a delay, drops flying-bomb effects on them. It keeps repeating on the first remaining
 * player until all have left. OnTriggerEnter starts a wave through MakeBombPos and then
 * ShotMissile, which sets m_ExplodeExecTimer. Update starts the MissileFly coroutine once that
 * time has passed, and MissileFly either starts the next wave or resets the state. The animator's
 * "Fire" bool follows these phases, and spawned effects come from the "RandomExplosion" pool when
 * that pool exists.
 */
using cs;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missile : MonoBehaviour
{
    [Tooltip("tank属性ID,用于给这个桶指定一些参数[怪物坦克属性]")]
    public int m_TankResID = 203026001;
    [Tooltip("爆炸预警特效")]
    public GameObject m_WarningEffect;
    [Tooltip("导弹飞行特效")]
    public GameObject m_BombFlyEffect;
    [Tooltip("报警后多少秒开始掉下导弹")]
    public float m_ExplodeExecInterval = 2;
    [Tooltip("动画控制器")]
    public Animator m_AnimatorController;
    [Tooltip("攻击间隔")]
    public float m_FireInterval = 2f;
    [Tooltip("攻击目标范围")]
    public float m_BombHurtRange = 3f;
    [Tooltip("飞弹的个数最小值")]
    public int m_MinBombsNum = 3;
    [Tooltip("飞弹的个数最小值")]
    public int m_MaxBombsNum = 5;

    private readonly int m_StateName = Animator.StringToHash("Fire");
    private bool m_stateIsFire = false;
    private List<GameObject> m_EnterPlayerList = new List<GameObject>();
    private List<Vector3> m_ExplodePosList;
    /// <summary>
    /// Time.time at which the bombs start falling; 0 means no wave is pending.
    /// </summary>
    private float m_ExplodeExecTimer;
    /// <summary>
    /// True while MissileFly runs, so Update and OnTriggerEnter cannot start a second wave on top
    /// of it.
    /// </summary>
    private bool m_isBombing = false;
    private SpawnPool _pool;

    void Awake()
    {
        ResCtrlSystem resSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        var property = resSys.resMapObject.GetRecord(m_TankResID);
        if (property == null)
        {
            // Without a matching record the tank attributes cannot be set, so the component
            // disables itself, which stops Update.
            enabled = false;
            return;
        }

        TankBase self = GetComponent<TankBase>();
        self.InitTankAttrFromTable(property);
        m_ExplodePosList = new List<Vector3>();

        if (!m_AnimatorController)
        {
            m_AnimatorController = GetComponentInChildren<Animator>();
        }
    }

    void OnEnable()
    {
        if (m_AnimatorController != null)
        {
            // On re-enable the local flag is read back from the animator so that the two agree.
            m_stateIsFire = m_AnimatorController.GetBool(m_StateName);
        }
        else
        {
            m_stateIsFire = false;
        }

        m_ExplodeExecTimer = 0;
        m_isBombing = false;
    }

    void Update()
    {
        // MissileFly sets m_isBombing before its first yield, so only one coroutine starts even
        // though the timer stays in the past.
        if (m_ExplodeExecTimer > 0 && m_ExplodeExecTimer <= Time.time && !m_isBombing && m_BombFlyEffect != null)
        {
            StartCoroutine(MissileFly());
        }

        // Checked only on every fifth frame.
        if (Time.frameCount % 5 == 0 && PointsSystem.instance.IsInEndlessTower())
        {
            //如果位置已经低于相机移动位置了，那么就销毁
            if ((Camera.main.transform.position.z - transform.position.z) >= 12f)
            {
                Destroy(gameObject);
            }
        }

    }

    IEnumerator MissileFly()
    {
        m_isBombing = true;

        if (_pool == null)
        {
            PoolManager.Pools.TryGetValue  ("RandomExplosion", out _pool);
        }

        Vector3 vecPos = Vector3.zero;
        int bombNum = m_ExplodePosList.Count;
        Transform pooledInstance = null;
        GameObject bombEff = null;
        RandExplodeEff RandExplodeEff = null;
        for (int i = 0; i < bombNum; ++i)
        {
            vecPos = m_ExplodePosList[i];

            if (_pool != null)
            {
                pooledInstance = _pool.Spawn(m_BombFlyEffect.name, vecPos, m_BombFlyEffect.transform.rotation);
                Common.ResetDestroyerForPool(pooledInstance, _pool);
            }
            else
            {
                bombEff = Instantiate(m_BombFlyEffect, vecPos, m_BombFlyEffect.transform.rotation) as GameObject;
                if (bombEff != null)
                {
                    pooledInstance = bombEff.transform;
                }
            }

            RandExplodeEff = pooledInstance.GetComponentInChildren<RandExplodeEff>();
            if (RandExplodeEff)
            {
                RandExplodeEff.SetDestPos(vecPos);
            }

            yield return new WaitForSeconds(0.1f);
            // The count is read again after each 0.1 s pause, so the loop bound follows the list's
            // current size.
            bombNum = m_ExplodePosList.Count;
        }
        // Fire is cleared once every bomb has launched, then the wave waits m_FireInterval before
        // deciding what to do next.
        m_AnimatorController.SetBool(m_StateName, false);
        yield return new WaitForSeconds(m_FireInterval);
        // Unity's overloaded == treats destroyed objects as null, so players destroyed while
        // inside are dropped here.
        m_EnterPlayerList.RemoveAll(p => p == null);
        if (m_EnterPlayerList.Count > 0)
        {
            if (m_EnterPlayerList[0] != null)
            {
                // The next wave aims at the first remaining player. ShotMissile sets a new exec
                // time, so Update restarts MissileFly after this coroutine clears m_isBombing.
                MakeBombPos(m_EnterPlayerList[0].transform.position);
                ShotMissile();
            }
        }
        else
        {
            // No players are left, so the positions and the timer are cleared and the next entry
            // starts a fresh wave.
            m_stateIsFire = false;
            m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
            m_ExplodePosList.Clear();
            m_ExplodeExecTimer = 0;
        }
        m_isBombing = false;
    }

    private void OnTriggerEnter(Collider hit)
    {
        if (null == hit.gameObject)
            return;

        if (!hit.gameObject.CompareTag("Player"))
            return;

        // A new wave starts only when idle, but the player is always added so later waves can
        // target them.
        if (!m_stateIsFire && !m_isBombing)
        {
            m_stateIsFire = !m_stateIsFire;
            m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
            MakeBombPos(hit.gameObject.transform.position);
            ShotMissile();
        }
        m_EnterPlayerList.Add(hit.gameObject);
    }

    void OnTriggerExit(Collider hit)
    {
        if (null == hit.gameObject)
            return;

        if (!hit.gameObject.CompareTag("Player"))
            return;

        m_EnterPlayerList.Remove(hit.gameObject);
        // Clears Fire when the last player leaves; a MissileFly that is already running still
        // finishes its wave.
        if (m_EnterPlayerList.Count <= 0)
        {
            m_stateIsFire = false;
            m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
        }
    }

    /// <summary>
    /// 产生将要选择爆炸的位置
    /// </summary>
    private void MakeBombPos(Vector3 targetPos)
    {
        //随机炸弹爆炸提示管理
        m_ExplodePosList.Clear();
        // When both limits are 1, one bomb lands exactly on the target.
        if (m_MaxBombsNum == m_MinBombsNum && m_MinBombsNum == 1)
        {
            m_ExplodePosList.Add(targetPos);
            return;
        }

        // The integer overload excludes the upper bound: with 3 and 5 the count is 3 or 4.
        int num = UnityEngine.Random.Range(m_MinBombsNum, m_MaxBombsNum);
        Vector3 newPos = targetPos;
        for (int i = 0; i < num; ++i)
        {
            float valueX = UnityEngine.Random.Range(-m_BombHurtRange, m_BombHurtRange);
            float valueZ = UnityEngine.Random.Range(-m_BombHurtRange, m_BombHurtRange);
            // Offsets add onto newPos, so each point lies within m_BombHurtRange on each axis of
            // the previous point, not of the target. Example: target x 0 with offsets +2 and +2
            // gives x 2, then x 4.
            newPos.x += valueX;
            newPos.z += valueZ;
            m_ExplodePosList.Add(newPos);
        }
    }

    /// <summary>
    /// 显示爆炸的警告
    /// </summary>
    private void ShotMissile()
    {
        // With no warning prefab or no positions nothing starts and m_ExplodeExecTimer is left
        // unchanged.
        if (m_WarningEffect == null)
            return;

        if (m_ExplodePosList.Count == 0)
        {
            return;
        }

        if (_pool == null)
        {
            PoolManager.Pools.TryGetValue("RandomExplosion", out _pool);
        }

        for (int i = 0; i < m_ExplodePosList.Count; i++)
        {
            if (_pool != null)
            {
                Transform t = _pool.Spawn(m_WarningEffect.name, m_ExplodePosList[i], m_WarningEffect.transform.rotation);
                Common.ResetDestroyerForPool(t, _pool);
            }
            else
            {
                GameObject.Instantiate(m_WarningEffect, m_ExplodePosList[i], m_WarningEffect.transform.rotation);
            }
        }
        m_AnimatorController.SetBool(m_StateName, true);
        // Example: Time.time 10 and an interval of 2 mean the bombs start at 12.
        m_ExplodeExecTimer = Time.time + m_ExplodeExecInterval;
        AudioManager.instance.PlayEffectSoundByType(ClipType.MISSILE_SHOOT);
    }


}
