/*
 * Tracks a map tile's durability and runs everything that happens when it is hit or destroyed.
 * When a record exists, Start loads HP, defence and collision ratio from the map object table by
 * MapTileID and scales HP in fort mode. Hurt subtracts damage, passes the health fractions before
 * and after the hit to MapTileDamagedSprites, and shows a rate-limited hit effect; at zero it runs
 * the death sequence and destroys the object. A pooled floating HP bar is fetched or refreshed on
 * each change and follows the tile through UI camera coordinates. It hides after a timer and goes
 * back to the pool when health is nearly gone or the component is disabled.
 */
using UnityEngine;
using conf;
using GCGame.Table;

/* 
 * 地图物件血量组件，此类只管理地图物件血量，但血量使用Harm结构体，计算方式与坦克保持一致 
 */
public class MapTileHealth : MonoBehaviour
{
    public int MapTileID;

    [Tooltip("防御(所受伤害与坦克计算方式一致，所以给地图物件增加防御属性)")]
    public float Defence;

    [Tooltip("受击效果每次都显示,默认否，只显示一次")]
    public bool m_ShowHitEffEveryTime = false;
    [Tooltip("受击表现最短时间间隔(秒)")]
    public float m_HitEffTimeSpace = 2;
    /// <summary>
    /// Cleared after the first hit effect unless m_ShowHitEffEveryTime is set, which stops later
    /// hit effects.
    /// </summary>
    private bool m_NeedShowHitEff = true;
    private float m_LastShowHitTime = 0;
    
    [Tooltip("死亡时的爆炸特效Prefab)")]
    public GameObject EffectDestroy;			// 摧毁道具的爆炸特效
    [Tooltip("受击音效")]
    public AudioClip HitAudio;
                                               
    [Tooltip("受击时的附加效果")]
    public GameObject m_HitEffect;			// 受击时的附加效果

    [Tooltip("摧毁等级")]
    public int DamageLevel = 1;                    // 摧毁等级
    [Tooltip("此物是否能被技能摧毁")]
    public bool CanBySkillDestory = true;           // 此物是否能被技能摧毁
    [Tooltip("初始血量")]
    public int Life = 1;                            // 初始血量

    private int _curLife;                           // 当前血量
    private GameObject _objHPBar;
    private float _fHPBarLeftTime = 0;				// 血条显示剩余时间
    private float _fHPBarShowTime = 5.0f;               // 血条显示的持续时间
    private UICamera _cameraUI;

    [Tooltip("碰撞伤害系数")]
    public float CollisionDamageRatio = 1.0f;            //计算碰到耐久度物件的伤害系数

    [Tooltip("标识地图物件是否可被敌方坦克破坏(默认true表示可被敌方破坏)")]
    //is MapTile CanDestroy by EnemyTank or EnemyBoss or EnemyMonster
    public bool CanEnemyDestroy = true;             
	
	// ResCtrlSystem system
	ResCtrlSystem	m_ResSystem = null;
	

    void Awake()
    {
        // A tile with no starting life keeps _curLife at zero, so Died reports true and Hurt
        // ignores any further damage.
        if (Life <= 0)        // 坚固值小于等于0 禁用此对象
        {
            enabled = false;
            return;
        }

        _curLife = Life;    // 初始化当前生命值
    }
	
	void Start()
	{
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		
		// Start runs after Awake, so when a record is found its values overwrite both the
		// inspector Life and the _curLife that Awake set.
		InitMapTileAttr();
	}

    void OnDisable()
    {
        // Disabling, including when the object is destroyed, hands the HP bar back to the pool so
        // it does not stay on screen.
        if (_objHPBar != null)
        {
            UIResPool.GetInstance().ReturnObject(_objHPBar);
            _objHPBar = null;
        }
    }

    void Update()
    {
        if (_objHPBar != null)
        {
            _objHPBar.transform.position = ConvertHPBarCoordinate();
        }
        if (Time.frameCount % 5 != 0)
        {
            return;
        }
        if (_fHPBarLeftTime > 0)
        {
            _fHPBarLeftTime -= Time.deltaTime;
            if (_fHPBarLeftTime <= 0 && _objHPBar != null)
            {
                NGUITools.SetActive(_objHPBar, false);
            }
        }
    }

    public void SetCurrLife(int currLife)
    {
        // Sets health without touching the HP bar, unlike the CurLife setter, which calls
        // UpdateHPBar.
        _curLife = currLife;
    }

    #region properties, accessors, mutators
    public int CurLife
    {
        get { return _curLife; }
        set 
        {
            _curLife = value;
            UpdateHPBar( 0 );
        }
    }
    public bool Died
    {
        get { return _curLife <= 0; }
        private set { }
    }

    #endregion  // properties, accessors, mutators
    
    /// <summary>
    /// 根据配置初始化地图物件属性
    /// </summary>             
	public void InitMapTileAttr( conf.ResTank mapItemRes = null )
	{
		// Before Start has fetched the resource system, this returns without changes. A record
		// passed in skips the table lookup; without one, a MapTileID of zero or less leaves the
		// inspector values in place.
		if( m_ResSystem == null ) { return; }
		
		// 获取配置系统中的砖块或者金条属性
		if( mapItemRes == null && MapTileID  > 0 )
		{
			mapItemRes = m_ResSystem.resMapObject.GetRecord( MapTileID );
		}

        if(mapItemRes == null)
            return;

		Life = mapItemRes.iHP;
		Defence = mapItemRes.iDefense;

        // The table stores the ratio in thousandths, so 1500 becomes 1.5.
        CollisionDamageRatio = mapItemRes.iCollideDamageRatio / 1000.0f;

        AdjustAttrRatio();

        _curLife = Life;

	}


    private void AdjustAttrRatio()
    {
        if (PointsSystem.instance.IsFortMode())
        {
            float attrRatio = CFortSystem.instance.GetAttrAdjustRatio();

            // Example: Life 100 with a ratio of 1.25 becomes 125. The result is floored, so a
            // ratio of 1.255 also gives 125.
            Life = Mathf.FloorToInt(Life * attrRatio);
        }
    }
	
	void Drop()
	{
		RecordTableData<conf.ResTank> recTank = CGameRoot.GetGameSystem<ResCtrlSystem>().resMapObject;
        conf.ResTank resTank = recTank.GetRecord(MapTileID);        //地图物件Common资源ID

        //掉落物
        if (resTank != null && resTank.iDropItemID1 != 0)
        {
            conf.ResItemDrop[] drops;
            // Only drop entries with item ID 1 are spawned, each through CreateGoldBrick, with the
            // entry's ID and count copied onto its PickUpItem.
            LootSolution.DoLootSolution(resTank.iDropItemID1, out drops);

            for (int i = 0; i < drops.Length; i++)
            {
                if (drops[i].iItemID == 1)
                {
                    GameObject goldbrick = BattleFieldControl.instance.CreateGoldBrick(gameObject.transform.position);
                    PickUpItem pickUpComponet = goldbrick.GetComponent<PickUpItem>();
                    pickUpComponet.itemID = drops[i].iItemID;
                    pickUpComponet.itemNum = drops[i].iNum;
                }
            }
        }

	}
    
    /// <summary>
    /// 无尽模式层数记录
    /// </summary>
    public void AddScore()
    {
        RecordTableData<conf.ResTank> recTank = CGameRoot.GetGameSystem<ResCtrlSystem>().resMapObject;
        conf.ResTank resTank = recTank.GetRecord(MapTileID);        //地图物件Common资源ID

        //掉落物
        if (resTank != null && resTank.iAwardRankScore != 0)
        {
            EndlessFight.instance.AddScore(resTank.iAwardRankScore, ADDSCORE_TYPE.MAPTILE);
        }
    }


    public void Hurt(Harm harm)
    {

        // Non-positive damage and hits on a tile already at zero are ignored, so a second fatal
        // hit does not repeat the death sequence.
        if (harm.harm <= 0 || _curLife <= 0)
            return;

        int oldLife = _curLife;
        // The fractional part of the damage is dropped. With Life 100, health 60 and 30.7 damage,
        // 30 health remains and the damage handler receives 0.6 and 0.3.
        _curLife -= (int)harm.harm;

        UpdateHPBar((int)(-harm.harm));

        //处理砖块破损
        MapTileDamagedSprites mapTileDamageHandler = GetComponent<MapTileDamagedSprites>();
        if (mapTileDamageHandler != null)
        {
            mapTileDamageHandler.OnUpdateDamage((float)oldLife / (float)Life, (float)_curLife / (float)Life);
        }


        //子弹特效 （带减伤衰减保护）
        if ((m_HitEffect != null) && m_NeedShowHitEff && Time.time - m_LastShowHitTime >= m_HitEffTimeSpace)
        {
            Instantiate(m_HitEffect, transform.position, Quaternion.identity);
            if (!m_ShowHitEffEveryTime)
            {
                m_NeedShowHitEff = false;
            }

            m_LastShowHitTime = Time.time;
         }
        // logic
        if (_curLife <= 0)
        {
            PlayDieEffects();

            // 砖块摧毁动画
            if (mapTileDamageHandler == null)
            {
                //砖块摧毁后处理
                CreateRuinsPerfab();
            }

            // 无尽模式下掉落物品：金条
            if (PointsSystem.instance.IsInEndlessTower() && gameObject.CompareTag("Wall"))       // 仅砖块有效果
            {
                Drop();
                EndlessFight.instance.RemoveMapObject(gameObject);
            }

            // 障碍物销毁时处理相关逻辑
            if (gameObject.CompareTag("OilBarrel")) // 关于油桶的特殊处理
                gameObject.GetComponent<OilBarrel>().Explode();

            // 桥涵类的东西碰撞触发场景变化 && 场景管理类待
            Bridge br = gameObject.GetComponent<Bridge>();
            if (br != null)
                br.OnBridgeDescotry();

            //发送消息
			gameObject.SendMessage("OnSelfDestroy", SendMessageOptions.DontRequireReceiver);
			
            Messenger.Broadcast<int>("OnMapTileDestroy", MapTileID);
            Messenger.Broadcast<int>("LateMapTileDestroy", MapTileID);

            // With a collider, the object leaves the map this frame but is destroyed only after
            // 0.1 seconds; without one it is destroyed at once. Either way the obstacle counter
            // then goes up by one.
            if (GetComponent<Collider>() != null)               // 防止重生时环境没有恢复完毕
            {
                transform.position = new Vector3(0, 0, -1000);     // 把位置设置到地图外面去，为了有效避免子弹击中判断发生
                Destroy(gameObject, 0.10f);
            }
            else
            {
                Destroy(gameObject);
            }
            // 更改地图状态
            CGameSafe.instance.GetObstacle().iObstacleCount++;
        }
    }

    void PlayDieEffects()
    {
        AudioManager.instance.PlayEffectSoundByType(ClipType.WALLDESTROY, false, 0);

        // 播放爆炸动画
        if (EffectDestroy != null)
        {
            GameObject g = (GameObject)Instantiate(EffectDestroy, transform.position, Quaternion.identity);
        }
    }

    void CreateRuinsPerfab()
    {
        MapTileBase mapTile = gameObject.GetComponent<MapTileBase>();
        if (mapTile == null)
        {
            return;
        }
        // The resource path is built from the tile's grid size, so a 2x1 tile loads
        // Effect/Ruins/DM_2_1.
        string resName = string.Format("Effect/Ruins/DM_{0}_{1}", mapTile.RowGridNum, mapTile.ColGridNum);

        GameObject resObj = COMMON.MapHelper.LoadResource(resName, gameObject.transform.position, null);
        if (resObj != null)
        {
            resObj.SetActive(true);
        }
    }
    public void PlayHitSound()
    {
        // 被子弹击中，有一定概率（目前是全部）播放被击中的音效
        if (HitAudio == null)
        {
            AudioManager.instance.PlayEffectSoundByType(ClipType.WALLHIT, false, 0);
        }
        else
        {
            AudioManager.instance.PlayEffectSound(HitAudio, 1f, false, 0);
        }
    }


    private void UpdateHPBar( int HpChangeValue )
    {
        if (CompareTag("Home"))
        {
            return;
        }
        float fHPPercent = (float)_curLife / Life;
        // At or below 1% health the bar goes back to the pool; for example, Life 200 with 2 health
        // gives 0.01, so no bar is shown.
        if (fHPPercent <= 0.01f)
        {
            if (_objHPBar != null)
            {
                UIResPool.GetInstance().ReturnObject(_objHPBar);
                _objHPBar = null;
            }
            return;
        }
        if (_objHPBar == null)
        {
            UICamera cameraUI = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);
            if (cameraUI == null)
            {
                return;
            }
            _cameraUI = cameraUI;
            Transform tFrameBar = cameraUI.transform.FindChild("FloatBarPanel");
            if (tFrameBar == null)
            {
                return;
            }
            // ConvertHPBarCoordinate returns the origin until _cameraUI is set, so it is assigned
            // before the bar is requested.
            _objHPBar = UIResPool.GetInstance().GetHpBar(
                ConvertHPBarCoordinate(),
                tFrameBar,
                gameObject.tag
                );
			
			if( _objHPBar != null ) {
				_objHPBar.name = "HP-" + gameObject.name;
			}
        }
        else
        {
            _objHPBar.transform.position = ConvertHPBarCoordinate();
            NGUITools.SetActive(_objHPBar, true);
        }

        _fHPBarLeftTime = _fHPBarShowTime;

        if (_objHPBar == null)
        {
            return;
        }
        UISlider _sliderHP = _objHPBar.GetComponentInChildren<UISlider>();
        _sliderHP.value = fHPPercent;
    }
    private Vector3 ConvertHPBarCoordinate()
    {
        if (_cameraUI == null)
        {
            return Vector3.zero;
        }
        // The anchor is 0.1 units past the collider's z extent; a tile without a collider uses its
        // own position.
        Vector3 posHP = transform.position;

        if (GetComponent<Collider>() != null)
        {
            // 血条在物体上方
            posHP = GetComponent<Collider>().bounds.center;
            posHP.z += GetComponent<Collider>().bounds.extents.z + 0.1f;
        }


        // 透视相机 --> 摄像机中
        posHP = Camera.main.WorldToScreenPoint(posHP);
        // UI摄像机中 --> 世界坐标
        posHP = _cameraUI.camera.ScreenToWorldPoint(posHP);
        // 优化界面显示效果
        posHP.z = 0f;

        return posHP;
    }

}
