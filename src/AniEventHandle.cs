/*
 * Turns animation events into weapon shots, muzzle effects and movement toggles for the object it
 * sits on. Each weapon-specific handler finds the fireArgs entry whose fireObj has a hard-coded
 * name. It then spawns that entry's effect at the fireObj's effect points, or makes the
 * SimpleWeapon on that fireObj attack. OnFire and OnFireAtPositon use the SimpleWeapon on this
 * object instead. StopMove and StartMove write one shared STOPMOVE flag into the behaviour tree
 * context found from the hierarchy root.
 */
using UnityEngine;
public class AniEventHandle : MonoBehaviour
{
    [System.Serializable]
    public class FireArg
    {
        /// <summary>
        /// GetFireArg matches entries by this transform's name. PlayFireEffect scans its direct
        /// children for effect points, and Fire reads the SimpleWeapon from it.
        /// </summary>
        public Transform fireObj;
        /// <summary>
        /// Only this transform's name is used, as the prefab key looked up in the EffectCache pool.
        /// </summary>
        public Transform fireEffect;
    }
    /// <summary>
    /// Every direct child of a fireObj with exactly this name gets its own spawned effect, so two
    /// such children produce two effects per event.
    /// </summary>
    public string effPointObjName = "fireEffectPoint";
    public FireArg[] fireArgs;
    private int stopMoveRefCount;

    void Start()
    {
    }

    #region 调用使用句柄上的开火函数
    public void OnAFireEffect()
    {
        // The name match is exact, so "weapon_A" never picks up a "weapon_A1" entry; with no match
        // the event is silently ignored.
        FireArg fireArg = GetFireArg("weapon_A");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnA1FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_A1");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnA2FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_A2");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnBFireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_B");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnB1FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_B1");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnB2FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_B2");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnCFireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_C");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnC1FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_C1");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnC2FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_C2");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnC3FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_C3");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnC4FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_C4");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnDFireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_D");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnD1FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_D1");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnD2FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_D2");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnD3FireEffect()
    {
        FireArg fireArg = GetFireArg("weapon_D3");
        if (fireArg == null)
            return;

        PlayFireEffect(fireArg.fireObj, fireArg.fireEffect);
    }

    public void OnFireEffect()
    {
        // Uses the first entry whatever its name, and does nothing when the array is empty.
        if (fireArgs.Length > 0)
        {
            PlayFireEffect(fireArgs[0].fireObj, fireArgs[0].fireEffect);
        }
    } 
    #endregion

    public void OnAFire()
    {
        // Unlike the effect handlers, this attacks with the SimpleWeapon attached to the entry's
        // fireObj, not with one on this object.
        FireArg fireArg = GetFireArg("weapon_A");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnA1Fire()
    {
        FireArg fireArg = GetFireArg("weapon_A1");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnA2Fire()
    {
        FireArg fireArg = GetFireArg("weapon_A2");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnBFire()
    {
        FireArg fireArg = GetFireArg("weapon_B");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnB1Fire()
    {
        FireArg fireArg = GetFireArg("weapon_B1");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnB2Fire()
    {
        FireArg fireArg = GetFireArg("weapon_B2");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnCFire()
    {
        FireArg fireArg = GetFireArg("weapon_C");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnC1Fire()
    {
        FireArg fireArg = GetFireArg("weapon_C1");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnC2Fire()
    {
        FireArg fireArg = GetFireArg("weapon_C2");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnC3Fire()
    {
        FireArg fireArg = GetFireArg("weapon_C3");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnC4Fire()
    {
        FireArg fireArg = GetFireArg("weapon_C4");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnDFire()
    {
        FireArg fireArg = GetFireArg("weapon_D");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnD1Fire()
    {
        FireArg fireArg = GetFireArg("weapon_D1");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnD2Fire()
    {
        FireArg fireArg = GetFireArg("weapon_D2");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnD3Fire()
    {
        FireArg fireArg = GetFireArg("weapon_D3");
        if (fireArg == null)
            return;

        Fire(fireArg.fireObj);
    }

    public void OnFire()
    {
        // Attacks with the weapon on this same GameObject, using whatever fire points the weapon
        // currently holds.
        SimpleWeapon weapon = GetComponent(typeof(SimpleWeapon)) as SimpleWeapon;
        if (weapon == null)
            return;
        weapon.Attack();
    }

    public void OnFireAtPositon(string posName)
    {
        // posName is resolved only under this transform via FindChild; an unknown name makes the
        // event do nothing.
        Transform fireObj = transform.FindChild(posName);
        if (fireObj == null)
            return;

        SimpleWeapon weapon = GetComponent(typeof(SimpleWeapon)) as SimpleWeapon;
        if (weapon == null)
            return;
        System.Collections.Generic.List<Transform> firePoints = new System.Collections.Generic.List<Transform>();
        firePoints.Add(fireObj);
        // The weapon's fire points are replaced by a one-element list holding just the named child
        // before Attack, so the shot leaves from that point.
        weapon.SetFirePoints(firePoints);
        weapon.Attack();
    }

    private void Fire(Transform fireObj)
    {
        if (fireObj == null)
            return;

        SimpleWeapon weapon = fireObj.GetComponent(typeof(SimpleWeapon)) as SimpleWeapon;
        if (weapon == null)
            return;
        weapon.Attack();
    }

    #region 私有函数
    private FireArg GetFireArg(string name)
    {
        // Linear scan where the first entry with the matching name wins, so a later duplicate name
        // is never reached; returns null when none match.
        for (int i = 0; i < fireArgs.Length; i++)
        {
            if (fireArgs[i].fireObj.name == name)
            {
                return fireArgs[i];
            } 
        }
        return null;
    }

    private void PlayFireEffect(Transform obj,Transform eff)
    {
        if (obj == null)
            return;
        if (eff == null)
            return;

        // Only direct children are checked; an effect point nested deeper under fireObj is never
        // found.
        for (int i=0;i<obj.childCount;i++)
        {
            Transform tempObj = obj.GetChild(i);
            // Spawning needs a pool registered as "EffectCache" that has a prefab registered under
            // the effect's name; otherwise the point is skipped without any message.
            if (tempObj.name == effPointObjName && PathologicalGames.PoolManager.Pools.ContainsKey("EffectCache"))
            {
                PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["EffectCache"];
                if (pool != null && pool.prefabs != null && pool.prefabs.ContainsKey(eff.name))
                {
                    // The effect appears at the point's world position and rotation, and is not
                    // parented to it.
                    Transform effTemp = pool.Spawn(eff.name,
                                                   tempObj.position,
                                                   tempObj.rotation);
                    if (effTemp!= null)
                    {
                        // The spawned instance is handed to Common.ResetDestroyerForPool together
                        // with the pool it came from.
                        Common.ResetDestroyerForPool(effTemp, pool);
                    }  
                }
            }
        }
        
    }
    #endregion

    //停止移动
    public void StopMove()
    {
        DoStopMove();
    }

    //启动移动
    public void StartMove()
    {
        DoStartMove();
    }

    //内部停止移动功能的实现
    private void DoStopMove()
    {
        // The search starts at transform.root, so the BTComponent may sit anywhere in the whole
        // object's hierarchy; the first one found is used.
        BehaviourTree.BTComponent btc = transform.root.GetComponentInChildren<BehaviourTree.BTComponent>();
        if (btc == null)
            return;

        BehaviourTree.ContextData context = btc.GetContext;
        if (context == null)
            return;

        // This is a plain boolean with no counting, so a single StartMove undoes any number of
        // earlier StopMove calls.
        context.SetGlobalVariable("STOPMOVE", true);
    }

    //内部启动移动功能的实现
    private void DoStartMove()
    {
        BehaviourTree.BTComponent btc = transform.root.GetComponentInChildren<BehaviourTree.BTComponent>();
        if (btc == null)
            return;

        BehaviourTree.ContextData context = btc.GetContext;
        if (context == null)
            return;

        context.SetGlobalVariable("STOPMOVE", false);
    }
}
