/*
 * Drives a map trap that periodically fires either a light beam tested with a raycast or a spread
 * of bullet objects along vecFaceDir. Awake prepares the chosen weapon type and subscribes to the
 * OnObjShoot message, and Update counts fShootTimer once the start delay has passed. Outside PvP,
 * Update calls Shoot directly. In PvP the room master instead sends the trap's position and
 * freezes the timer at −1, and OnCommPortalShoot fires the trap when a message names an object
 * whose child CommPortal is this one. Shoot dispatches on WeaponType and restarts the timer.
 */
using UnityEngine;

public class CommPortal : MonoBehaviour {
    [Tooltip("是否伤害敌方坦克,默认不勾选表示不伤害")]
    public bool CanHurtEnemy = false;

    [Tooltip("是否伤害己方坦克,默认勾选表示伤害")]
    public bool CanHurtPlayer = true;

    [Tooltip("首次启动间隔")]
    public float StartDelayInterval = 1f;

    [Tooltip("发射间隔")]
    public float fShootInterval = 3f;

    [Tooltip("伤害值")]
    public int iDamage = 60;

	[Tooltip("射程")]
    public float fShootRange = 10f;

    [Tooltip("光束粒子对象,用于控制光束长度")]
    public GameObject goJiGuang;

    [Tooltip("一次发射的子弹数")]
    public int AmmoNum = 3;

    [Tooltip("发射子弹特效Prefab对象,用于子弹机关")]
    public GameObject goFireAmmo;

    [Tooltip("子弹Prefab对象,用于子弹机关")]
    public GameObject goAmmo;

    [Tooltip("子弹移动速度")]
    public float MaxAmmoSpeed = 20f;

    /// <summary>
    /// Cast to EPORTALWEAPONTYPE in Awake and Shoot; a value other than LIGHT or AMMO makes Shoot
    /// do nothing.
    /// </summary>
    [Tooltip("机关武器类型(默认1表示光束，2表示子弹)")]
    public int WeaponType = 1;

    [Tooltip("机关子弹攻击强度，默认为1")]
    public int AmmoDamageLevel = 1;

    public Vector3 vecFaceDir = Vector3.left;    //方向

    /// <summary>
    /// True unless vecFaceDir is exactly perpendicular to +x; ShootAmmo then spreads bullets along
    /// z, otherwise along x.
    /// </summary>
    private bool bHorizon = true;

    /// <summary>
    /// Seconds since the last shot; −1 marks a PvP shot that was requested but not yet performed
    /// and halts counting until Shoot resets it to 0.
    /// </summary>
    private float fShootTimer = 0f;

    private CPlayerSystem playerSys;
    private float startDelayTime = 0;

    void Awake()
    {
        fShootTimer = 0f;
        // The first shot comes no sooner than StartDelayInterval seconds after Awake.
        startDelayTime = Time.time + this.StartDelayInterval;
        switch ((EPORTALWEAPONTYPE)WeaponType)
        {
            case EPORTALWEAPONTYPE.LIGHT:
                if (null == goJiGuang)
                {
                    Debug.LogError("Guang GameObject is null");
                    return;
                }
                ParticleSystemRenderer rend = (ParticleSystemRenderer)goJiGuang.particleSystem.renderer;
                if (rend)
                {
                    // Stretches the beam particles so the visible length follows fShootRange.
                    rend.lengthScale = fShootRange;
                }
                break;

            case EPORTALWEAPONTYPE.AMMO:
                // Only an exact 90-degree angle counts as vertical, e.g. (0,0,1) or (0,0,−1); any
                // other direction is treated as horizontal.
                float angle = Vector3.Angle(new Vector3(1f, 0f, 0f), vecFaceDir);
                if (angle == 90f)
                    bHorizon = false;
                else
                    bHorizon = true;

                break;

            default:
                // Unknown types return here, skipping the player-system lookup and the message
                // subscription below.
                return;
        }

        //pvp
        playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
        // Each CommPortal subscribes, so every instance receives every shot message and
        // OnCommPortalShoot filters out those meant for others.
        Messenger.AddListener<cs.CSObjShoot>("OnObjShoot", OnCommPortalShoot);
    }


    // Update is called once per frame
    void Update()
    {
        if (Time.time < startDelayTime)
        {
            return;
        }
        if (fShootTimer != -1f)
        {
            fShootTimer += Time.deltaTime;
        }
        if (fShootTimer >= fShootInterval)
        {
            // Outside PvP, or on the room master, the timer drives shots; other PvP clients never
            // fire from their own timer.
            if (!BattleFieldControl.bIsPvpMode || (playerSys.isRoomMaster))  //单机模式或是房主的时候才消息广播和生成子弹
            {
                if (!BattleFieldControl.bIsPvpMode)
                {
                    this.Shoot();
                }
                else
                {
                    //target利用多态中放激光头实体，修复游戏block崩溃
                    cs.CSObjPos data = new cs.CSObjPos();
                    // The parent's position is sent when there is one, and the receiver resolves
                    // that position back to the map object.
                    if (this.transform.parent != null)
                    {
                        data.fPosX = this.transform.parent.position.x;
                        data.fPosZ = this.transform.parent.position.z;
                    }
                    else
                    {
                        data.fPosX = this.transform.position.x;
                        data.fPosZ = this.transform.position.z;
                    }
                
                    playerSys.SendObjShootMsg(data);

                    // Freezing the timer keeps the master from sending again until Shoot runs and
                    // resets it.
                    fShootTimer = -1f;
                }
            }
        }
    }

    private void OnCommPortalShoot(cs.CSObjShoot data)
    {
        MapData mapdata = MapData.Instance;
        if (mapdata == null)
        {
            return;
        }

        cs.CSObjPos fromPos = data.stFromPos;//发射源位置
        // Only a laser tower whose first CommPortal found among its children is this instance goes
        // on to fire.
        GameObject csToObj = mapdata.GetGameObjectOnPos(fromPos.fPosX, fromPos.fPosZ);
        if (csToObj == null)
        {
            return;
        }

        cs.GAMEOBJ_TYPE type = (cs.GAMEOBJ_TYPE)data.iObjType;
        if (type == cs.GAMEOBJ_TYPE.OBJTYPE_LASERTOWER)
        {
            CommPortal commPortal = csToObj.GetComponentInChildren<CommPortal>();
            if (commPortal == null || commPortal != this)
            {
                return;
            }

            commPortal.Shoot();
        }
    }

    private void ShootLight()
    {
        for(int i = 0; i < transform.childCount; ++i)
        {
            // Plays the beam on each child, which expects every child to carry a particle system.
            transform.GetChild(i).gameObject.particleSystem.Play();
        }

        // Non-master PvP clients show the beam but leave damage to the master.
        if (BattleFieldControl.bIsPvpMode && (!playerSys.isRoomMaster))  //pvp模式非房主不计算伤害和广播
        {
            return;
        }

        // RaycastAll returns every collider along the beam, so several tanks in a line can be hit;
        // the extra unit reaches slightly past fShootRange.
        RaycastHit[] hits = Physics.RaycastAll(transform.position, vecFaceDir.normalized, fShootRange + 1);

        //计算是否打到想要的目标
        for (int i = 0; i < hits.Length; i++)
        {
            if ((hits[i].collider.gameObject.CompareTag("Player") && this.CanHurtPlayer) ||
                (hits[i].collider.gameObject.CompareTag("Enemy") && this.CanHurtEnemy))
            {
                // Attack the tank
                TankBase targetAttr = hits[i].collider.gameObject.GetComponent<TankBase>();
                // Damage is attack minus defense and applies only when positive: 60 against
                // defense 20 deals 40. In PvP the result is sent as a message instead of applied
                // locally.
                if (this.iDamage > targetAttr.iDefense)
                {
                    if (!BattleFieldControl.bIsPvpMode)
                    {
                        hits[i].collider.gameObject.GetComponent<Health>().Hurt((Harm)(this.iDamage - targetAttr.iDefense), true);
                    }
                    else
                    {
                        bool isEnemy = hits[i].collider.gameObject.CompareTag("Enemy");
                        TankAction tankAction = hits[i].collider.gameObject.GetComponent<TankAction>();
                        if (tankAction != null)
                        {
                            playerSys.SendTankHurtMsg(tankAction.objID, this.iDamage - targetAttr.iDefense, isEnemy);  //传递伤害后的结果到客户端做血量
                        }
                    }
                }
                else
                {
                    Debug.Log("Laser Portal NoDamage: iDamage=" + this.iDamage + " <= iDefense=" + targetAttr.iDefense);
                }
            }
        }

    }
    private void ShootAmmo()
    {
        GameObject instance = Object.Instantiate(goFireAmmo) as GameObject;
        instance.transform.parent = gameObject.transform;
        instance.transform.position = gameObject.transform.position;
        instance.transform.forward = vecFaceDir;

        // Bullets are spaced evenly across ±0.6 perpendicular to the firing direction: with
        // AmmoNum 3 the step is 1.2 / 2 = 0.6, giving −0.6, 0 and 0.6; a single bullet keeps
        // offset 0.
        float spaceTime = 0.6f; //子弹间隔
        float preSpaceTime = 0f;
        Vector3 beginPos;
        for (int i = 0; i < AmmoNum; i++)
        {
            beginPos = transform.position;
            if (AmmoNum > 1)
            {
                preSpaceTime = -spaceTime + (spaceTime * 2 / (AmmoNum - 1)) * i;
            }

            if (bHorizon == true)
            {
                beginPos.z += preSpaceTime;
            }
            else
            {
                beginPos.x += preSpaceTime;
            }

            GameObject ammo_ins = UnityEngine.Object.Instantiate(goAmmo) as GameObject;
            ammo_ins.transform.position = beginPos;
            // goAmmo needs a Rigidbody; speed is MaxAmmoSpeed whatever the length of vecFaceDir.
            ammo_ins.rigidbody.velocity = vecFaceDir.normalized * MaxAmmoSpeed;
            // Hit handling is attached at spawn and copies this trap's damage, damage level and
            // target flags.
            ammo_ins.AddComponent<PortalAmmoHit>();
            PortalAmmoHit hitcomponent = ammo_ins.GetComponent<PortalAmmoHit>();
            hitcomponent.AttackPower = this.iDamage;
            hitcomponent.CanHurtEnemy = this.CanHurtEnemy;
            hitcomponent.CanHurtPlayer = this.CanHurtPlayer;
            hitcomponent.DamageLevel = AmmoDamageLevel;
        }

    }

    public void Shoot()
    {
        switch ((EPORTALWEAPONTYPE)WeaponType)
        {
            case EPORTALWEAPONTYPE.LIGHT:
                this.ShootLight();
                break;

            case EPORTALWEAPONTYPE.AMMO:
                this.ShootAmmo();
                break;

            default:
                return;
        }
        // Reached only for a known weapon type; this also clears the −1 PvP marker and restarts
        // the interval.
        fShootTimer = 0f;

    }
}
