/*
 * Spawns the eff prefab from the EffectCache pool at the centre of an entering collider's bounds,
 * but only for Ammo-tagged objects whose Hit component is not marked as enemy.
 */
using UnityEngine;
using PathologicalGames;

class HitEffectsMultiPos : MonoBehaviour
{

    public Transform eff;


    void OnTriggerEnter(Collider hit)
    {
        string colTag = this.tag;

        Hit hitAlgorithm = hit.gameObject.GetComponent<Hit>();
        if (hitAlgorithm == null)
        {
            return;
        }

        if (hit.gameObject.CompareTag("Ammo") && !hitAlgorithm.isEnemy)
        {

            if (PoolManager.Pools.ContainsKey("EffectCache"))
            {
                SpawnPool _poolForEffect = PoolManager.Pools["EffectCache"];

                // The prefab is looked up by eff's name, so no effect spawns unless the pool
                // registers a prefab of exactly that name.
                if (_poolForEffect != null && _poolForEffect.prefabs != null && _poolForEffect.prefabs.ContainsKey(eff.name))
                {
                    Transform effTrans = _poolForEffect.Spawn(eff.name, hit.bounds.center, Quaternion.identity, null);
                    Common.ResetDestroyerForPool(effTrans, _poolForEffect);
                }
            }
        }
    }
}
