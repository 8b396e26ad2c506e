/*
 * Drives a fired bullet from spawn to removal. Every few frames it tracks how far the bullet has
 * travelled and which map areas it has crossed. On each trigger contact it acts on the tag of what
 * it touched, computing damage and either despawning into its pool or destroying itself. Damage
 * for walls, buildings and tanks runs through CalculateDamage and GetDamage, which weigh the
 * shooter's attributes (tankAttrRef plus m_tankBuffAttrRef) against the target's defence, evasion
 * and resistances. In PvP, direct hits by the local shooter are sent through CPlayerSystem instead
 * of being applied locally. TryExplode runs before the direct hit, and DestroyAmmo clears
 * ammoAttrRef, which Update and OnTriggerEnter check before doing anything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using COMMON;
using PathologicalGames;
using cs;
using conf;

public class Hit : MonoBehaviour
{
    /// <summary>
    /// Negative codes returned by CalculateDamage, so callers can tell them apart from real damage,
    /// which is zero or positive; a result of 0 means the contact deals no damage.
    /// </summary>
    private enum CalculateDamageReturnType
    {
        IgnoreAmmo = -1,          // 无视
        EnemyCannotDestroy = -2,  // 敌方无法破坏
        BeyondDamageLevel = -3    // 超过破坏等级
    }
    /// <summary>
    /// When set, a surviving tank touched by a bullet that DestroyAmmo did not remove is recorded
    /// in _lastHitTime and hit again once per second while it stays inside the trigger.
    /// </summary>
    [Tooltip("是否持续伤害")]
    public bool LongHurt;
    // ==prefabs==    
    public GameObject PrefabExplodeRemains;

    // ==shoot attr==
    [HideInInspector]
    public bool isEnemy;

    /// <summary>
    /// Shooter attributes are read through GetTankBuffAttr as the base list value plus the buff
    /// list's value when that list exists and holds the type; DestroyAmmo nulls tankAttrRef.
    /// </summary>
    [HideInInspector]
    public AttrData tankAttrRef, m_tankBuffAttrRef;

    /// <summary>
    /// Ammo attributes such as range, explosion id, type and damage level. Null marks the bullet as
    /// inactive: Update and OnTriggerEnter skip their work and DestroyAmmo returns at once.
    /// </summary>
    [HideInInspector]
    public AttrData ammoAttrRef;

    /// <summary>
    /// In PvP only bullets with this set send wall or tank hurt messages; bullets from other
    /// shooters neither send nor apply that damage locally.
    /// </summary>
    [HideInInspector]
    public bool isLocalTankShoot;
    
    /// <summary>
    /// An owner tagged Escort switches GetDamage to the Slight formula based on raider_attack and
    /// makes PlayHitEffect use the small effect.
    /// </summary>
    [HideInInspector]
    public GameObject owner;
    [HideInInspector]
    public int raider_attack;

    // 额外伤害属性
    int m_BoundsRange = 0;
    /// <summary>
    /// Set by SetBoundHurt; GetAmmoBuffAttr adds m_DamageBounds to the ammo attack ratio near the
    /// spawn point, and a range of 0 turns the bonus off.
    /// </summary>
    int m_DamageBounds = 0;

    /// <summary>
    /// Bitmask of border areas built by OR-ing GetArea results in UpdateArea and reset on each
    /// enable; an enemy bullet hands it to the area bullet counter when removed.
    /// </summary>
    private uint m_Area = 0;
    // 出生点坐标
    private Vector3 m_BornPos;

    /// <summary>
    /// Limits the endless-fight self-hit flag to one report per bullet life; OnEnable resets it.
    /// </summary>
    private bool m_bSelfHitOnce = false;
    /// <summary>
    /// Time of the last damage tick for each target of a LongHurt bullet. OnTriggerEnter fills it,
    /// OnTriggerStay advances it and OnTriggerExit trims it, and it is cleared on disable so a
    /// reused bullet starts empty.
    /// </summary>
    private Dictionary<GameObject, float> _lastHitTime;

    /// <summary>
    /// _comeFrom is the ammo pool when this instance was spawned from it, otherwise null and the
    /// bullet is destroyed outright. _isInPool follows the enabled state so DestroyAmmo only
    /// despawns an active instance, and _spawnWhenDie lets SpawnAfterDestroyed run once per life.
    /// </summary>
    PathologicalGames.SpawnPool _comeFrom;
    bool _isInPool, _spawnWhenDie;
    // for flash color
    SpriteRenderer[] _images;

    /// <summary>
    /// Awake runs once per instance, so pool membership and the sprite list cached here are reused
    /// across pooled lives. An instance not already marked as spawned in AmmoObjCache keeps
    /// _comeFrom null.
    /// </summary>
    void Awake()
    {
        _lastHitTime = new Dictionary<GameObject, float>();

        SpawnPool pass_ammo = null;
        if (PoolManager.Pools.TryGetValue("AmmoObjCache", out pass_ammo) && pass_ammo.IsSpawned(transform))
        {
            _comeFrom = pass_ammo;
            m_Area = 0;
        }
        _images = GetComponentsInChildren<SpriteRenderer>();
    }

    /// <summary>
    /// Resets per-life state each time the bullet is enabled: the spawn point used for range
    /// checks, the area mask, the once-flags and the sprite colour that Update may have changed in
    /// a previous life.
    /// </summary>
    void OnEnable()
    {
        m_BornPos = gameObject.transform.position;
        m_bSelfHitOnce = false;
        m_Area = 0;

        if (_comeFrom != null)
        {
            _isInPool = false;
        }
        _spawnWhenDie = false;

        if (_images != null)
        {
            foreach (SpriteRenderer sp in _images)
            {
                sp.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Clearing the timers keeps a reused bullet from ticking on tanks from its previous life;
    /// marking it as pooled stops DestroyAmmo from despawning it again.
    /// </summary>
    void OnDisable()
    {
        if (_lastHitTime != null)
        {
            _lastHitTime.Clear();
        }
        if (_comeFrom != null)
        {
            _isInPool = true;
        }
    }

    /// <summary>
    /// Explodes with no hit target, so it only goes off when the explosion record allows automatic
    /// explosion; the bullet itself is not removed.
    /// </summary>
    public void ForceExplode()
    {
        TryExplode(null);
    }

    /// <summary>
    /// ORs rather than assigns, so the mask keeps every area visited since the last enable.
    /// </summary>
    public void UpdateArea()
    {
        if (BorderArea.instance != null)
        {
            m_Area |= BorderArea.instance.GetArea(gameObject.transform.position.x, gameObject.transform.position.z);
        }
    }

    /// <summary>
    /// Every fifth frame it refreshes the area mask. For ammo with a positive range it compares the
    /// squared distance from the spawn point with the squared range, avoiding a square root.
    /// Reaching the range triggers an explosion only if auto explosion is allowed, and always
    /// removes the bullet.
    /// </summary>
    void Update()
    {
        //check range destory
        if (Time.frameCount % 5 == 0 && ammoAttrRef != null)
        {
            UpdateArea();	//添加判断射线是否与特殊区域边界敌方弹药的相交线相交的方法

            int range = ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_RANGE];
            if (range > 0)
            {
                float sqrDist = (this.gameObject.transform.position - m_BornPos).sqrMagnitude;
                float sqrRange = range * range;
                if (sqrDist >= sqrRange)
                {
                    if (ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_EXPLOSION_ID] != 0)
                    {
                        TryExplode(null);
                    }
                    DestroyAmmo();
                }
                else if (_images != null)
                {
                    // ratio is a ratio of squares, so 0.64 is 80% of the range in distance. alpha
                    // runs from 0 at that point to 1 at the range: at ratio 0.82, alpha = 1 - 0.18
                    // / 0.36 = 0.5. Below 0.64 the colour stays as OnEnable set it.
                    float ratio = sqrDist / sqrRange;
                    if (ratio > 0.64f)
                    {
                        float alpha = Mathf.Clamp01(1.0f - (1.0f - ratio) / 0.36f);
                        foreach (SpriteRenderer sp in _images)
                        {
                            sp.color = new Color(1.0f, 1.0f, 1.0f, alpha);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns damage for a wall-like tile or an opposing tank, 0 for no damage, or a negative
    /// CalculateDamageReturnType code. Positive values come from GetDamage, which rolls random
    /// numbers and records stats for player bullets, so every call is a new roll. TryExplode also
    /// calls this for each splash target.
    /// </summary>
    int CalculateDamage(GameObject hit)
    {
        if (hit.CompareTag("Wall") || hit.CompareTag("Home") || hit.CompareTag("TargetBuilding"))
        {
            // A player bullet touching the home gets 0 before any map data is read.
            if (hit.CompareTag("Home") && !isEnemy)
            {
                return 0;
            }
            if (ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_IS_IGNORE_MAPDATA] != 0)
            {
                return (int)CalculateDamageReturnType.IgnoreAmmo;
            }

            MapTileHealth tile = COMMON.MapHelper.GetMapTileHealth(hit);
            if (tile == null)
            {
                return (int)CalculateDamageReturnType.IgnoreAmmo;
            }
            // The enemy check runs before the level check, so an enemy bullet on a tile enemies
            // cannot destroy reports EnemyCannotDestroy even when its level would be enough.
            if (!tile.CanEnemyDestroy && isEnemy)
            {
                return (int)CalculateDamageReturnType.EnemyCannotDestroy;
            }
            // Ammo level 2 against tile level 2 deals damage. Against level 3, a player bullet
            // gets BeyondDamageLevel while an enemy bullet falls through to 0.
            if (ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_DAMAGE_LEVEL] >= tile.DamageLevel)
            {
                Harm harm = GetDamage(hit);
                return Mathf.FloorToInt(harm.harm);
            }
            if (!isEnemy)
            {
                return (int)CalculateDamageReturnType.BeyondDamageLevel;
            }
        }
        else if (hit.CompareTag("Enemy") && !isEnemy || hit.CompareTag("Player") && isEnemy)
        {
            // Only tanks of the other side are damaged; a matching tag without a TankBase gives 0.
            TankBase tank = hit.GetComponent<TankBase>();
            if (tank != null)
            {
                Harm harm = GetDamage(hit);
                return Mathf.FloorToInt(harm.harm);
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Handles each contact by the tag of the touched object. syncServer is true only for a local
    /// shooter in PvP touching something with a TankAction and ps available, and HitTankOnce uses
    /// it to decide whether to send a tank-hurt message.
    /// </summary>
    void OnTriggerEnter(Collider hit)
    {
        if (null == ammoAttrRef || null == hit.gameObject)
        {
            return;
        }

        CPlayerSystem ps = CGameRoot.GetGameSystem<CPlayerSystem>();
        TankAction ta = hit.gameObject.GetComponent<TankAction>();
        string hitTag = hit.gameObject.tag;
        if (hitTag == "RocketMissile")
        {
            return;
        }
        bool syncServer = false;
        if (PointsSystem.IsPvpPoint && isLocalTankShoot && ta != null && ps != null)
        {
            syncServer = true;
        }

        bool bEndLessfightMode = PointsSystem.instance.IsInEndlessTower();
        int wallCalRet = 0;
        // Wall damage is computed once, before any explosion, and reused below. IgnoreAmmo (-1)
        // both blocks the explosion and makes the wall branch return without removing the bullet.
        if (hitTag == "Wall" || hitTag == "Home" || hitTag == "TargetBuilding")
        {
            wallCalRet = CalculateDamage(hit.gameObject);
        }

        // 先爆炸 在伤害
        if (ammoAttrRef != null && ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_EXPLOSION_ID] != 0 && !hit.isTrigger && wallCalRet != -1)
        {
            // This must run before DestroyAmmo, which nulls ammoAttrRef that TryExplode reads.
            // Passing the touched object lets CanExplosionHurt skip it, so the direct target does
            // not also take splash damage; contacts with trigger colliders never set the explosion
            // off.
            TryExplode(hit.gameObject);
        }

        if (hitTag == "Wall" || hitTag == "Home" || hitTag == "TargetBuilding")
        {
            int calRet = wallCalRet;
            // 无视该弹药
            if (calRet == (int)CalculateDamageReturnType.IgnoreAmmo)
            {
                return;
            }
            // 敌方无法破坏
            else if (calRet == (int)CalculateDamageReturnType.EnemyCannotDestroy)
            {
            }
            else if (calRet == (int)CalculateDamageReturnType.BeyondDamageLevel)
            {
                // A player bullet on a tile above its damage level only plays the firm-wall sound;
                // an enemy bullet in that case gets 0 and plays nothing.
                AudioManager.instance.PlayEffectSoundByType(ClipType.FIRMWALLHIT);
            }
            else if (calRet > 0)
            {
                // The integer result from CalculateDamage is turned back into a Harm, so the roll
                // already made there is applied instead of a new one.
                Harm harm = (Harm)calRet;
                MapTileHealth mth = MapHelper.GetMapTileHealth(hit.gameObject);
                if (mth == null)
                {
                    return;
                }
                // In PvP the tile is not hurt locally; only the local shooter sends the tile
                // position and amount through ps.
                if (PointsSystem.IsPvpPoint)
                {
                    if (isLocalTankShoot && ps != null)
                    {
                        ps.SendMapItemHurtMsg(hit.transform.position.x, hit.transform.position.z, harm.harm);
                    }
                }
                else
                {
                    mth.Hurt(harm);
                }

                if (hitTag == "Wall" && !isEnemy)
                {
                    mth.PlayHitSound();
                }
                else if (hitTag == "Home")
                {
                    AudioManager.instance.PlayEffectSoundByType(ClipType.HOMEHIT);
                }
                // last point tower
                if (PointsSystem.instance.IsInEndlessTower() && !isEnemy && mth.Died)
                {
                    // This runs after the local Hurt, so a tile that this hit brings down counts
                    // toward the tower score.
                    mth.AddScore();
                }
            }
            // Reached for EnemyCannotDestroy, BeyondDamageLevel, 0 and any positive damage that
            // found its tile, so each of these stops the bullet at the wall.
            PlayHitEffect(hit.gameObject);
            DestroyAmmo();
        }
        else if (hitTag == "Ammo")
        {
            Hit hitAmmo = hit.gameObject.GetComponent<Hit>();
            //确保能取到子弹数据，且双方阵营不同
            if (hitAmmo != null && hitAmmo.ammoAttrRef  != null
                && (hitAmmo.isEnemy ^ isEnemy) )
            {
                // The XOR above limits this to bullets of opposite sides. hit_ammo_destroy records
                // that the effect has already played, so when both checks pass only one effect
                // spawns. The first check removes this bullet and, for an enemy bullet, counts it
                // as cleared; the second check removes the other bullet.
                bool hit_ammo_destroy = false;

                int ammo_type_src = ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_TYPE];
                int ammo_type_target = hitAmmo.ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_TYPE];
                //我是否碎目标
                if (WeaponMode.IsWipeSrcByTar(ammo_type_src, ammo_type_target))
                {
                    CollectStageStaticsData();
                    PlayHitEffect(hit.gameObject);
                    hit_ammo_destroy = true;
                    DestroyAmmo();
                }
                //目标是否子弹碎我
                if (WeaponMode.IsWipeSrcByTar(ammo_type_target, ammo_type_src))
                {
                    hitAmmo.DestroyAmmo();
                    if (!hit_ammo_destroy)
                    {
                        PlayHitEffect(hit.gameObject);
                    }
                }
            }
        }
        else if ((hitTag == "Enemy" && !isEnemy) || (hitTag == "Player" && isEnemy))
        {
            // Only non-trigger colliders of a tank count as a hit.
            if (hit.isTrigger) return;

            HitTankOnce(hit.gameObject, ps, syncServer);

            //避免子弹穿过两个srollhit;
            bool destroyed = DestroyAmmo();
            // 推坦克子弹
            if (!destroyed && ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_TYPE] == (int)WeaponType.ATTR_WEAPON_ELECTRIC_CANON)
            {
                // Electric cannon shots are not removed by DestroyAmmo, which returns false for
                // them, so they carry the tank along through PushTank.
                StartCoroutine(PushTank(hit.gameObject));
            }

            // A LongHurt bullet that was not removed registers a living target for once-per-second
            // ticks and skips the one-shot bookkeeping in the else branch.
            if (LongHurt && !destroyed)
            {
                Health health = hit.gameObject.GetComponent<Health>();
                if (health != null && !health.Died)
                {
                    _lastHitTime[hit.gameObject] = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if(!m_bSelfHitOnce)
                {
                    // Marks the endless-fight self-hit at most once per bullet life, when a player
                    // tank is hit.
                    if (hitTag == "Player" && bEndLessfightMode)
                    {
                        EndlessFight.instance.bSelfHit = true;
                        m_bSelfHitOnce = true;
                    }
                }

                TargetLock lockTarget = hit.gameObject.GetComponent<TargetLock>();
                if (lockTarget != null)
                {
					// Lets the target's TargetLock react to being shot by this bullet's owner.
					lockTarget.CheckPassiveTrigger(owner);
                }

                // 统计玩家击中数量
                if (CGameSafe.instance != null)
                {
                    if (!isEnemy)
                    {
                        // Counts hits landed by player bullets.
                        CGameSafe.instance.GetTank().iBulletHitCount++;
                    }
                }
            }
        }
        else if (hitTag == "Border")
        {
            //nothing
        }
        //固有阻碍
        else if (hitTag == "FixObstruct")
        {
            // Fixed obstacles stop bullets of both sides, but only player bullets play the wall
            // sound.
            if (!isEnemy)
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.WALLHIT);
            }
            PlayHitEffect(hit.gameObject);
            DestroyAmmo();
        }
        else if (hitTag == "OilBarrel" && !isEnemy)
        {
            // Only player bullets affect oil barrels, and enemy bullets are not removed by them. A
            // barrel without MapTileHealth returns before DestroyAmmo, so the bullet keeps flying.
            MapTileHealth mth = MapHelper.GetMapTileHealth(hit.gameObject);
            if (mth == null)
            {
                return;
            }
            Harm harm = GetDamage(hit.gameObject);
            if (PointsSystem.IsPvpPoint)
            {
                if (isLocalTankShoot && ps != null)
                {
                    ps.SendMapItemHurtMsg(hit.transform.position.x, hit.transform.position.z, harm.harm);
                }
            }
            else
            {
                mth.Hurt(harm);
            }
            
            DestroyAmmo();
        }
        else if (hitTag == "Drum")
        {
            // Drums explode for bullets of either side.
            hit.gameObject.GetComponent<DrumRoll>().Explode();
            DestroyAmmo();
        }
        else if (hitTag == "Truck")
        {
            // Enemy bullets are removed by trucks without exploding them.
            if (!isEnemy)
            {
                hit.gameObject.GetComponent<GasTruckController>().Explode();
            }
            DestroyAmmo();
        }
    }

    /// <summary>
    /// A null target means an automatic explosion from the range end or ForceExplode, allowed only
    /// by the record's flag. Otherwise only wall-like objects and tanks of the other side set it
    /// off, so a FixObstruct or Border contact does not.
    /// </summary>
    bool CanTriggerExplode(GameObject hitTarget, bool ifAutoExplode)
    {
        // 允许自发爆炸
        if (hitTarget == null)
        {
            return ifAutoExplode;
        }

        string htTag = hitTarget.tag;
        if (htTag == "Wall" || htTag == "Home" || htTag == "TargetBuilding"
            || (htTag == "Enemy" && !isEnemy)
            || (htTag == "Player" && isEnemy))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Excludes the directly hit object, which already took the direct hit, and applies the same
    /// side filter as CanTriggerExplode.
    /// </summary>
    bool CanExplosionHurt(GameObject checkTarget, GameObject hitTarget)
    {
        if (checkTarget == null || checkTarget == hitTarget)
        {
            return false;
        }

        string checkTag = checkTarget.tag;
        if (checkTag == "Wall" || checkTag == "Home" || checkTag == "TargetBuilding"
            || (checkTag == "Enemy" && !isEnemy)
            || (checkTag == "Player" && isEnemy))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks up the explosion record by the ammo's explosion id and needs the HitExplosionRange
    /// root for this bullet. Types 1 and 2 damage each eligible target currently listed in that
    /// range, and type 3 fires split bullets. A named effect is then spawned. The bullet is not
    /// removed here; the callers handle that.
    /// </summary>
    void TryExplode(GameObject hitTarget)
    {
        int explodeId = ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_EXPLOSION_ID];
        ResExplosion explode = CGameRoot.GetGameSystem<ResCtrlSystem>().resExplosion.GetRecord(explodeId);
        if (explodeId == 0 || explode == null)
        {
            return;
        }

        Transform root = HitExplosionRange.GetExplosionRange(gameObject);
        if (root == null)
        {
            return;
        }

        if (!CanTriggerExplode(hitTarget, System.Convert.ToBoolean(explode.chIfAutoExplode)))
        {
            return;
        }

        // 1:爆发性 2:毒气
        if (explode.chType == 1 || explode.chType == 2)
        {
            HitExplosionRange hitRange = root.gameObject.GetComponent<HitExplosionRange>();
            foreach (GameObject ht in hitRange.targets)
            {
                // 自己和子弹飞过时已伤害过的
                if (!CanExplosionHurt(ht, hitTarget))
                {
                    continue;
                }

                int iDamge = CalculateDamage(ht);
                if (iDamge <= 0)
                {
                    continue;
                }
                // Splash damage scales the CalculateDamage result by the record's factor over
                // 10000: 80 damage with a factor of 5000 gives 80 * 5000 / 10000 = 40.
                int newDame = iDamge * explode.iDamageFactor / 10000;

                // Splash damage goes straight to the tile or the tank's Health, not through
                // HitTankOnce or the PvP messages used for direct hits.
                MapTileHealth healthMap = ht.GetComponent<MapTileHealth>();
                if (healthMap != null)
                {
                    healthMap.Hurt((Harm)newDame);
                }
                else
                {
                    Health tankHealth = ht.GetComponent<Health>();
                    if (tankHealth != null)
                    {
                        tankHealth.Hurt((Harm)newDame, true);
                    }
                }
            }
        }
        // 分裂炸弹
        else if (explode.chType == 3)
        {
            GameObject splitAmmo = MapHelper.LoadResource("Prefabs/Ammos/SplitAmmo", transform.position, transform.rotation);
            // Tags the split projectile group with the shooter's side.
            splitAmmo.tag = isEnemy ? "Enemy" : "Player";
            FirePoint[] points = splitAmmo.GetComponentsInChildren<FirePoint>();
            if (points != null)
            {
                float split_range = 0;
                float startRange = splitAmmo.transform.eulerAngles.y;
                // For a sector, nRange 90 with 4 bullets gives a step of 90 / 3 = 30 and a start
                // of yaw - 45, so the shots fire at yaw -45, -15, +15 and +45. For a full circle,
                // 360 with 8 bullets gives a step of 45 starting at the yaw. An nRange above 360
                // leaves the step at 0, so every point faces the bullet's yaw.
                if (explode.nRange < 360)   // 扇形
                {
                    split_range = explode.nRange / (explode.iSplitAmmoNum - 1);
                    startRange -= explode.nRange / 2;
                }
                else if (explode.nRange == 360) // 圆形
                {
                    split_range = explode.nRange / explode.iSplitAmmoNum;
                    startRange = startRange;
                }
                // All split bullets share one WeaponMode built from the split ammo id and reuse
                // the shooter's tankAttrRef. The loop stops at the smaller of the record's count
                // and the number of FirePoints on the prefab.
                WeaponMode newWeapon = new WeaponMode(explode.iSplitAmmoID);
                for (int i = 0; i < explode.iSplitAmmoNum && i < points.Length; ++i)
                {
                    points[i].transform.eulerAngles = new Vector3(0, startRange + split_range * i, 0);
                    points[i].Fire(newWeapon, false, tankAttrRef);
                }
            }
        }

        // 爆炸特效
        string szEffectName = Common.UTF8ByteToString(explode.szEffectName);
        if (szEffectName != string.Empty)
        {
            GameObject objEffect = MapHelper.LoadResource("Effect/Ammo/" + szEffectName, transform.position);

            // 夷平类型根据范围拉伸
            objEffect.transform.localScale = Vector3.one;
            // Type 1 stretches its four directional children along z by nRange / 4, so nRange 8
            // gives 2. Type 2 sets the poison particle start size to nRange * 1.5.
            if (explode.chType == 1)
            {
                string[] names = { "left", "up", "down", "right" };
                for (int i = 0; i < names.Length; ++i)
                {
                    Transform child = objEffect.transform.Find(names[i]);
                    if (child == null)
                    {
                        continue;
                    }
                    child.localScale = new Vector3(1, 1, explode.nRange / 4.0f);
                }
            }
            // 毒弹的粒子特效
            else if (explode.chType == 2)
            {
                ParticleSystem poisonParticle = objEffect.GetComponentInChildren<ParticleSystem>();
                if (poisonParticle != null)
                {
                    poisonParticle.startSize = explode.nRange * 1.5f;
                }
            }
        }
    }

    /// <summary>
    /// Ticks only for targets that OnTriggerEnter registered. Once at least 1 second has passed
    /// since the last tick (registered at 3.2, next tick on the first stay at or after 4.2), it
    /// hits once more through HitTankOnce and restarts the timer.
    /// </summary>
    void OnTriggerStay(Collider hit)
    {
        // 持续伤害，每一个小时间间隔伤害一次
        if (LongHurt && hit != null && _lastHitTime.ContainsKey(hit.gameObject))
        {
            float interval = Time.timeSinceLevelLoad - _lastHitTime[hit.gameObject];
            if (interval >= 1.0f)
            {
                CPlayerSystem ps = CGameRoot.GetGameSystem<CPlayerSystem>();
                TankAction ta = hit.gameObject.GetComponent<TankAction>();
                bool syncServer = false;
                if (PointsSystem.IsPvpPoint && isLocalTankShoot && ta != null && ps != null)
                {
                    syncServer = true;
                }

                HitTankOnce(hit.gameObject, ps, syncServer);
                
                _lastHitTime[hit.gameObject] = Time.timeSinceLevelLoad;
            }
        }
    }

    /// <summary>
    /// Removing the entry stops the ticks; re-entering registers the target again through
    /// OnTriggerEnter.
    /// </summary>
    void OnTriggerExit(Collider hit)
    {
        if (LongHurt && hit != null && _lastHitTime.ContainsKey(hit.gameObject))
        {
            _lastHitTime.Remove(hit.gameObject);
        }
    }

    /// <summary>
    /// Applies one direct hit to a tank that has an attribute list. In PvP nothing is applied
    /// locally: the hurt message is sent only when syncServer is set, with isHitPlayer true when
    /// the target is tagged Enemy. Outside PvP, the target's Health takes the hit and shows damage
    /// text.
    /// </summary>
    void HitTankOnce(GameObject hit, CPlayerSystem ps, bool syncServer)
    {
        string hitTag = hit.tag;
        TankBase tank = hit.GetComponent<TankBase>();
        TankAction targetAction = hit.GetComponent<TankAction>();
        if (tank != null && tank.AttrList != null)
        {
            Harm harm = GetDamage(hit);
            if (PointsSystem.IsPvpPoint)
            {
                bool isHitPlayer = hitTag == "Enemy" ? true : false;
                if (syncServer)
                {
                    ps.SendTankHurtMsg(targetAction.objID, harm.harm, isHitPlayer);
                }
            }
            else
            {
                Health healthTank = hit.GetComponent<Health>();
                healthTank.Hurt(harm, true);    // 显示伤害飘字
            }
        }
    }

    /// <summary>
    /// Builds a Harm from the shooter's attributes against the target. A tile supplies only its
    /// Defence; a tank supplies defence, ratios, evasion, anti-critical and resistances.
    /// Escort-owned bullets use the Slight formula and skip the miss and critical rolls. Objects
    /// with neither component get a zero Harm.
    /// </summary>
    public Harm GetDamage(GameObject hit)
    {
        Harm harm = new Harm(0, HarmType.Normal);
        if(owner != null && owner.tag == "Escort")
        {
            harm.type = HarmType.Slight;
        }

        int defence = 0, defence_ratio = 0, addition_defence_ratio = 0;
        bool hitTankAntiInfo = false;

        MapTileHealth mth = MapHelper.GetMapTileHealth(hit);
        TankBase hitTank = null;
        if (mth != null)
        {
            defence = (int)mth.Defence;
        }
        else
        {
            hitTank = hit.GetComponent<TankBase>();
            if (hitTank != null)
            {
                defence = hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_DEFEND);
                defence_ratio = hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_DEFEND_RATIO);
                addition_defence_ratio = hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_DEFEND_RATIO);
                hitTankAntiInfo = true;
            }
        }

        if (mth == null && hitTank == null)
        {
            return harm;
        }

        // 追踪坦克
        if (harm.type == HarmType.Slight)
        {
            if (defence == 0)
            {
                harm.harm = raider_attack;
            }
            else
            {
                // raider_attack 50, shooter attack 100 and defence 20 give 50 * 80 / 100 = 40; a
                // negative result is raised to 0.
                harm.harm = raider_attack * (tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_ATK] - defence) / tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_ATK];
            }
            harm.harm = Mathf.Max(0, harm.harm);
            return harm;
        }
        else if (hitTankAntiInfo)
        {
            // 闪避
            float randomResult = UnityEngine.Random.Range(0f, 1f);
            // Hit and evasion are summed over 10000 and added to 1, each scaled by its addition
            // ratio / 1000. Hit 0 with evasion 3000 gives 0.7, so a roll above 0.7 misses (30%).
            // Evasion 8000 would give 0.2, raised to 0.5 by the clamp. Equal hit and evasion give
            // 1, which the 0 to 1 roll never exceeds.
            float hitRate = (float)(GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE) * (1 + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_HIT_RATE_RATIO) / 1000f)
                            - hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_EVADE_RATE) * (1 + hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_EVADE_RATE_RATIO) / 1000f)) / 10000.0f + 1.0f;
            hitRate = Mathf.Max(hitRate, 0.5f); // 最少保证50%的命中率，命中坦克的子弹命中率不足 50% 时按 50% 来计算
            if (hitRate == 0 || hitRate < randomResult)
            {
                harm.type = HarmType.Miss;
                // A miss against a player tank counts as a dodge.
                if (hitTankAntiInfo && hitTank.gameObject.CompareTag("Player"))
                {
                    if (CGameSafe.instance != null)
                    {
                        CGameSafe.instance.GetTank().iDodgeCount++;
                    }
                }
                return harm;
            }
        }

        // Boosted attack minus boosted defence, floored at 0, is then multiplied by the attack and
        // defence ratio factor. With attack 100, defence 20 and all ratios 0, that gives 80 * 1 =
        // 80.
        float basemulcri = (1.0f + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_ATTACK_RATIO)/1000.0f) * GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ATK) - (1 + addition_defence_ratio / 1000.0f) * defence;
        basemulcri = Mathf.Max(0, basemulcri);
        float attackratio = (1.0f + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ATTACK_RATIO) / 1000.0f) * (1.0f - (defence_ratio / 1000.0f)) ;
        attackratio = Mathf.Max(0, attackratio);
        basemulcri *= attackratio;
        
        float anticriticalrate = 0;
        if (hitTank != null)
        {
            anticriticalrate = hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ANTICRITICAL_RATE) * (1 + hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_ANTICRITICAL_RATIO) / 1000.0f);
        }
        // Critical chance is the boosted critical rate minus the target's boosted anti-critical,
        // over 10000, so 2000 with no anti-critical gives 20%. A critical multiplies damage by 1.5
        // plus the critical damage ratio / 1000.
        float criticalrate = (GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO) * (1 + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_CRITICAL_RATIO)/1000.0f) - anticriticalrate) / 10000.0f;		 
        criticalrate = Mathf.Max(0, criticalrate);
        float frandom = UnityEngine.Random.Range(0f, 1f);
        //暴击
        if (criticalrate >= frandom)
        {
            basemulcri *= 1.5f + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_DAMAGE_RATIO) / 1000.0f;
            harm.type = HarmType.Critical;
        }
        
        //最低伤害为攻击力的10%
        float lowdamage = (GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ATK) * (1 + GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ADDITION_ATTACK_RATIO) / 1000.0f))* 0.1f;
        // The 10%-of-boosted-attack floor applies after the critical multiplier and before the
        // random spread, so with attack 100 the damage is at least 10 before the spread.
        basemulcri = Mathf.Max(basemulcri, lowdamage);

        //伤害浮动范围
        float ranges =  UnityEngine.Random.Range(GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO), GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO))/1000.0f;
        // Both bounds are ints, so Random.Range picks an integer with the max excluded: bounds of
        // 900 and 1100 scale damage by 0.900 to 1.099.
        basemulcri *= ranges;

        //元素增益属性
        float increasedice = GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ICE_DAMAGE);
        float increasedfire =GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_FIRE_DAMAGE);
        float increasedelec = GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ELEC_DAMAGE);
        float increasedpoison = GetTankBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_POISON_DAMAGE);

        //元素抗性
        if (hitTank != null)
        {
            increasedice -= hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ICE_RESISTANT);
            increasedice = Mathf.Max(increasedice, 0);

            increasedfire -= hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_FIRE_RESISTANT);
            increasedfire = Mathf.Max(increasedfire, 0);

            increasedelec -= hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_ELEC_RESISTANT);
            increasedelec = Mathf.Max(increasedelec, 0);

            increasedpoison -= hitTank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_POISON_RESISTANT);
            increasedpoison = Mathf.Max(increasedpoison, 0);
        }

        // Elemental bonuses are flat additions made after the spread, each reduced by the matching
        // resistance and floored at 0; tiles resist nothing.
        basemulcri += increasedice + increasedfire + increasedelec + increasedpoison;

        //加成弹伤
        int buffAttackRatio = GetAmmoBuffAttr(BASE_ATTR_TYPE.ATTR_AMMO_ATTACK_RATIO);
        // The ammo attack ratio, including any near-spawn bonus, scales the total only when
        // positive: 1200 turns 80 into 96, and 0 leaves damage unchanged.
        if (buffAttackRatio > 0)
        {
            basemulcri = basemulcri * buffAttackRatio / 1000.0f;
        }        
        harm.harm = basemulcri;

        // 统计我方DPS
        if (!isEnemy && CGameSafe.instance != null)
        {
            // Player bullets record every result for DPS, and normal and critical damage
            // separately; Slight and Miss results return earlier and are not recorded.
            Tank myTank = CGameSafe.instance.GetTank();
            myTank.RecordDPS(harm.harm);
            if (harm.type == HarmType.Normal)
            {
                myTank.RecordDamage((int)harm.harm);
            }
            else if (harm.type == HarmType.Critical)
            {
                myTank.RecordCriticalDamage((int)harm.harm);
            }
        }
        return harm;
    }

    // 设置额外伤害属性
    public void SetBoundHurt(int range, int hurtValue)
    {
        // Applies from the next GetAmmoBuffAttr call and is kept across pooled lives, since
        // OnEnable does not reset it.
        m_BoundsRange = range;
        m_DamageBounds = hurtValue;
    }

    int GetAmmoBuffAttr(BASE_ATTR_TYPE type)
    {
        int attrValue = ammoAttrRef[type];

        // Only the ammo attack ratio gets the bonus, and only while the squared distance from the
        // spawn point is at most m_BoundsRange.
        if (type == BASE_ATTR_TYPE.ATTR_AMMO_ATTACK_RATIO && m_BoundsRange > 0)
        {
            float sqrDist = (this.gameObject.transform.position - m_BornPos).sqrMagnitude;
            if (sqrDist <= m_BoundsRange)
            {
                attrValue += m_DamageBounds;
            }
        }

        return attrValue;
    }

    int GetTankBuffAttr(BASE_ATTR_TYPE type)
    {
        // A missing buff list or missing entry leaves the base value unchanged.
        int attrValue = tankAttrRef[type];

        if (m_tankBuffAttrRef != null && m_tankBuffAttrRef.Contains(type))
        {
            attrValue += m_tankBuffAttrRef[type];
        }
        return attrValue;
    }

    void PlayHitEffect(GameObject hit)
    {
        Transform effTrans = null;
        PathologicalGames.SpawnPool effPool = PoolManager.Pools["EffectCache"];
        if (effPool != null)
        {
            // Starts from the default effect. An object whose name has four underscore-separated
            // parts supplies a map id from the second part for a per-map override, and a
            // non-numeric part parses as 0. Escort-owned bullets always use the small effect.
            string prefabname = "shouji";
            string[] names = hit.name.Split('_');
            if (names.Length == 4)
            {
                int mapid = -1;
                int.TryParse(names[1], out mapid);
                string newname = BattleFieldControl.instance.GetHitEffectName(mapid);
                if (newname != string.Empty)
                {
                    prefabname = newname;
                }
            }

            if (owner != null && owner.CompareTag("Escort"))
            {
                prefabname = "shouji small";
            }

            effTrans = effPool.Spawn(prefabname, this.transform.position, Quaternion.identity, BattleFieldControl.FIRE_ROOT);
            Common.ResetDestroyerForPool(effTrans, effPool);
        }
    }

    /// <summary>
    /// For the pass-through ammo types it returns false without removing anything, and callers use
    /// that to keep those bullets alive. Otherwise it removes the bullet and returns true. A bullet
    /// already cleared returns true at once, so repeat calls do nothing.
    /// </summary>
    public bool DestroyAmmo()
    {
        if (ammoAttrRef == null)
        {
            return true;
        }

        if (isEnemy)
        {
            // Enemy bullets refresh the area mask one last time, so the counter also sees areas
            // crossed since the last five-frame update.
            UpdateArea();

            if (CGameSafe.instance != null)
            {
                CGameSafe.instance.GetAreaBulletCount().AddBulletArea(m_Area);		//敌方弹药破坏时，对应的边界储存的计数加 1 
            }
        }

        int ammotype = ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_TYPE];
        if (ammotype == (int)WeaponType.ATTR_WEAPON_LIGHTNING || ammotype == (int)WeaponType.ATTR_WEAPON_ELECTRIC_CANON || ammotype == (int)WeaponType.ATTR_WEAPON_CUTTING_MISSILE || ammotype == (int)WeaponType.ATTR_WEAPON_LASER)
        {
            return false;
        }

        if (_comeFrom != null)
        {
            if (!_isInPool)
            {
                // Restarting child particle systems at zero time leaves no particles behind for
                // the next use of this pooled instance.
                ParticleSystem[] pcss = this.transform.GetComponentsInChildren<ParticleSystem>();
                if (pcss != null)
                {
                    foreach (ParticleSystem item in pcss)
                    {
                        item.Simulate(0, false, true);
                    }
                }

                // Puts the bullet back under the pool's own transform.
                _comeFrom.Despawn(transform, _comeFrom.transform);

                if (ammotype == (int)WeaponType.ATTR_WEAPON_TRACKING_MISSILE)
                {
                    AudioManager.instance.StopEffectSoundByType(ClipType.MISSILE_TRACKING, gameObject.GetInstanceID());
                }
            }
        }
        else
        {
            // Destroy waits until the end of the frame, so gameObject still gives a valid instance
            // id for stopping the tracking sound below.
            Destroy(gameObject);

            if (ammotype == (int)WeaponType.ATTR_WEAPON_TRACKING_MISSILE)
            {
                AudioManager.instance.StopEffectSoundByType(ClipType.MISSILE_TRACKING, gameObject.GetInstanceID());
            }
        }

        SpawnAfterDestroyed(ammotype);

        // 子弹属性数据对象不能再使用，否则造成坦克不能被击中
        tankAttrRef = null;
        ammoAttrRef = null;

        return true;
    }

    /// <summary>
    /// 子弹销毁时生成一些东西
    /// </summary>
    /// <param name="type">子弹的类型</param>
    void SpawnAfterDestroyed(int type)
    {
        // Guarded by _spawnWhenDie so only one set of remains appears per bullet life. A player
        // bomb leaves PrefabExplodeRemains at the grid center of where it ended.
        if (_spawnWhenDie) return;
        _spawnWhenDie = true;

        if (type == (int)WeaponType.ATTR_WEAPON_PLAYER_BOMB && PrefabExplodeRemains != null)
        {
            Vector3 pos = MapHelper.CalcGridCenter(transform.position);
            GameObject.Instantiate(PrefabExplodeRemains, pos, Quaternion.identity);
        }
    }

    /// <summary>
    /// Keeps the tank at its starting offset from the bullet, placing it again every 0.02 seconds
    /// for up to 2 seconds so it travels with the pass-through bullet. Before each move it checks a
    /// point one unit further along that step's direction.
    /// </summary>
    System.Collections.IEnumerator PushTank(GameObject tank)
    {
        const float maxPushDuration = 2.0f;
        Vector3 dist = tank.transform.position - transform.position;
        float time = 0;
        float interval = 0.02f;
        // Without MapData, the bounds are half the grid size around the origin, with z measured
        // relative to the camera. Leaving the bounds ends the push, and a tank whose
        // TankCollisionDamage reports m_HitNewBox above 0 stays in place for that step.
        if (MapData.Instance == null)
        {
            COMMON.GRIDPOS size = COMMON.MapHelper.GetMapSize();
            float half_width = size.Col * 0.5f;
            float half_height = size.Row * 0.5f;
            Transform camera = Camera.main.transform;
            while (true)
            {
                yield return new WaitForSeconds(interval);
                time += interval;
                if (time > maxPushDuration)
                {
                    yield break;
                }
                if (tank == null)
                {
                    yield break;
                }
                Vector3 temp = transform.position + dist;
                Vector3 Dic = (temp - tank.transform.position).normalized;
                float newX = temp.x + Dic.x;
                float newZ = temp.z + Dic.z - camera.position.z;
                if (newX > -half_width && newX < half_width && newZ > -half_height && newZ < half_height)
                {
                    TankCollisionDamage tcd = tank.GetComponent<TankCollisionDamage>();
                    if (tcd != null)
                    {
                        if (tcd.m_HitNewBox <= 0)
                        {
                            tank.transform.position = temp;
                        }
                    }
                    else
                    {
                        tank.transform.position = temp;
                    }
                }
                else
                {
                    yield break;
                }
            }
        }
        else
        {
            // With MapData, an invalid grid only skips that step; the push runs until the time
            // limit or until the tank is gone.
            while (true)
            {
                yield return new WaitForSeconds(interval);
                time += interval;
                if (tank == null)
                {
                    yield break;
                }
                Vector3 temp = transform.position + dist;
                Vector3 Dic = (temp - tank.transform.position).normalized;
                if (MapData.Instance.IsValidGrid(temp.x + Dic.x, temp.z + Dic.z))
                {
                    tank.transform.position = temp;
                }
                if (time > maxPushDuration)
                {
                    yield break;
                }
            }
        }
    }
    
    // 统计小关击中敌方子弹数
   void CollectStageStaticsData()
    {
        // Called when this bullet is removed in a bullet-on-bullet contact; only enemy bullets
        // increase the stage's cleared-bullet count.
        if (!isEnemy)
        {
            return;
        }

        Stage st = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
        st.iBulletClear++;
    }
}
