/*
 * A pooled pickup item reacts only to player-tagged colliders. Item 1 counts a gold brick, adds
 * itemNum to the endless-mode score, plays the gold brick sound and decrements the battlefield's
 * EatGold. Every item then spawns the Scene_0020 effect from the EffectCache pool and despawns
 * itself to that same pool.
 */
using UnityEngine;
using PathologicalGames;

public class PickUpItem : MonoBehaviour {
    public int itemID;                  /// 碰撞道具ID
    [Tooltip("如果是金砖，这里配分数")]
    public int itemNum;

    /// <summary>
    /// Buff处理
    /// </summary>
    /// <param name="hit">接触道具的对象</param>
    void OnTriggerEnter(Collider hit)
    {
        //接触道具的是Tank,接触此道具Tank加金币 
        
        if (hit.CompareTag("Player"))
        {
            if (itemID == 1)
            {
                CGameSafe.instance.GetGoldBrick().AddGoldCount();
                EndlessFight.instance.AddScore(itemNum, ADDSCORE_TYPE.GOLDBRICK);

                AudioManager.instance.PlayEffectSoundByType(ClipType.PICKUPGOLDBRICK, false);

                BattleFieldControl.instance.EatGold--;
            }

            CreatePickUpEffect();
            ReturnPool();
        }
        
    }

    /// <summary>
    /// 创建拾取道具的效果
    /// </summary>
    private void CreatePickUpEffect()
    {
        SpawnPool ea = PoolManager.Pools["EffectCache"];
        if (ea != null)
        {
            Transform trans = ea.Spawn("Scene_0020", this.transform.position, Quaternion.identity, BattleFieldControl.DROP_ROOT);
            if (trans != null)
            {
                Common.ResetDestroyerForPool(trans, ea);
            }
        }
    }

    public void ReturnPool()
    {
        // The item is despawned into EffectCache, so it has to have been spawned from that pool.
        SpawnPool buffPool = PoolManager.Pools["EffectCache"];
        if (buffPool != null)
        {
            buffPool.Despawn(transform);
        }
    }
}
