/*
 * Normal-tank variant of BaseEnemyCreate. Born effects are spawned from the "EffectCache" pool and
 * handed to Common.ResetDestroyerForPool. The tank is created by the base class, then deactivated
 * with a two-second wait. LastInitTankAttrs enables its EnemyAI FSM, disables BirthFromCamp and
 * reactivates it.
 */
using PathologicalGames;
using UnityEngine;

public class NormalEnemyCreate : BaseEnemyCreate
{    
	protected override void CreateBornEffect(Vector3 position)
	{
		SpawnPool specialTankEffectPool = null;
		if (PoolManager.Pools.TryGetValue("EffectCache", out specialTankEffectPool))
		{
			Transform transformEnemyBornEffect = specialTankEffectPool.Spawn("EnemyBorn", position, Quaternion.identity);
			if (transformEnemyBornEffect != null)
                Common.ResetDestroyerForPool(transformEnemyBornEffect, specialTankEffectPool);
		}
	}
    

    protected override GameObject InstantiateEnemyTank(int tankID, int tankKey, Vector3 validPos, conf.ResTank tankConfig, Transform parent)
    {
        // Reset first so a failed instantiation leaves no wait; a created tank stays inactive
        // until LastInitTankAttrs.
        _waitSeconds = 0;
        GameObject goTank = base.InstantiateEnemyTank(tankID, tankKey, validPos, tankConfig, parent);
        if (goTank != null)
        {
            _waitSeconds = 2f;
            goTank.SetActive(false);
        }
        return goTank;
    }

    protected override void CreateBornSplashEffect(Vector3 position)
    {
        SpawnPool specialTankEffectPool = PoolManager.Pools["EffectCache"];
        Transform transformEnemyBornEffect = specialTankEffectPool.Spawn("EnemyBornSplash", position, Quaternion.identity);
        if (transformEnemyBornEffect != null)
            Common.ResetDestroyerForPool(transformEnemyBornEffect, specialTankEffectPool);
    }

    protected override void LastInitTankAttrs(int tankID, int tankKey, GameObject goTank, conf.ResTank tankConfig)
    {
        SetTankComponent(goTank);
        goTank.SetActive(true);
    }

    void SetTankComponent(GameObject goTank)
    {  
        // Either FSM may be absent, and each is changed only when found.
        PlayMakerFSM fsmEnemyAI = Common.GetFSM(goTank, "EnemyAI");
        if (fsmEnemyAI != null)
        {
            fsmEnemyAI.enabled = true;
        }
        PlayMakerFSM birthByCamp = Common.GetFSM(goTank, "BirthFromCamp");
        if (birthByCamp != null)
        {
            birthByCamp.enabled = false;
        }
    }

}
