/*
 * Spawns and tracks the enemy tanks of a level from wave configuration tables. Init loads the
 * level's wave and position tables (plus a fort order in fort mode) and splits waves into regular
 * ones, which CreateEnemyTanks starts at once, and conditional ones, which start later through
 * CreateConditionalTank or a create event. Each spawned tank gets an integer key that encodes its
 * wave, group and slot, and the spawners register it through AddTankMap and IncAliveEnemyCount.
 * Death and exit messages update the key map, camp counts and alive/dead counters, then broadcast
 * wave and level completion. In PVP levels, spawning goes through server messages instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyTankCreate : MonoBehaviour
{
	/// <summary>
	/// Key layout: wave*10,000,000 + group*100,000 + slot*1,000. Wave tanks keep the low three
	/// digits at zero, and IsTankFromCamp treats nonzero low digits as a tank from a camp.
	/// </summary>
	private const int tankKeyWaveBase = 10000000;
	private const int tankKeySeqBase = 100000;
	private const int tankkeyCampBase = 1000;

	/// <summary>
	/// Holds the last instance that ran Awake and is cleared to null in OnDestroy.
	/// </summary>
	public static EnemyTankCreate instance;

	private BaseEnemyCreate _normalCreate = new NormalEnemyCreate();//普通场景坦克生成
	private BaseEnemyCreate _campCreate = new CampEnemyCreate();//营地生成坦克
	private BaseEnemyCreate _eliteCreate = new EliteEnemyCreate();//精英怪生成

	/// <summary>
	/// Maps a key to its tank object. A dead tank keeps its key with a null value, so IsTankDead
	/// can tell it from a tank that was never created.
	/// </summary>
	private Dictionary<int, GameObject> _enemyMap;		// enemy里坦克的映射
	/// <summary>
	/// Live tanks in spawn order, used by the proximity searches and by Enemies.
	/// </summary>
	private List<GameObject> _enemyData;
	/// <summary>
	/// Maps a camp key to the number of its tanks counted alive; a camp appears here only after
	/// AddCampTankCountItem.
	/// </summary>
	private Dictionary<int, int> _campTankCount;	// 营地中存活的坦克数量

	/// <summary>
	/// Starts as the sum of wave totals and grows by one for each camp-spawned tank counted in
	/// StepCampTankCount.
	/// </summary>
	private int _totalEnemyNum = 0;			// Number of enemies in current level
	/// <summary>
	/// Raised by spawners via IncAliveEnemyCount and lowered on death or exit. CreateEnemyTanks
	/// holds regular waves while it is at or above the level's iLeastTankInScene.
	/// </summary>
	private int _aliveEnemyNum = 0;
	private int _deadEnemyNum = 0;			// 已死亡坦克数量
	/// <summary>
	/// Round-robin cursor into _enemyPosConfig, shared by all waves.
	/// </summary>
	private int _enemyPositionIndex = 0;

	public GameObject[] Enemies
	{
		get
		{
			// Returns null rather than an empty array; otherwise it returns a new array copy of
			// the list.
			if( _enemyData.Count == 0 )
				return null;
			return _enemyData.ToArray();
		}
	}
	public int TotalEnemyNum{ get { return _totalEnemyNum; } }
	public int DeadEnemyNum { get { return _deadEnemyNum; } }
	public int WaveSum
	{
		get { return _createConfig != null  ? _createConfig.Count:0; }			
	}


	// Level's configs 
	private conf.ResPassDesc _passConfig = null;
	private List<conf.ResCreateTankOrder> _createConfig = null;
	private List<conf.ResCreateTankPosition> _enemyPosConfig = null;

	//pvp下，敌方坦克创建顺序以及阵位
	private int m_pvpSerialNumber = 0;

	/// <summary>
	/// Waves with no precondition, all started by Init.
	/// </summary>
	List<conf.ResCreateTankOrder> _regularConfig = null;
	/// <summary>
	/// Waves waiting on preconditions; each is removed once the polling coroutine starts it.
	/// </summary>
	List<conf.ResCreateTankOrder> _conditionalConfig = null;
	/// <summary>
	/// Set by timer ticks, tank deaths and camera moves, so preconditions are re-checked only after
	/// something changes.
	/// </summary>
	bool _checkConditionFlag = false;
	/// <summary>
	/// Latest value from OnTimerTick, compared against time preconditions (type 2).
	/// </summary>
	float _timer = 0;
	Vector3 validPos = Vector3.zero;

	/// <summary>
	/// Position of the most recent tank handled by TankDie.
	/// </summary>
	public Vector3 lastDeadEnemyPos;

	public void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Must run before any other member that touches the collections, since they are created here.
	/// If the level has no pass record, it returns with empty collections and starts no waves.
	/// </summary>
	public void Init(int stageID)
	{
		_enemyMap = new Dictionary<int, GameObject>();
		_enemyData = new List<GameObject>();
		_campTankCount = new Dictionary<int, int>();

		// load pass config
		_passConfig = ResCtrlSystem.instance.resPassDesc.GetRecord(stageID);
		if (_passConfig == null)
		{
			Debug.Log("Enemy pass config is empty - " + stageID);
			return;
		}
		
		//初始化每一波的坦克
		if (!PointsSystem.instance.IsInEndlessTower())
		{
			_createConfig =  ResCtrlSystem.instance.resCreateTankOrder.GetRecordList(_passConfig.iCreateTankOrderID);
			// Computed before InitSpecialConfig because the fort order shuffle sizes its array
			// from TotalEnemyNum.
			_totalEnemyNum = this.GetTotalEnemyNum();

            m_pvpSerialNumber = 0;

			// prepare configs
			this.InitTankConfig();
			// The position table is keyed by the same order ID as the wave table.
			this.InitPositionConfig();
			this.InitSpecialConfig();
			
			// 多人模式和PVP点，只有房间主方才能创建敌人坦克
			if (!PointsSystem.IsPvpPoint || CGameRoot.GetGameSystem<CPlayerSystem>().isRoomMaster)
			{
				// Kick off an individual coroutine of CreateEnemyTanks for each config entry
				StartCoroutine (CreateEnemyTanks (_regularConfig));

				// Regular waves share one coroutine; this one polls conditional waves for the life
				// of the component.
				StartCoroutine (CreateConditionalTank ());
			}
		}
	}

	/// <summary>
	/// Square test on x and z only: a tank qualifies when both axis distances are below radius + 1,
	/// e.g. radius 2 accepts a tank 2.9 units away on each axis. Returns the first match in spawn
	/// order, or null.
	/// </summary>
	public GameObject FindAnyEnemyNearby(Vector3 pos, float radius)
	{
		for(int i=0; i <_enemyData.Count; i++ )
		{
			if( null == _enemyData[i] )
				continue;
			if( Mathf.Abs(_enemyData[i].transform.position.x - pos.x) < radius+1 )
			{
				if( Mathf.Abs(_enemyData[i].transform.position.z - pos.z) < radius+1 )
				{
					return _enemyData[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same square test as FindAnyEnemyNearby, but it skips inactive tanks and collects up to three
	/// matches. The array always has length 3, with null in unused slots.
	/// </summary>
	public GameObject[] FindEnemiesNearby(Vector3 pos, float radius)
	{
		GameObject[] arrEnemy = new GameObject[3];
		int index = 0;

		for(int i=0; i <_enemyData.Count; i++ )
		{
			if( null == _enemyData[i] || (!_enemyData[i].activeInHierarchy) )
			continue;
			if( Mathf.Abs(_enemyData[i].transform.position.x - pos.x) < radius+1 )
			{
				if( Mathf.Abs(_enemyData[i].transform.position.z - pos.z) < radius+1 )
				{
					arrEnemy[index++] = _enemyData[i];
					if( index >= 3 )
						break;
				}
			}
		}

		return arrEnemy;
	}

	#region TankKeyGenerate
	/// <summary>
	/// Dictionary.Add throws on a duplicate key, including a key left with a null value after its
	/// tank died.
	/// </summary>
	public void AddTankMap(int tankKey, GameObject goTank)
	{
		_enemyMap.Add(tankKey, goTank);
		_enemyData.Add( goTank );
	}

	public bool HasTank(int tankKey)
	{
		return _enemyMap.ContainsKey(tankKey);
	}

	
	/// <summary>
	/// Example: wave 2, group 3, slot 1 gives 20,000,000 + 300,000 + 1,000 = 20,301,000. Group and
	/// slot must stay below 100 so the fields don't overlap, and a wave above 214 exceeds int
	/// range.
	/// </summary>
	public int  GenerateTankKey(int wave, int seq, int inst)
	{
		return wave * tankKeyWaveBase +seq*tankKeySeqBase +inst* tankkeyCampBase;
	}

	/// <summary>
	/// Integer division drops group and slot, e.g. 20,301,000 gives 2.
	/// </summary>
	public int GetWaveByKey(int tankKey)
	{
		return tankKey/tankKeyWaveBase;
	}
	#endregion

	/// <summary>
	/// Each subscription is removed in OnDisable with the same handler, so a disabled component
	/// receives no messages.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
		Messenger.AddListener<GameObject>("OnTankExit", OnTankExit);
		Messenger.AddListener<int>("TankCreateEvent", OnTankCreateEvent);
		Messenger.AddListener<cs.CSObjCreate>("CreatePvpEnemyTank", OnCreatePvpEnemyTank);
		Messenger.AddListener<cs.CSObjDestroy>("PvpTankDie", OnPvpTankDie);
		Messenger.AddListener<float>("OnTimerTick", OnTimerTick);
		Messenger.AddListener<Vector3>("CameraMove",OnCameraMove);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);
		Messenger.RemoveListener<GameObject>("OnTankExit", OnTankExit);
		Messenger.RemoveListener<int>("TankCreateEvent", OnTankCreateEvent);
		Messenger.RemoveListener<cs.CSObjCreate>("CreatePvpEnemyTank", OnCreatePvpEnemyTank);
		Messenger.RemoveListener<cs.CSObjDestroy>("PvpTankDie", OnPvpTankDie);
		Messenger.RemoveListener<float>("OnTimerTick", OnTimerTick);
		Messenger.RemoveListener<Vector3>("CameraMove",OnCameraMove);
	}

	/// <summary>
	/// Each tick marks conditional waves for a re-check.
	/// </summary>
	private void OnTimerTick(float timer)
	{
		_timer = timer;
		_checkConditionFlag = true;
	}

	/// <summary>
	/// True when any precondition is of type 3 with the given event ID.
	/// </summary>
	private bool IsEvent(conf.ResCreateTankOrder config, int eventID)
	{
		for(int i = 0; i < config.astPreCondition.Length; i++)
		{
			if(config.astPreCondition[i].chType == 3 && config.astPreCondition[i].nValue == eventID)
				return true;
		}
		return false;
	}
    //每一波的坦克
	private void OnTankCreateEvent(int eventID)
	{
		if(_conditionalConfig == null)
			return;

		// Each matching conditional wave gets its own coroutine. The config stays in
		// _conditionalConfig, so a repeated event starts it again.
		foreach(conf.ResCreateTankOrder config in _conditionalConfig)
		{
			if(IsEvent(config, eventID))
			{
				List<conf.ResCreateTankOrder> configs = new List<conf.ResCreateTankOrder>();
				configs.Add(config);
				StartCoroutine(CreateEnemyTanks(configs));
			}
		}
	}

	private int GetTotalEnemyNum()
	{
		int num = 0;
		
		// In ONEVSN mode the count comes from server-provided fight data instead of the tables.
		if (PointsSystem.instance.m_selPlayMode == (int)conf.ResPlayMode.ONEVSN_MODE)
		{
			num = PVEData.GetSteelFightData().iEnemyCount;
		}
		else
		{
			if(_createConfig == null)
				return 0;

			foreach(conf.ResCreateTankOrder config in _createConfig)
			{
				num += this.GetWaveTotal(config);
			}
		}
		
		return num;
	}

	/// <summary>
	/// A config with any precondition type other than 0 goes to the conditional list; order within
	/// each list follows the table.
	/// </summary>
	private void InitTankConfig()
	{
		if(_createConfig == null)
			return;

		_regularConfig = new List<conf.ResCreateTankOrder>();
		_conditionalConfig = new List<conf.ResCreateTankOrder>();

		foreach(conf.ResCreateTankOrder config in _createConfig)
		{
			if(!this.HasPrecondition(config))
			{	//每一波的坦克
				_regularConfig.Add(config);
			}
			else
			{
				_conditionalConfig.Add(config);
			}
		}
	}

	/// <summary>
	/// Keeps only rows with chOwner 0. Their order defines the 1-based row numbers used by
	/// szPosition and the round-robin cursor.
	/// </summary>
	private void InitPositionConfig()
	{
		List<conf.ResCreateTankPosition> configs = ResCtrlSystem.instance.resCreateTankPosition.GetRecordList(_passConfig.iCreateTankOrderID);
		if(configs == null)
		{
			Debug.Log("坦克生成顺序表里的ID = " + _passConfig.iCreateTankOrderID + "的记录不存在!");
			return;
		}
		
		_enemyPosConfig = new List<conf.ResCreateTankPosition>();
		foreach(conf.ResCreateTankPosition config in configs)
		{
			if(config.chOwner == 0)
			{
				_enemyPosConfig.Add(config);
			}
		}
	}

	private void InitSpecialConfig()
	{
		if (PointsSystem.instance.IsFortMode())
		{
			GenerateFortTankCreateOrder();
		}
	}

	/// <summary>
	/// Spawns the given waves one after another in a single coroutine. Init passes all regular
	/// waves, while each conditional wave gets its own call.
	/// </summary>
	private IEnumerator CreateEnemyTanks(List<conf.ResCreateTankOrder> configs)
	{
		if(configs == null)
			yield break;

		// 有引导时不能创建敌方坦克
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
		// Waits in 0.5-second steps while the guide step is between BEAUTY and BEAUTY_COMPLETE.
		while (gs.Step >= (int)GuideSystem.EKeyStep.BEAUTY 
			&& gs.Step < (int)GuideSystem.EKeyStep.BEAUTY_COMPLETE)
		{
			yield return new WaitForSeconds(0.5f);
		}
		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

		foreach(conf.ResCreateTankOrder config in configs)
		{
			if(config.nStartDelay > 0)
			{
				yield return new WaitForSeconds(config.nStartDelay);
			}
            //同一波次的有没有前提
			bool hasPrecondition = HasPrecondition(config);
            //每一波的坦克总数
			int waveTotal = GetWaveTotal(config);
            //每一波
			for(int i = 0, seq = 0; i < waveTotal; seq++)
			{
				// Only regular waves are throttled: they wait frame by frame until fewer than
				// iLeastTankInScene tanks are alive.
				while(!hasPrecondition && _aliveEnemyNum >= _passConfig.iLeastTankInScene)
				{
					yield return null;
				}

				int createNum = 0;
				if(config.nCreateNumber > 0)
                {//每次抛出的个数
					createNum = config.nCreateNumber;
                }
				else
                {
					createNum = 1;
                }

				for(int inst = 0; inst < createNum && i < waveTotal; inst++, i++)
				{
					int tankID = 0;
					if (PointsSystem.instance.m_selPlayMode == (int)conf.ResPlayMode.ONEVSN_MODE)
					{//if pve then get tankid from server
						// m_pvpSerialNumber counts tanks across all spawning coroutines. In ONEVSN
						// mode the whole coroutine stops once it reaches the server's enemy count.
						if(m_pvpSerialNumber >= _totalEnemyNum)
						{
							yield break;
						}

						tankID = PVEData.GetTankResID(m_pvpSerialNumber);
					}
					else if (PointsSystem.instance.IsFortMode())
					{
						tankID = GetFortTankIDByOrder(m_pvpSerialNumber);
						// 0 means the serial number is not in the fort order, so the wave's own
						// tank list is used.
						if (tankID == 0)
							tankID = GetTankID(config, i);
					}
					else
					{
						tankID = GetTankID(config, i);
					}
					
					Vector3 position = GetPosition(config, i);
					// Group and slot are stored 1-based, so every wave key has nonzero group and
					// slot fields and zero low digits.
					int tankKey = GenerateTankKey(config.nWave, seq+1, inst+1);
					
					// Outside PVP, the creator is chosen by tank type (camp, elite, else normal),
					// and only the normal creator gets the serial number. In PVP, only a birth
					// message with the key is sent.
					if (!PointsSystem.IsPvpPoint)
					{
						if (IsCampID(tankID))
						{
							StartCoroutine(_campCreate.CreateEnemyTank(tankID, position, tankKey));
						}
						else if(IsEliteTank(tankID))
						{
							StartCoroutine(_eliteCreate.CreateEnemyTank(tankID, position, tankKey));
						}
						else
						{
							StartCoroutine(_normalCreate.CreateEnemyTank(tankID, position, tankKey, null, m_pvpSerialNumber));
						}
					}
					else // pvp点创建坦克只能通过gs消息
                    {
						// tell gs to create tank
						playerSystem.SendEnemyBornMsg(tankID, position, tankKey);
                    }

                    m_pvpSerialNumber++;        
				}
				
				// Wait for a second between two adjacent tanks' probe
				if (i < waveTotal - 1 && config.nCreateInterval != 0)
					yield return new WaitForSeconds(config.nCreateInterval);
			}
		}
	}
	
	/// <summary>
	/// Returns the first config with that wave number, or null if there is none or no table is
	/// loaded.
	/// </summary>
	public conf.ResCreateTankOrder GetConfigByWave(int wave)
	{
		if(_createConfig == null)
		{
			return null;
		}
		
		foreach(conf.ResCreateTankOrder config in _createConfig)
		{
			if(config.nWave == wave)
			{
				return config;
			}
		}
		
		return null;
	}

	/// <summary>
	/// An unknown ID counts as neither camp nor elite, so CreateEnemyTanks sends it to the normal
	/// creator.
	/// </summary>
	private bool IsCampID(int iID)
	{
		conf.ResTank res = ResCtrlSystem.instance.resTank.GetRecord(iID);
		if (res == null)
			return false;
		return (res.iType == (int)conf.TankType.TANK_TYPE_CAMP );
	}

	private bool IsEliteTank(int iID)
	{
		conf.ResTank res = ResCtrlSystem.instance.resTank.GetRecord(iID);
		if (res == null)
			return false;
		// Every tank type numbered from HELICOPTER upward counts as elite except BOSS.
		return (res.iType >= (int)conf.TankType.TANK_TYPE_HELICOPTER && res.iType!=(int)conf.TankType.TANK_TYPE_BOSS);
	}

	/// <summary>
	/// True when the low three digits are nonzero: 20,301,005 counts as from a camp, but 20,301,000
	/// does not.
	/// </summary>
	private bool IsTankFromCamp(int tankkey)
	{
		int modkey = tankkey % tankkeyCampBase;
		if(modkey <= 0)
			return false;
		return true;
	}

	/// <summary>
	/// Example: 20,301,005 gives 20,301,000.
	/// </summary>
	public int GetCampkeyFromTankkey (int tankkey)
	{
		return tankkey - tankkey%tankkeyCampBase;	//.. find its corresponding camp key
	}

	/// <summary>
	/// Returns null both for unknown keys and for dead tanks.
	/// </summary>
	public GameObject GetTankGO(int tankKey)
	{
		if(_enemyMap.ContainsKey(tankKey))
		{
			return _enemyMap[tankKey];
		}
		return null;
	}

	/// <summary>
	/// False for an unregistered camp or for one already holding iTankLimit tanks.
	/// </summary>
	public bool CanBirthTank(int campKey, int iTankLimit)
	{
		if(!_campTankCount.ContainsKey(campKey))
		{
			return false;
		}
		
		if (_campTankCount[campKey] >= iTankLimit)
		{
			return false;
		}
		
		return true;
	}

	private bool HasCreateCamp(conf.ResCreateTankOrder config)
	{//判断某一波的坦克是否有营地生成 
		for(int i = 0; i < config.astTankInfo.Length; i++)
		{
			if(config.astTankInfo[i].iTankID > 0 && IsCampID(config.astTankInfo[i].iTankID))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// An unregistered camp counts as all dead.
	/// </summary>
	private bool IsTankFromCampDead(int campKey)
	{//判断营地的坦克是否都挂了 
		if(!_campTankCount.ContainsKey(campKey) || _campTankCount[campKey] == 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only a key kept with a null value counts as dead. A missing key, such as one removed by
	/// OnTankExit, does not.
	/// </summary>
	private bool IsTankDead(int tankKey)
	{
		if(_enemyMap.ContainsKey(tankKey) && _enemyMap[tankKey] == null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the same keys CreateEnemyTanks generated for the wave and requires each one to be
	/// marked dead. An unknown wave counts as dead.
	/// </summary>
	public bool IsWaveAllDead(int wave)
	{	//判断某一波的所有坦克是否都挂了
		conf.ResCreateTankOrder config = GetConfigByWave(wave);
		if(config == null)
		{
			return true;
		}
		
		int waveTotal = GetWaveTotal(config);
		for(int i = 0, seq = 0; i < waveTotal; seq++)
		{
			int createNum = 0;
			if(config.nCreateNumber > 0)
			{
				createNum = config.nCreateNumber;
			}
			else
			{
				createNum = 1;
			}
			for(int inst = 0; inst < createNum && i < waveTotal; inst++, i++)
			{
				int tankKey = GenerateTankKey(wave, seq+1, inst+1);
				if(!IsTankDead(tankKey))
				{
					return false;
				}
			}
		}
		
		//如果是营地的且坦克没有都挂还是false
		if(HasCreateCamp(config))
		{
			// Wave keys have zero low digits, so each one also serves as a camp key here; every
			// such camp must have no counted tanks.
			for(int i = 0, seq = 0; i < waveTotal; seq++)
			{
				int createNum = 0;
				if(config.nCreateNumber > 0)
				{
					createNum = config.nCreateNumber;
				}
				else
				{
					createNum = 1;
				}

				for(int inst = 0; inst < createNum && i < waveTotal; inst++, i++)
				{
					int tankKey = GenerateTankKey(wave, seq+1, inst+1);
					if(!IsTankFromCampDead(tankKey))
					{
						return false;
					}
				}
			}
		}
		
		return true;
	}

	/// <summary>
	/// Every condition must hold. Type 0 is ignored, and any other type, including event type 3,
	/// returns false, so event-only waves start only through OnTankCreateEvent.
	/// </summary>
	private bool IsPreconditionReached(conf.ResCreateTankOrder config)
	{
		for(int i = 0; i < config.astPreCondition.Length; i++)
		{
			if(config.astPreCondition[i].chType == 0)
			{//类型为未知
				continue;
			}
			else if(config.astPreCondition[i].chType == 1)
            {//前提为一关卡的波次 
				if(!IsWaveAllDead(config.astPreCondition[i].nValue))
                {//某一波的坦克还没杀完
					return false;
                }
			}
			else if(config.astPreCondition[i].chType == 2)
            {//前提为时间
				// Type 2 holds once the last timer tick reaches nValue.
				if(_timer < config.astPreCondition[i].nValue)
                {
                    return false;
                }
			}
			else if(config.astPreCondition[i].chType == 4)
            {//如果前提是某一坐标
                // nValue and nValue2 are used as the x and z of the point that must be in view.
                bool posInMainCameraView = COMMON.MapHelper.PosInMainCameraView(new Vector3(config.astPreCondition[i].nValue, 0f, config.astPreCondition[i].nValue2));
                if (!posInMainCameraView)
				{
					return false;
				}
			}
			else	
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs at every frame end but evaluates only when _checkConditionFlag is set. Each started
	/// wave leaves the list, so this path starts it once.
	/// </summary>
	IEnumerator CreateConditionalTank()
	{
		if(_conditionalConfig == null)
			yield break;

		while(true)
		{
			if(_checkConditionFlag)
			{
				List<conf.ResCreateTankOrder> removeConfig = new List<conf.ResCreateTankOrder>();

                //前提都为真后顺序创建抛坦克的设置
				foreach(conf.ResCreateTankOrder config in _conditionalConfig)
				{
					
					if (IsPreconditionReached (config)) {
						List<conf.ResCreateTankOrder> configs = new List<conf.ResCreateTankOrder> ();
						configs.Add (config);
						StartCoroutine (CreateEnemyTanks (configs)); 
						removeConfig.Add (config);
					}


				}

				
				// Removal happens after the loop because changing a List during foreach throws.
				foreach(conf.ResCreateTankOrder config in removeConfig)
				{
					_conditionalConfig.Remove(config);
				}
				
				removeConfig.Clear();
				_checkConditionFlag = false;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	private bool HasPrecondition(conf.ResCreateTankOrder config)
	{
		for(int i = 0; i < config.astPreCondition.Length; i++)
		{
			if(config.astPreCondition[i].chType != 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Probability waves use the fixed nTotal; otherwise the per-type counts are summed.
	/// </summary>
	private int GetWaveTotal(conf.ResCreateTankOrder config)
	{
		if(config.chByProb == 1)
		{
			return config.nTotal;
		}
		int total = 0;
		for(int i = 0; i < config.astTankInfo.Length; i++)
		{
			total += config.astTankInfo[i].nNum;
		}
		return total;
	}

    //获取每一波的坦克ID
	private int GetTankID(conf.ResCreateTankOrder config, int index)
	{
		// Probability mode ignores index and draws weighted by nNum: counts {3, 1} give a draw in
		// 0..3, where 0 to 2 pick the first ID and 3 picks the second.
		if(config.chByProb == 1)
		{
			int baseNum = 0;
			for(int i = 0; i < config.astTankInfo.Length; i++)
			{
				baseNum += config.astTankInfo[i].nNum;
			}
			int rand = Random.Range(0, baseNum);
			
			for(int i = 0; i < config.astTankInfo.Length; i++)
			{
				if(rand < config.astTankInfo[i].nNum)
				{
					return config.astTankInfo[i].iTankID;
				}
				rand -= config.astTankInfo[i].nNum;
			}
		}
		else
		{
			// Sequential mode walks the counts: with {3, 2}, index 4 passes the first entry (4 - 3
			// = 1) and picks the second ID.
			for(int i = 0; i < config.astTankInfo.Length; i++)
			{
				if(index < config.astTankInfo[i].nNum)
				{
					return config.astTankInfo[i].iTankID;
				}
				index -= config.astTankInfo[i].nNum;
			}
		}
		
		// Reached when the index runs past all counts.
		return 0;
	}

    //某一波的位置坐标
	private Vector3 GetPosition(conf.ResCreateTankOrder tankConfig, int waveIndex = -1)
	{//坦克的XY抛位置
		// Without a position table, every tank spawns at the origin.
		if(_enemyPosConfig == null)
		{
			return Vector3.zero;
		}
		
		//优先根据Wave中指定的位置顺序来生成坦克
		if(tankConfig.szPosition[0] != 0 && waveIndex >= 0)
		{
			int szLen = 0;
			for(; szLen < tankConfig.szPosition.Length; szLen++)
			{
				if(tankConfig.szPosition[szLen] == 0)
					break;
			}
			conf.ResCreateTankPosition config = _enemyPosConfig[tankConfig.szPosition[waveIndex % szLen]-1];
			return new Vector3(config.chPosX, 0, config.chPosZ);
		}
		
		//如果开启随机选取位置，则随机选一个
		if(tankConfig.chPositionSelect == 1)
		{
			// Random choice over all rows with chOwner 0.
			conf.ResCreateTankPosition config = _enemyPosConfig[Random.Range(0, _enemyPosConfig.Count)];
			return new Vector3(config.chPosX, 0, config.chPosZ);
		}
		//否则取坦克位置表里的下一个
		conf.ResCreateTankPosition config0 = _enemyPosConfig[_enemyPositionIndex];
		_enemyPositionIndex = (_enemyPositionIndex+1) % _enemyPosConfig.Count; //Shoud not be counted over 
		return new Vector3(config0.chPosX, 0, config0.chPosZ);
	}

	private void OnCreatePvpEnemyTank(cs.CSObjCreate data)
	{
		CreatePvpEnemyTank(data);
	}

	private void CreatePvpEnemyTank(cs.CSObjCreate data)
	{
		int tankID = data.iResID;
		Vector3 position = new Vector3(data.stPos.fPosX, 0, data.stPos.fPosZ);
		int tankKey = data.iReserveValue1;
		
		// PVE will know this message after gs sends message to team players.
		// but the tank gotten is from EnemyTankCreate, not from pvpManager team member.
		StartCoroutine(_normalCreate.CreateEnemyTank(tankID, position, tankKey));

		GameObject goTank = _enemyMap[tankKey];
		if (goTank != null)
		{
			TankProxy tp = CGameRoot.GetGameSystem<PvpManagerSystem>().GetTankProxyByObjID(data.iObjID);
			if (tp != null)
			{
				tp.tank = goTank;	// set T-P mapping
			}
			
			// bind gs objID
			TankAction tk = goTank.GetComponent<TankAction>();
			tk.objID = data.iObjID;
			
			// enable FSM
			if( CGameRoot.GetGameSystem<CPlayerSystem>().playerGid == data.ullPlayerGID )
			{
				goTank.GetComponent<PlayMakerFSM>().enabled = true;
				tk.isLocalTank = true;
			}
			else
			{
				goTank.GetComponent<PlayMakerFSM>().enabled = false;
				tk.isLocalTank = false;
			}
		}
	}

	/// <summary>
	/// Reads the key from a name of exactly two underscore-separated parts, e.g. "Tank_20301000"
	/// gives 20301000. Non-enemy tags, other name shapes and unparsable numbers give 0.
	/// </summary>
	public int GetTankKey(GameObject goTank)
	{		
		try
		{
			if(!goTank.CompareTag("Enemy"))
				return 0;
			string[] ss = goTank.name.Split(new string[] {"_"}, System.StringSplitOptions.None);
			if( ss.Length == 2 )
			{
			   return int.Parse(ss[1]);
			}
		}
		catch(System.Exception e)
		{
			Log.Warn("wrong in :" + e.Message);
			return 0;
		}
		return 0;
	}

	private void OnPvpTankDie(cs.CSObjDestroy data)
	{
		// An unknown object ID is ignored.
		TankProxy tp = CGameRoot.GetGameSystem<PvpManagerSystem>().GetTankProxyByObjID(data.iObjID);
		if (tp == null)
		{
			return;
		}

		TankDie(tp.tank);
	}

	private void OnTankDie(GameObject goTank)
	{
		// In PVP the server is told first, then the same local bookkeeping runs as for any death.
		if (PointsSystem.IsPvpPoint)
		{
			// notify gs tank died
			TankAction tk = goTank.GetComponent<TankAction>();
			if (tk != null)
			{
				CGameRoot.GetGameSystem<CPlayerSystem>().SendTankDieMsg(tk.objID, goTank.transform.position);
			}
		}
		TankDie(goTank);
	}

	/// <summary>
	/// Order matters: the map and camp counts are updated before IsWaveAllDead checks the wave, and
	/// the dead counter before the AllEnemyDie test.
	/// </summary>
	private void TankDie(GameObject goTank)
	{
		if (!goTank.CompareTag("Enemy"))
		{
			return;
		}


		lastDeadEnemyPos = goTank.transform.position;

		// A death can satisfy a wave precondition, so conditional waves are re-checked.
		_checkConditionFlag = true;
		int tankKey = GetTankKey(goTank);
		GameObject tmpgo = null;
		if( _enemyMap.TryGetValue(tankKey, out tmpgo) )
		{
			// The null value keeps the key so IsTankDead reports it, and it is written only when
			// the stored object is this one.
			if (tmpgo == goTank)
			{
				// 没有改名的goTank被解除引用，会被GC
				_enemyMap.Remove(tankKey);
				_enemyMap.Add(tankKey, null);
			}
			this._enemyData.Remove(goTank);
		}
		
		StepCampTankCount(tankKey, false);
		
		
		if (PointsSystem.instance.IsInEndlessTower ())
		{
			GemPick.DropGems (goTank.transform.position, 10);

		}

		int wave = GetWaveByKey(tankKey);
		if(IsWaveAllDead(wave))
		{
			Messenger.Broadcast("TankWaveAllDie", wave);
		}
		
		// Keys above 10,000,000, i.e. wave 1 or later, count toward the alive and dead totals.
		if(IsRegularTank(tankKey))
		{
			_aliveEnemyNum--;
			_deadEnemyNum++;
		}
		
		// Fires when dead equals total exactly; camp spawns raise the total as they appear.
		if( _totalEnemyNum>0 && _deadEnemyNum == _totalEnemyNum )
		{
			Messenger.Broadcast("AllEnemyDie");
		}

		//boss die, then switch to stage bgm
		TankBase tp = goTank.GetComponent<TankBase>();
		if (tp != null && tp.iTankType == (int)conf.TankType.TANK_TYPE_BOSS)
		{
			AudioManager.instance.SwitchToStageBKMusic();
		}
    }

	#region wave sequence tank key definition

	public  bool IsRegularTank(int tankKey)
	{
		return tankKey >tankKeyWaveBase;
	}
	#endregion
	
	/// <summary>
	/// Unlike TankDie, this removes the key instead of nulling it, and only the alive count drops.
	/// </summary>
	private void OnTankExit(GameObject goTank)
	{
		if(goTank.CompareTag("Enemy"))
		{
			int tankKey = GetTankKey(goTank);
			GameObject tmpgo;
			if( _enemyMap.TryGetValue(tankKey, out tmpgo) )
			{
				if (tmpgo == goTank)
				{
					_enemyMap.Remove(tankKey);
				}
				this._enemyData.Remove(goTank);
			}
			
			StepCampTankCount(tankKey, false);
			
			_aliveEnemyNum--;
		}
	}
	
	/// <summary>
	/// Must be called before a camp's spawns are counted; Dictionary.Add throws if the camp is
	/// already registered.
	/// </summary>
	public void AddCampTankCountItem(int campKey)
	{
		_campTankCount.Add(campKey, 0);
	}
	
	/// <summary>
	/// Ignores keys with zero low digits and camps that aren't registered. Increments also raise
	/// _totalEnemyNum, so level completion waits for camp spawns.
	/// </summary>
	public void StepCampTankCount(int tankKey, bool bInc)
	{//bInc为是否增加 
		if(!IsTankFromCamp(tankKey))
			return;

		int campKey = GetCampkeyFromTankkey (tankKey);
		if(_campTankCount.ContainsKey(campKey))
		{
			if(bInc)
			{
				_campTankCount[campKey]++;
				_totalEnemyNum ++;
			}
			else
			{
				_campTankCount[campKey]--;
			}
		}
	}
	
	/// <summary>
	/// 增加存活的敌人数
	/// </summary>
	public void IncAliveEnemyCount()
	{
		_aliveEnemyNum++;
	}
	
	/// <summary>
	/// 减少存活的敌人数
	/// </summary>
	public void DecreaseAliveEnemyCount()
	{
		_aliveEnemyNum--;
	}

	private void OnCameraMove(Vector3 cameraPos)
	{
		_checkConditionFlag = true;
	}

	#region preGenerateTankOrder for FortMode
	List<int> m_FortTankCreateOrder = new List<int>();

	/// <summary>
	/// Needs _totalEnemyNum set first. With no fort data, the order list is left as it was.
	/// </summary>
	private void GenerateFortTankCreateOrder()
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if (fortData == null)
			return;
		m_FortTankCreateOrder.Clear();

		//根据实际每关的坦克数量，一一生成相应的索引0~totalEnemyNum，并打乱，然后取出前 fortData.stEnemyData.wTankNum 个，
		//得到一个随机的坦克抛出序列。外部模块据此从Fort坦克列表获取每一辆坦克的ID。

		int[] idArray = new int[this.TotalEnemyNum];
		for (int i = 0; i < this.TotalEnemyNum; i++)
		{
			idArray[i] = i;
		}
		//random swap 
		for (int i = 0; i < this.TotalEnemyNum; i++)
		{
			int randomNum = Random.Range(0, TotalEnemyNum - 1);
			Common.Swap(idArray, i, randomNum);
		}

		for (int i = 0, le = fortData.stEnemyData.wTankNum; i < le && i < idArray.Length; i++)
		{
			m_FortTankCreateOrder.Add(idArray[i]);
		}
	}

	/// <summary>
	/// 在Fort模式下，根据每关预先生成的坦克抛出顺序计算当前坦克的ID
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	private int GetFortTankIDByOrder(int index)
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if (fortData == null)
			return 0;
		int result = 0;

		for (int i = 0; i < m_FortTankCreateOrder.Count; i++)
		{
			if (m_FortTankCreateOrder[i] == index)
			{
				result = fortData.stEnemyData.astTankList[i].iID;
				break;
			}
		}
		return result;
	}
	#endregion
}
