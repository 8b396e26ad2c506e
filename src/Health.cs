/*
 * Tracks damage, healing and death for a tank whose hit points live in the attribute lists of a
 * sibling TankBase. Damage arrives as a Harm, which can be built implicitly from a plain number,
 * and goes through Hurt. Hurt drains a buffed max-HP pool before current HP, notifies listeners,
 * and when HP drops to zero or below picks a death route by tank type, ending in DestroySelf.
 * Ground hazards call SetHurtGround on entry and exit, and while any remain active Update repeats
 * a percentage hit once per interval of real time. Start must run before Hurt, because it caches
 * the TankBase.
 */
using UnityEngine;
using cs;
using PathologicalGames;
using COMMON;
using conf;

/// <summary>
/// An amount of damage paired with its kind; the amount is a float, but both conversions below
/// store it as a truncated whole number.
/// </summary>
public class Harm
{
    public float harm;
    public HarmType type;

    public Harm( int damage, HarmType harmtype )
    {
        harm = damage;
        type = harmtype;
    }

    public static implicit operator Harm( int damage )
    {
        return new Harm( damage, HarmType.Normal );
    }

    /// <summary>
    /// Truncates toward zero, so 2.9f becomes 2 and 0.7f becomes 0, which Hurt then ignores as
    /// non-positive damage.
    /// </summary>
    public static implicit operator Harm( float damage )
    {
        return new Harm( ( int )damage, HarmType.Normal );
    }
}

public class Health : MonoBehaviour
{
    [Tooltip( "死亡爆炸特效" )]
    public GameObject destroyEffectPrefab;
    [Tooltip( "受击爆炸特效" )]
    public GameObject hitEffectPrefab;
    [HideInInspector]
    public SpawnPool comeFrom;

    GameManager _gameManager;
    TankBase _tankBase;
    int m_GroundHurtNum;
    float m_HurtBeginTime;
    float m_HurtTimeSpace;
    float m_HurtValue;
    bool m_HasHurt;
    bool _deSpawned;
    int _pickDieSequence;

    Transform[] _diedSoliders;

    /// <summary>
    /// Runs on every enable, so an object reused from a spawn pool starts a new life with no active
    /// hazards, a one-second tick, and no soldier death order chosen (-1).
    /// </summary>
    void OnEnable()
    {
        m_GroundHurtNum = 0;
        m_HurtBeginTime = 0.0f;
        m_HurtTimeSpace = 1.0f;
        m_HurtValue = 1.0f;
        m_HasHurt = false;
        _deSpawned = false;
        _pickDieSequence = -1;
        _diedSoliders = new Transform[4];
    }

    // Use this for initialization
    void Start()
    {
        _gameManager = GameManager.instance;
        _tankBase = gameObject.GetComponent<TankBase>();
        // For the player, raises the stored player HP to at least this tank's max life; it never
        // lowers a higher stored value.
        if( _tankBase != null && _tankBase.gameObject.CompareTag( "Player" ) )
        {
            Tank tank = CGameSafe.instance.GetTank();
            if( tank.iUserTankHP < _tankBase.iMaxLife )
            {
                tank.iUserTankHP = _tankBase.iMaxLife;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Ground damage tick: entering a hazard at t=10 gives hits at roughly t=11, 12 and so on.
        // The timer restarts from the current time rather than adding the interval, so frame
        // lateness pushes later ticks back.
        if( m_HasHurt && ( RealTime.time - m_HurtBeginTime ) >= m_HurtTimeSpace )
        {
            if( _tankBase )
            {
                HurtLiftPercentage( m_HurtValue );
            }
            m_HurtBeginTime = RealTime.time;
        }
    }

    public void HurtLiftPercentage( float percent )
    {
        // Converts a fraction of max HP into whole damage: max HP 500 at 0.05 gives 25. Results
        // below 1 truncate to 0, and Hurt does nothing with them.
        int harm = ( int )( _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP]*percent );
        Hurt( ( Harm )harm );
    }

    /// <summary>
    /// Counts overlapping hazard zones: each entry adds one and each exit removes one. Only the
    /// most recent hurtValue is kept. The first entry hits at once and starts the timer, and
    /// further entries do not restart it. Damage stops when the count reaches zero or below.
    /// </summary>
    public void SetHurtGround( bool isHurt, float hurtValue )
    {
        if( isHurt )
        {
            ++m_GroundHurtNum;
        }
        else
        {
            --m_GroundHurtNum;
        }
        m_HurtValue = hurtValue;
        if( m_GroundHurtNum > 0 )
        {
            if( !m_HasHurt )
            {
                if( _tankBase )
                {
                    HurtLiftPercentage( m_HurtValue );
                }
                m_HasHurt = true;
                m_HurtBeginTime = RealTime.time;
            }
        }
        else // m_GroundHurtNum <= 0
        {
            m_HasHurt = false;
        }
    }

    public void Hurt( Harm harm, bool showEffect = true )
    {
        // Zero or negative damage changes nothing; a Miss still shows hit status 0.
        if( harm.harm <= 0 )
        {
            if( harm.type == HarmType.Miss )
            {
                _tankBase.ShowHitStatus( 0 );
            }
            return;
        }
        if( !gameObject.activeInHierarchy )
        {
            return;
        }

        BuffOnTank buff = gameObject.GetComponent<BuffOnTank>();
        if( buff != null && buff.CheckBuffType( conf.BuffType.BUFF_TYPE_GOD ) )
        {
            return;
        }
        if( _tankBase == null || _tankBase.AttrList == null )
        {
            return;
        }

        // A tank already at zero HP ignores further damage, so the death handling below runs at
        // most once per life.
        int iPreHp = _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP];
        if( iPreHp <= 0 )
        { 
            return;
        }

        int tankType = _tankBase.iTankType;
        // Non-negative tank types count as enemies for broadcasts and kill statistics.
        bool isEnemyTank = tankType >= 0;
        // The buffed max-HP value acts as a shield that absorbs damage first. With a shield of 30,
        // a 20-point hit leaves the shield at 10 and HP untouched. A 50-point hit empties the
        // shield and takes the remaining 20 from current HP.
        int tankBuffMaxHp = _tankBase.m_buffAttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP];
        if( tankBuffMaxHp >= ( int )harm.harm )
        {
            _tankBase.m_buffAttrList.ChangeAttrValue( BASE_ATTR_TYPE.ATTR_TANK_MAXHP, ( int )( -harm.harm ) );
        }
        else if( tankBuffMaxHp > 0 && tankBuffMaxHp < ( int )harm.harm )
        {
            int remainHurt = ( int )harm.harm - tankBuffMaxHp;
            _tankBase.AttrList.ChangeAttrValue( BASE_ATTR_TYPE.ATTR_TANK_CURHP, -remainHurt );
            _tankBase.m_buffAttrList.ChangeAttrValue( BASE_ATTR_TYPE.ATTR_TANK_MAXHP, -tankBuffMaxHp );
        }
        else
        {
            _tankBase.AttrList.ChangeAttrValue( BASE_ATTR_TYPE.ATTR_TANK_CURHP, ( int )( -harm.harm ) );
        }
        // Only the surviving HP is read after OnHarm, so the death check sees whatever state
        // TankBase is left in.
        _tankBase.OnHarm( harm );

        int iNowHp = _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP];
        if( isEnemyTank )
        {
            if( tankType == ( int )TankType.TANK_TYPE_BOSS ) // 闯天关中的老鼠
            {
                Messenger.Broadcast<GameObject>( "OnTankHurt", gameObject );
            }
            else if( tankType == ( int )TankType.TANK_TYPE_BOUNTY ) // 鬼面将军移动靶中的剪影怪
            {
                SendMessage( "OnHurt", ( int )harm.harm, SendMessageOptions.DontRequireReceiver );
            }
        }

        // Lethal hit: the first branch below picks the death visuals, and the second picks how the
        // object is announced and removed.
        if( iPreHp > 0 && iNowHp <= 0 )
        {
            // This type leaves a FlameTankExplosion object and triggers its OilBarrel explosion,
            // in addition to the normal death effect.
            if( tankType == ( int )TankType.TANK_TYPE_FLAME ) // 消灭自己车
            {
                ShowHitEffect( true, harm.type );
                GameObject temp = MapHelper.LoadResource( "Prefabs/ObjectPrefabs/Object_common/FlameTankExplosion",
                                                            transform.position, BattleFieldControl.FIRE_ROOT );
                OilBarrel tempOil = temp.GetComponent<OilBarrel>();
                tempOil.Explode();
            }
            else if( tankType == ( int )TankType.TANK_TYPE_SOLDIER )
            {
                // Soldiers show death by animating their individual models instead of a death
                // explosion.
                ProcessSoldiersHit( iNowHp );
            }
            else
            {
                ShowHitEffect( true, harm.type );
            }
            if( tankType == ( int )TankType.TANK_TYPE_BOSS )
            {
                if( collider != null )
                {
                    collider.enabled = false;
                }
                Messenger.Broadcast<GameObject>( "OnTankDie", gameObject );
            }
            else if( tankType == ( int )TankType.TANK_TYPE_SOLDIER )
            {
                if( collider != null )
                {
                    collider.enabled = false;
                }
                _gameManager.OnTankDestroyed( gameObject );
                // 发送游戏事件坦克死亡
                Messenger.Broadcast<GameObject>( "OnTankDie", gameObject );
                // 发送游戏事件延迟坦克死亡,等待动画播放完成
                Messenger.Broadcast<GameObject>( "LateTankDie", gameObject );

                // Soldiers are removed after 0.5 seconds rather than at once, giving the death
                // animations time to play. A crushing kill also leaves a shell hole laid flat by
                // rotating -90 on x.
                Invoke( "DestroySelf", 0.5f );
                if( harm.type == HarmType.Crushed )
                {
                    Transform shell = LoadEffectObject( "Shell Hole Soldier", transform.position );
                    if( shell != null )
                    {
                        shell.eulerAngles = new Vector3( -90,0,0 );
                    }
                }
            }
            else
            {
                // Tanks with a negative type, such as the player, skip the game manager and the
                // death broadcasts but are still removed.
                if( isEnemyTank )
                {
                    _gameManager.OnTankDestroyed( gameObject );
                    // 发送游戏事件坦克死亡
                    Messenger.Broadcast<GameObject>( "OnTankDie", gameObject );
                    // 发送游戏事件延迟坦克死亡,等待动画播放完成
                    Messenger.Broadcast<GameObject>( "LateTankDie", gameObject );
                }
                DestroySelf();
            }

            // 敌军死亡记录
            if( isEnemyTank && tankType != ( int )TankType.TANK_TYPE_BOSS ) // 不统计闯天关中的老鼠
            { 
                // The boss type is excluded from the enemy kill count.
                ++CGameSafe.instance.GetNormalTank().iEnemyTankKilledCount;
            }
        }
        else if( tankType == ( int )TankType.TANK_TYPE_SOLDIER )
        {
            // Non-lethal soldier hits also update the models, so one soldier falls per quarter of
            // max HP lost.
            ProcessSoldiersHit( iNowHp );
        }
        else if( showEffect )
        {
            // showEffect only suppresses the effect of a non-lethal hit; a lethal hit always shows
            // its death effect.
            ShowHitEffect( false, harm.type );
        }

        // 玩家战车被打记录，用于计算难度
        if( gameObject.CompareTag( "Player" ) )
        {
            Tank tank = CGameSafe.instance.GetTank();
            // Player damage is recorded with the truncated amount and a flag for crushing damage.
            tank.RecordDamageToMe( ( int )harm.harm, harm.type == HarmType.Crushed );
        }
    }

    public void Heal( int value )
    {
        if( _tankBase )
        {
            // Positive healing is refused at full HP, but it is not capped here: 90 of 100 healed
            // by 30 asks for +30. Negative values skip this check and lower HP without any death
            // handling.
            if( value >= 0 && _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] >= _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] )
            {
                return;
            }
            _tankBase.AttrList.ChangeAttrValue( BASE_ATTR_TYPE.ATTR_TANK_CURHP, value );
            _tankBase.OnHPChanged( value, HarmType.Normal );
        }
    }

    public void DestroySelf()
    {
        int tankType = _tankBase.iTankType;
        // The boss in the endless tower is neither moved nor returned to the pool, and its
        // attribute list is left in place.
        if( tankType == ( int )TankType.TANK_TYPE_BOSS && PointsSystem.instance.IsInEndlessTower() ) // 爬塔里面闯天关状态下的老鼠不回收
        {
            return;
        }

        // 死亡后移出视野
        if( tankType != ( int )TankType.TANK_TYPE_BOSS )
        {
            transform.position = new Vector3( 0, -1000, 0 );
        }

        // Without a source pool the object is destroyed outright; otherwise it is cleaned up and
        // returned to the pool.
        if( comeFrom == null )
        {
            Destroy( gameObject );
        }
        else
        {
            // Guards against a second despawn, since the delayed Invoke and a direct call can both
            // reach this point.
            if( !_deSpawned )
            {
                PlayMakerFSM[] m_States = gameObject.GetComponents<PlayMakerFSM>();
                if( m_States != null )
                {
                    foreach( var v in m_States )
                    {
                        v.enabled = false;
                    }
                }
                Transform modelTran = null;
                if( tankType == ( int )TankType.TANK_TYPE_SOLDIER ) // 大兵，4个model
                {
                    if( collider != null )
                    {
                        // Re-enables the collider that was disabled at death, so the pooled object
                        // can collide again once it is reused.
                        collider.enabled = true;
                    }
                    // 与大兵放在SoldierTankManager.cs脚本中类似，只是在大兵已死亡时，将原transform删除
                    // 给_diedSoliders用
                    for( int i = 0; i < 4; ++i )
                    {
                        modelTran = transform.FindChild( "model " + i );
                        if( modelTran != null )
                        {
                            if( modelTran.childCount > 0 )
                            {
                                Destroy( modelTran.GetChild( 0 ).gameObject );
                            }
                        }
                        // Also destroys soldier models that were detached at death and are no
                        // longer under this transform.
                        modelTran = _diedSoliders[i];
                        if( modelTran != null )
                        {
                            Destroy( modelTran.gameObject );
                            _diedSoliders[i] = null;
                        }
                    }
                } // end if 
                else
                {
                    modelTran = transform.FindChild( "model" );
                    if( modelTran != null )
                    {
                        if( modelTran.childCount > 0 )
                        {
                            Destroy( modelTran.GetChild( 0 ).gameObject );
                        }
                    }
                }
                // RemoveDynamicComponent runs before the despawn, so a reused tank will not carry
                // a stale weapon switcher.
                RemoveDynamicComponent();
                comeFrom.Despawn( transform, comeFrom.transform );
                _deSpawned = true;
            }
        }
        // 重置关卡中资源使用
        _tankBase.AttrList = null;
        _pickDieSequence = -1;   
    }

    void RemoveDynamicComponent()
    {
        SwitchWeapon switchWeapon = gameObject.GetComponent<SwitchWeapon>();
        if( switchWeapon != null ) // Normal Tank2版本重生会从cachePool中取资源，
        {                       // 会导致武器类型和解锁状态不同步。直接移去动态组件
            Destroy( switchWeapon );
        }
    }

    void ShowHitEffect( bool died, HarmType ht )
    {
        Vector3 effectPosition = gameObject.transform.position;
        // Effects are centred on the collider bounds when there is a collider, and on the
        // transform position otherwise.
        if( gameObject.collider != null )
        {
            effectPosition = gameObject.collider.bounds.center;
        }

        if( died )
        {
            // 播放死亡爆炸
            if( destroyEffectPrefab != null )
            {
                LoadEffectObject( destroyEffectPrefab.name, effectPosition );
            }

            // 玩家战车不需要渲染彈坑
            // 播放彈坑
            // Boss战鼠王，导弹，终极，炮台，大兵，移动靶我方战车不需要弹坑
            if( tag != "Player" && _tankBase != null && _tankBase.iTankType != ( int )TankType.TANK_TYPE_BOSS && _tankBase.iTankType != ( int )TankType.TANK_TYPE_HELICOPTER && _tankBase.iTankType != ( int )TankType.TANK_TYPE_SOLDIER )
            {
                LoadEffectObject( "Shell Hole", effectPosition );
            }

            AudioManager.instance.PlayEffectSoundByType
                                ( ( tag == "Player" ) ? ClipType.PLAYERTANKDIE : ClipType.ENEMYTANKDIE, false, 0 );
        }
        else // hit
        {
            // Hit effects are jittered up to 0.5 units on x and z so that repeated hits do not
            // stack on one spot.
            effectPosition.x += Random.Range( -0.5f, 0.5f );
            effectPosition.z += Random.Range( -0.5f, 0.5f );

            // Slight hits play only the small effect, with no hit sound.
            if( ht == HarmType.Slight )
            {
                // 播放小受击特效
                LoadEffectObject( "shouji small", effectPosition );
            }
            else
            {
                // 播放受击爆炸
                if( hitEffectPrefab != null )
                {
                    LoadEffectObject( hitEffectPrefab.name, effectPosition );
                }

                AudioManager.instance.PlayEffectSoundByType( ClipType.TANKHIT, false, 0 );
            }
        }// end else
    }

    Transform LoadEffectObject( string prefabName, Vector3 pos )
    {
        Transform effect = null;
        // Spawns by prefab name from the EffectCache pool under the fire root, and returns null
        // when that pool is absent.
        SpawnPool pool = PoolManager.Pools["EffectCache"];
        if( pool != null )
        {
            effect = pool.Spawn( prefabName, pos, Quaternion.identity, BattleFieldControl.FIRE_ROOT );
            Common.ResetDestroyerForPool( effect, pool );
        }
        if( effect != null )
        {
            DestroyOutCamera doc = effect.GetComponent<DestroyOutCamera>();
            if( doc != null )
            {
                doc.ComeFrom( pool );
            }
        }
        return effect;
    }

    void ProcessSoldiersHit( int hp )
    {
        // Four soldiers each stand for a quarter of max life, and the survivors are ceil(hp /
        // quarter) clamped to 0..4. With max 100 and hp 60: 60/25 = 2.4, so 3 survive and 1 dies.
        // With hp 0, all 4 die.
        int iMaxHp = _tankBase.iMaxLife;
        float everyHp = iMaxHp / 4.0f;
        float validNum = Mathf.Ceil( hp/everyHp );
        validNum = Mathf.Clamp( validNum, 0.0f, 4.0f );
        // Eight fixed death orders over the four models. One order is chosen per life, so later
        // hits continue the same order.
        int[,] arr = { {0,3,1,2}, {0,3,2,1}, {3,0,1,2}, {3,0,2,1}, {1,2,0,3}, {1,2,3,0}, {2,1,0,3}, {2,1,3,0} };
        if( _pickDieSequence == -1 )
        {
            _pickDieSequence = Random.Range( 0, arr.GetLength( 0 ) );
        }
        int pickIndex = 0;
        Transform modelTran = null;
        Animator die = null;
        for( int i = 0; i < 4 - ( int )validNum; ++i )
        {
            pickIndex = arr[_pickDieSequence, i];
            modelTran = transform.FindChild( "model " + pickIndex );
            if( modelTran != null )
            {
                die = modelTran.GetComponentInChildren<Animator>();
                // Renaming the model to "dead" stops it being killed twice, because the loop
                // revisits earlier entries on every call. Detaching it keeps the body where it
                // fell, and the record lets DestroySelf delete it.
                if( die != null && die.gameObject.name != "dead" )
                {
                    die.Play( "die" );
                    die.gameObject.name = "dead"; // 死亡处理只执行一次
                    die.transform.parent = null;
                    for( int j = 0; j < 4; ++j )
                    {
                        if( _diedSoliders[j] == null ) // 用于Despawn时购删除
                        {
                            _diedSoliders[j] = die.transform;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports dead when there is no TankBase or no attribute list, which includes any tank that
    /// has already been despawned.
    /// </summary>
    public bool Died
    {
        get
        {
            return _tankBase != null && _tankBase.AttrList != null
                ? _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] <= 0 : true;
        }
    }

    public int HP
    {
        get
        {
            // Reads current HP from the attribute list, falling back to 0 when either the TankBase
            // or its list is missing.
            return _tankBase != null && _tankBase.AttrList != null
                ? _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] : 0;
        }
    }

    public int MaxHP
    {
        get
        {
            // Reads max HP the same way, with the same fallback to 0.
            return _tankBase != null && _tankBase.AttrList != null
                ? _tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] : 0;
        }
    }
}
