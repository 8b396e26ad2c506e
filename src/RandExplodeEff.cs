/*
 * Drives a falling-bomb effect. RandExplode and Missile set its landing point with SetDestPos, and
 * PlayExplodeEff snaps it there, damages tanks within a horizontal radius, spawns the explosion
 * effect and sound, and can schedule ShowRemains to spawn debris after a delay.
 */
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 随机爆炸的子类掉落炸弹效果
/// </summary>
public class RandExplodeEff : MonoBehaviour
{
    [Tooltip("随机爆炸特效")]
    public GameObject ExplodeEffectPrefab;
    [Tooltip("爆炸音效")]
    public ClipType ExplodeClip;
    [Tooltip("爆炸后多久开始出现残留物")]
    public float ExplodeRemainsComeOut;
    [Tooltip("爆炸残留物的Prefab")]
    public GameObject ExplodeRemainsPrefab;
    [HideInInspector]
    public string sDamageTankTagName = "Player";//随机爆炸的伤害标签名
    [Tooltip("随机爆炸伤害值")]
    public int iExplodeDamage = 10;//随机爆炸的伤害值
    [Tooltip("随机爆炸伤害范围半径")]
    public float fExplodeRange = 3;//随机爆炸的伤害半径
    [HideInInspector]
    public Vector3 vecDestPos = Vector3.zero; //掉落最终目标点
    private SpawnPool _pool;

    public void SetDestPos(Vector3 pos)
    {
        vecDestPos = pos;
    }

    private void OnDisable()
    {
        // Cancels a pending ShowRemains so it does not run after the object is disabled.
        CancelInvoke();
    }

    void PlayExplodeEff()
    {
        // Snaps to the target so damage and effects use the exact landing point, wherever the
        // moving object has got to.
        transform.position = vecDestPos;

        ExplodeByPos (transform.position, sDamageTankTagName);
        if (ExplodeEffectPrefab != null)
        {
            if (PoolManager.Pools.TryGetValue("RandomExplosion", out _pool))
            {
                Transform t = _pool.Spawn(ExplodeEffectPrefab.name, transform.position, ExplodeEffectPrefab.transform.rotation);
                Common.ResetDestroyerForPool(t, _pool );
            }
            else
            {
                GameObject.Instantiate(ExplodeEffectPrefab, transform.position, ExplodeEffectPrefab.transform.rotation);
            }
        }

        if (AudioManager.instance)
        {
            AudioManager.instance.PlayEffectSoundByType(ExplodeClip);
        }

        if(ExplodeRemainsComeOut > 0)
        {
            // A delay of 0 or less skips the remains.
            Invoke("ShowRemains", ExplodeRemainsComeOut);
        }
        
	}

    /// <summary>
    /// 坦克碰撞炸弹爆炸产生的的伤害效果
    /// </summary>
    /// <param name="vecExplodePos">炸弹的爆炸坐标位置</param>
    /// <param name="sTankTagName">检测的坦克标签</param>
    void ExplodeByPos(Vector3 vecExplodePos, string sTankTagName)
    {
        GameObject[] gos = null;
        // The tag picks players, enemies or both; any other value leaves gos null and nothing is
        // damaged.
        if (sTankTagName == "Player")
        {
            gos = PlayerTankCreate.instance.Players;
        }       
        else if (sTankTagName == "Enemy")
        {
            gos = EnemyTankCreate.instance.Enemies;
        }
        else if (sTankTagName == "All")
        {
            gos = Common.ArrayJoin(EnemyTankCreate.instance.Enemies, PlayerTankCreate.instance.Players);
        }

        if (gos == null || gos.Length == 0)
            return;

        // Squared distances are compared, and y is zeroed so height is ignored. Example: radius 3
        // gives 9; an offset of (2,5,2) gives 8, which is a hit.
        float fExplosionRange = fExplodeRange * fExplodeRange;
        Vector3 vecTemp = Vector3.zero; 
        foreach (var go in gos)
        {
            if (go == null)
                continue;

            vecTemp = go.transform.position - vecExplodePos;
            vecTemp.y = 0;
            if (vecTemp.sqrMagnitude <= fExplosionRange)
            {
                TankBase tankBase = go.GetComponent<TankBase>();
                Health health = go.GetComponent<Health>();
                // Defence is subtracted and only positive damage is applied: 10 against 4 deals 6,
                // while 10 against 12 deals nothing.
                int damage = iExplodeDamage - tankBase.iDefense;//累加技能伤害
                if (health != null && damage > 0)
                {
                    health.Hurt(damage);
                }
            }
        }
    }

    void ShowRemains()
    {
        if (ExplodeRemainsPrefab == null)
            return;

        // Uses the pool the last PlayExplodeEff found; if there is none, it instantiates.
        if (_pool != null)
        {
            Transform t = _pool.Spawn(ExplodeRemainsPrefab.name, transform.position, ExplodeRemainsPrefab.transform.rotation);
            Common.ResetDestroyerForPool(t, _pool);
        }
        else
        {
            GameObject.Instantiate(ExplodeRemainsPrefab, transform.position, ExplodeRemainsPrefab.transform.rotation);
        }
    }

}
