/*
 * Spawns and tracks the local player's tank, both at stage start and on revive, and handles player
 * tank deaths. InitPos loads the stage's spawn position and must run before InitTank or
 * ReviveTank, which read that position. Outside PvP the tank is built by the CreatePlayerTank
 * coroutine. In PvP the client only sends a born request, and the tank is built when the
 * "CreatePvpPlayerTank" message arrives. Deaths reported through Messenger remove the tank from
 * the tracked list, record where it died as the next revive position, and clear the 1P flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cs;
using conf;
using COMMON;
using GCGame.Table;

public class PlayerTankCreate : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so other scripts see null while no instance is alive.
	/// </summary>
	public static PlayerTankCreate instance;

	private List<GameObject> _playerData;
	private GameObject _selfTank;
	/// <summary>
	/// UI marker that follows the local tank. ReviveTank and TankDie destroy it along with the tank
	/// it marks.
	/// </summary>
	private GameObject _P1;
	/// <summary>
	/// Assigned only on PvP spawns, so outside PvP it stays 0 and the first configured position is
	/// used.
	/// </summary>
	private int _playerPositionIndex = 0;
	/// <summary>
	/// Written by TankDie and OnSelfTankByCrash with y forced to 0. ReviveTank uses it as the spawn
	/// point.
	/// </summary>
	private Vector3 _revivePos = Vector3.zero;
	private ResPassDesc _passConfig;
	private List<ResCreateTankPosition> _playerPosConfig;

	public GameObject[] Players
	{
		get
		{
			// Returns null rather than an empty array when nothing is tracked. Otherwise it
			// returns a fresh copy, so callers cannot change the internal list.
			return (_playerData == null || _playerData.Count == 0) ? null : _playerData.ToArray();
		}
	}

	public GameObject SelfTank
	{
		get{ return _selfTank; }
		set{ _selfTank = value; }
	}

	void Awake()
	{
		_playerData = new List<GameObject>();
		_playerPosConfig = new List<ResCreateTankPosition>();

		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void InitPos(int stageID)
	{
		// Stores the stage record so InitPositionConfig can read its spawn-position order ID.
		_passConfig = ResCtrlSystem.instance.resPassDesc.GetRecord(stageID);

		if(_passConfig == null)
		{
			Debug.LogError("获取关卡配置失败 - " + stageID);
			return;
		}

		InitPositionConfig();
    }

    public void InitTank()
    {
        //自己
        CreateSelfTank(false, (int)ReviveType.OriginBorn, Vector3.zero);
    }

	public void ReviveTank(int iReviveType)
	{
		if(_selfTank != null)
		{
			Destroy(_selfTank);
			_selfTank = null;
		}

		if(_P1 != null)
		{
			Destroy(_P1);
			_P1 = null;
		}

		CreateSelfTank(true, iReviveType, _revivePos);
        // The HP bar is reset here because the new tank is only built later, inside a coroutine.
        BattleGUIControl.instance.UpdateSelfHPBar(100);
    }

	/// <summary>
	/// Uses a square test, not a circle, with one unit of slack, and returns the first match in
	/// list order. For example, with radius 2 a player 2.5 units away on x and 0 on z passes, since
	/// 2.5 &lt; 3.
	/// </summary>
	public GameObject FindAnyPlayerNearby(Vector3 pos,float radius)
	{
		for(int i = 0; i < _playerData.Count; i++)
		{
			// Tanks still being built are in the list but inactive, so they are skipped until
			// CreatePlayerTank activates them.
			if(null == _playerData[i] || !_playerData[i].activeInHierarchy)
				continue;
			
			if(Mathf.Abs(_playerData[i].transform.position.x - pos.x) < (radius + 1f))
			{
				if(Mathf.Abs(_playerData[i].transform.position.z - pos.z) < (radius + 1f))
				{
					return _playerData[i];
				}
			}
		}
		return null;
	}
	
    #region Messenger
    void OnEnable()
    {
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);

        Messenger.AddListener<CSObjCreate>("CreatePvpPlayerTank", OnCreatePvpPlayerTank);
        Messenger.AddListener<CSObjDestroy>("PvpTankDie", OnPvpTankDie);

		Messenger.AddListener<Vector3>("OnSelfTankByCrash",OnSelfTankByCrash);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);

        Messenger.RemoveListener<CSObjCreate>("CreatePvpPlayerTank", OnCreatePvpPlayerTank);
        Messenger.RemoveListener<CSObjDestroy>("PvpTankDie", OnPvpTankDie);

        Messenger.RemoveListener<Vector3>("OnSelfTankByCrash",OnSelfTankByCrash);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Fills _playerPosConfig with one spawn point, then announces it through "OnEnterScene" after
    /// a coroutine yield rather than during InitPos itself.
    /// </summary>
    private void InitPositionConfig()
	{
		if(_passConfig == null)
		{
			Debug.LogError("关卡配置不存在");
			return;
		}

		RecordTableData<ResCreateTankPosition> posTable = ResCtrlSystem.instance.resCreateTankPosition;
		if(posTable == null)
		{
			Debug.LogError("我方tank创建位置为null");
			return;
		}

		List<ResCreateTankPosition> posList = posTable.GetRecordList(_passConfig.iCreateTankOrderID);
		Debug.Log("Load player position...");
		// With no position list for the stage, it falls back to the point (0, -3).
		if(posList == null)
		{
			ResCreateTankPosition pos = new ResCreateTankPosition();
			pos.chPosX = 0;
			pos.chPosZ = -3;

			_playerPosConfig.Add(pos);
			
			StartCoroutine(DelayBroadcast(pos, 2));
			return;
		}
        foreach (ResCreateTankPosition pos in posList)
        {
            // Only the first entry owned by side 1 is kept; any later entries are ignored.
            if (pos.chOwner == 1)
            {
                _playerPosConfig.Add(pos);
                StartCoroutine(DelayBroadcast(pos,2));
                break;
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine, so the broadcast happens after at least one yield instead of
    /// synchronously.
    /// </summary>
    private IEnumerator DelayBroadcast(ResCreateTankPosition pos, int delayFrames)
    {
        yield return delayFrames;
        Messenger.Broadcast<ResCreateTankPosition>("OnEnterScene", pos);
    }

    private void CreateSelfTank(bool bRevive, int iReviveType, Vector3 vecRevivePos)
	{
		if(_playerPosConfig == null)
		{
			Debug.Log("Player position config is empty...");
			return;
		}

        if (PointsSystem.IsPvpPoint){
            // Picks a spawn point from the room seat. For example, seat 3 with two configured
            // points gives (3 - 1) % 2 = 0.
            _playerPositionIndex = (CGameRoot.GetGameSystem<GameRoomSystem>().playerInRoomNo - 1) % _playerPosConfig.Count;
        }

        Vector3 randomPos = new Vector3(_playerPosConfig[_playerPositionIndex].chPosX, 0, _playerPosConfig[_playerPositionIndex].chPosZ);
		// A revive uses the death or crash position instead of the configured spawn point.
		if(bRevive)
		{
			randomPos = vecRevivePos;
		}

		// Outside PvP the tank is built over about two seconds by a coroutine, so _selfTank is
		// still the previous value (null on first spawn) when the endless-tower check below reads
		// it; the callback gives the new tank its AutoEatGold.
		if (!PointsSystem.IsPvpPoint)
		{
			StartCoroutine(CreatePlayerTank(randomPos, iReviveType, (value) => {
				_selfTank = value;
				if (value != null && PointsSystem.instance.IsInEndlessTower() && BattleFieldControl.instance.EatGold > 0 && value.GetComponent<AutoEatGold>() == null)
				{
					value.AddComponent<AutoEatGold>();
				}
			}));
		}
		else
		{
            // In PvP, nothing is built here. The server's reply arrives as "CreatePvpPlayerTank"
            // and is handled by OnCreatePvpPlayerTank.
            CGameRoot.GetGameSystem<CPlayerSystem>().SendPlayerBornMsg(randomPos);
		}

        if (_selfTank != null && PointsSystem.instance.IsInEndlessTower() && BattleFieldControl.instance.EatGold > 0)
        {
            AutoEatGold autoEat = _selfTank.GetComponent<AutoEatGold>();
            if (autoEat == null)
            {
                _selfTank.AddComponent<AutoEatGold>();
            }
        }
    }

    /// <summary>
    /// Returns true only inside the endless tower and only when the player holds at least one of
    /// item 102.
    /// </summary>
    private bool CanAddBuffOnEndlessBegin()
    {
        if (!PointsSystem.instance.IsInEndlessTower())
            return false;
        CItemSystem cItemSystem = CGameRoot.GetGameSystem<CItemSystem>();
        int itemId = 102;
        int testCount = cItemSystem.GetItemCount(itemId);

        if (testCount > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes about two seconds: born effects, then the hidden prefab, one second later the model
    /// and list entry, then another second before stats, buffs and activation. The result callback
    /// runs last, after the "CreatePlayerTank" broadcast.
    /// </summary>
    private IEnumerator CreatePlayerTank(Vector3 position, int iReviveType, Action<GameObject> result)
	{
		if(GameManager.instance.m_bAutoMakeSelf)
		{
			bool bInEndless = PointsSystem.instance.IsInEndlessTower();
			// An endless-tower origin spawn uses a different effect, and its born sound plays at
			// activation rather than at the start.
			bool bEndlessBorn = (bInEndless && iReviveType == (int)ReviveType.OriginBorn);
			if(bEndlessBorn)
			{
				MapHelper.LoadResource("Effect/Born/TankBorn_001", position);
			}
			else
			{
				MapHelper.LoadResource("Effect/Born/SelfBorn", position);
				AudioManager.instance.PlayEffectSoundByType(ClipType.SELFBORN);
			}

			GameObject goTank = MapHelper.LoadResource("Prefabs/TankPrefabs/SelfTank",position);
			// The tank stays hidden until its model, stats and buffs are set up below.
			goTank.SetActive(false);
            goTank.name = "Player";
			
			yield return new WaitForSeconds(1f);
			
			Transform parent = goTank.transform.FindChild("model");
			
			InitTankModel(parent);
			_playerData.Add(goTank);
			
			yield return new WaitForSeconds(1f);
			
			TankAction tankAction = goTank.GetComponent< TankAction>();
			tankAction.isLocalTank = true;
            int iFightTankID = CTankRoleSystem.instance.FightTankRoleID;
            // In fort mode the selected fort tank replaces the default fight tank, and
            // InitTankModel repeats the same choice.
            if (PointsSystem.instance.IsFortMode())
            {
                iFightTankID = CFortSystem.instance.m_iSelFightTankID;
            }
            tankAction.weaponModeID = CTankRoleSystem.instance.GetWeaponID(iFightTankID);

			TankBase tankBase = goTank.GetComponent< TankBase >();

            // Init tank role attr
            CTankRoleSystem.instance.UpdateTankRoleAttr();
            if (PointsSystem.instance.IsFortMode())
            {
                TankRoleDB roleDB = CTankRoleSystem.instance.GetTankRoleInfoByID(iFightTankID);
                if (roleDB != null)
                    tankBase.InitTankAttrByRoleDB(roleDB);
            }
            else
            {
                tankBase.InitTankAttrFromPlayerSystem();
                tankBase.InitTankFromSoldiers(goTank);
            }

            // 改变坦克由于降级而改变的速度
            TankMotor tm = goTank.GetComponent<TankMotor>();
            // The move-speed attribute is stored times 100. For example, 560 becomes 5.6, and a
            // zero or negative result also falls back to 5.6.
            tm.maxSpeed = tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MOVESPEED] * 0.01f;
            if (tm.maxSpeed <= 0.0f)
            {
                tm.maxSpeed = 5.6f; // 如果速度为0，调整为5.6
            }

            // Sends a zero HP change so the battle UI picks up the new tank's values.
            tankBase.OnHPChanged(0,HarmType.Slight);	//坦克初始化完毕通知游戏界面
    
			MapHelper.LoadResource("Effect/Born/SelfBornSplash",position);
			
			goTank.SetActive(true);
			if(bEndlessBorn)
			{
				AudioManager.instance.PlayEffectSoundByType(ClipType.SELFBORN);
			}
			
			// 由技能出生的无敌帧逻辑
			if (iReviveType == (int)ReviveType.REVIVE_MOVING_STRONGHOLD_TIMEOUT)
			{
				tankBase.IsSkillRevive = true;
			}
			else
			{
				tankBase.IsSkillRevive = false;
			}
			
			// Positive revive types get the revive buff; any other value gets the stage's
			// battle-start buffs.
			if(iReviveType > 0)
			{
				AddReviveBuff(iReviveType,goTank); // 使用复活 buffid
			}
			else
			{
				AddBattleAutoBuff(goTank);	//使用关卡出生BUFF
			}
			
			//困难模式跟随玩家属性
            if (PointsSystem.instance.IsInSteelMode())
			{
				tankBase.SetHardCodeHpAndAttackRation(false);
			}
			
			if(bInEndless)
			{
				goTank.AddComponent<TankCollisionDamage>();
			}
			
			if (!PointsSystem.IsPvpPoint)
			{
				// In PvP the flag is created in CreatePvpPlayerTank, and only for the local
				// player.
				_P1 = Create1PFlag(goTank.transform);
			}

            CreateWalkGuideGrid();

            tankAction.TryMove(Vector3.forward,0.0f);   //出生先朝前

            Messenger.Broadcast<GameObject>("CreatePlayerTank", goTank);

            if (result != null)
            {
                result(goTank);
            }
        }
        else
        {
            // The tank a transfer point carried over (TransferPointCtrl) is this stage's own; later
            // revives spawn as usual.
            GameObject goTank = GameObject.Find("Player");
            GameManager.instance.m_bAutoMakeSelf = true;
            _playerData.Add(goTank);
            _P1 = Create1PFlag(goTank.transform);
            Messenger.Broadcast<GameObject>("CreatePlayerTank", goTank);
            result(goTank);
        }
    }

    private void CreateWalkGuideGrid()
    {
        bool bShowGrid = Configuration.GetBool("ShowGrid", false);
        if (!bShowGrid)
        {
            return;
        }

        if (PointsSystem.instance.IsInEndlessTower())
        {
            return;
        }

        GameObject goGuide = new GameObject();
        goGuide.name = "WalkGuide";
        goGuide.AddComponent<WalkGuide>();
    }

    /// <summary>
    /// Loads the chosen tank's model under the prefab's "model" child and names it "tank". If no
    /// role record exists, it falls back to "tank1001".
    /// </summary>
    private static void InitTankModel(Transform parent) {

		string tankModel = "tank1001";
        // Load resource
        int iFightTankID = CTankRoleSystem.instance.FightTankRoleID;
        if (PointsSystem.instance.IsFortMode())
        {
            iFightTankID = CFortSystem.instance.m_iSelFightTankID;
        }

        ResTankRole resData = ResCtrlSystem.instance.resTankRole.GetRecord(iFightTankID);
		if(resData != null)
		{
			tankModel = Common.ByteToString(resData.szTankPic);
		}
		
		string modelPath = "Prefabs/TankPrefabs/" + tankModel;
		GameObject model = MapHelper.LoadResource(modelPath, parent.position, parent);
		model.name = "tank";
	}
	
	/// <summary>
	/// Adds the revive buff.
	/// iReviveType :
	/// 1表示金币复活，根据策划需求，直接取GameManager.ReviveBuffID
	/// 2表示道具复活，根据策划需求，直接取GameManager.ReviveBuffID
	/// 3表示技能复活，额外加上技能复活BUFF
	/// </summary>
	/// <param name="iReviveType">I revive type.</param>
	private void AddReviveBuff(int iReviveType,GameObject goTank)
    {
		// Adds BuffOnTank if missing, so the pickups below always have a target.
		BuffOnTank buffOnTank = goTank.GetComponent<BuffOnTank>();
        if (buffOnTank == null)
        {
            buffOnTank = goTank.AddComponent<BuffOnTank>();
        }

		// The base revive buff is applied at level 1. The moving-stronghold timeout type also adds
		// the endless skill-revive buff, but only while an EndlessFight instance exists.
		ResBuff resBuff = buffOnTank.PickUpBuff(GameManager.instance.ReviveBuffID,1);
		if(iReviveType == (int)ReviveType.REVIVE_MOVING_STRONGHOLD_TIMEOUT && EndlessFight.instance != null)
		{
			buffOnTank.PickUpBuff(EndlessFight.instance.m_SkillReviveBuffID, EndlessFight.instance.m_SkillReviveLevel); //技能复活BUFF
		}

		TankCollisionDamage tankCollision = goTank.GetComponent<TankCollisionDamage>();
		if(tankCollision != null)
		{
			// Passes the revive buff record to the collision-damage component, if the tank has
			// one.
			tankCollision.ReBorn(resBuff);
		}
	}

	private void AddBattleAutoBuff(GameObject goTank)
    {
		BuffOnTank buffOnTank = goTank.GetComponent<BuffOnTank>();
        if (buffOnTank == null)
        {
            buffOnTank = goTank.AddComponent<BuffOnTank>();
        }
		
		// Applies each battle-start buff at level 1.
		List<CSBuff> buffs = PointsSystem.instance.BattleBeginBuffs;
		foreach(CSBuff buff in buffs)
		{
			buffOnTank.PickUpBuff(buff.iBuffID, 1);
		}
	}

    private void OnCreatePvpPlayerTank(CSObjCreate data)
    {
        StartCoroutine(CreatePvpPlayerTank(data));
    }

    private IEnumerator CreatePvpPlayerTank(CSObjCreate data)
    {
        Vector3 position = new Vector3(data.stPos.fPosX, 0, data.stPos.fPosZ);
        GameObject goTank = null;
        // Waits for the whole build, about two seconds, and receives the tank through the
        // callback.
        yield return StartCoroutine(CreatePlayerTank(position, (int)ReviveType.OriginBorn, (value) => { goTank = value; }));
        if (goTank != null)
        {
            goTank.name = "Player_" + CGameRoot.GetGameSystem<GameRoomSystem>().playerInRoomNo;
            TankProxy tankProxy = CGameRoot.GetGameSystem<PvpManagerSystem>().GetTankProxyByObjID(data.iObjID);
            if (tankProxy != null)
            {
                tankProxy.tank = goTank;
            }
            TankAction tankAction = goTank.GetComponent<TankAction>();
            tankAction.objID = data.iObjID;
            // Only the tank whose player ID matches ours becomes the local, controllable tank with
            // a 1P flag. Other tanks have keyboard control turned off.
            if (CGameRoot.GetGameSystem<CPlayerSystem>().playerGid == data.ullPlayerGID)
            {
                _selfTank = goTank;
                tankAction.isLocalTank = true;
                _P1 = Create1PFlag(goTank.transform);
            }
            else
            {
                goTank.GetComponent<KeyControl>().enabled = false;
                tankAction.isLocalTank = false;
            }
        }
    }

    private void OnPvpTankDie(CSObjDestroy data)
    {
        // Server-reported deaths are matched to a local object through the PvP proxy. Unknown
        // object IDs are ignored.
        TankProxy tankProxy = CGameRoot.GetGameSystem<PvpManagerSystem>().GetTankProxyByObjID(data.iObjID);
        if (tankProxy == null) 
            return;
        TankDie(tankProxy.tank);
    }

	private void OnSelfTankByCrash(Vector3 tankPos)
	{
		_revivePos = tankPos;
		_revivePos.y = 0.0f;
	}

    private void OnTankDie(GameObject goTank)
    {
        if (PointsSystem.IsPvpPoint)
        {
            // In PvP, local deaths are also sent to the server by object ID and position, before
            // the local cleanup.
            TankAction ta = goTank.GetComponent<TankAction>();
            if (ta != null)
            {
                //发送tank死亡,performance logic相同,所以发送的是iObjId
                CGameRoot.GetGameSystem<CPlayerSystem>().SendTankDieMsg(ta.objID, goTank.transform.position);
            }
        }
        TankDie(goTank);
    }

	private void TankDie(GameObject goTank)
	{
		// Only objects tagged "Player" are handled; other tanks pass through with no effect.
		if(goTank.tag == "Player")
		{
			_revivePos = goTank.transform.position;
			_revivePos.y = 0.0f;

			if(_playerData != null && _playerData.Count > 0)
				_playerData.Remove(goTank);

			if(_selfTank == goTank)
				_selfTank = null;

			// The 1P flag is removed only when no local tank remains.
			if(_selfTank == null && _P1 != null)
			{
				Destroy(_P1);
				_P1 = null;
			}

            //碉堡跋涉主城要在此计算主角死亡
            OnFortTankDie(goTank);
		}
	}

    private void OnFortTankDie(GameObject goTank)
    {
        // 碉堡跋涉出生
        if (PointsSystem.instance.IsFortMode())
        {
            int iFightTankID = CFortSystem.instance.m_iSelFightTankID;  // 战斗中的坦克
            if (iFightTankID > 0)
            {
                // Status 2 marks the fight tank as dead. If other fort tanks are still alive, the
                // relay GUI is shown.
                CTankRoleSystem.instance.SetTankFortStatus(iFightTankID, 2);    // 设置死亡
            }

            // 场上依然有坦克
            int iAliveTank = CFortSystem.instance.GetAliveFightTankNum();
            if (BattleGUIControl.instance && iAliveTank > 0)
            {
                BattleGUIControl.instance.ShowGUI(BattleGUIState.FORTRELAY);
            }
        }
    }
    #endregion

    #region Buff
    /// <summary>
    /// 检查坦克的Buff状态，看是否需要更新坦克状态
    /// BUFF_TYPE_PLAYER_ICE_FREEZE只对自己坦克生效
    /// BUFF_TYPE_FREEZE则敌我双方均生效
    /// </summary>
    /// <returns></returns>
    public bool HasBuffNeedToStopUpdate(GameObject go)
    {
        // The given tank's own ice freeze is checked first. Then a freeze on the local player's
        // tank stops updates for any tank passed in.
        if (TankHasBuff(go,BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE))
        {
            return true;
        }

        if (PlayerHasBuff(BuffType.BUFF_TYPE_FREEZE))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 检查指定坦克是否有某个BUFF
    /// </summary>
    /// <returns></returns>
    private bool TankHasBuff(GameObject tank, BuffType buffType)
    {
        if (null == tank)
            return false;

        BuffOnTank buffOnTank = tank.GetComponent<BuffOnTank>();
        if (buffOnTank == null || !buffOnTank.CheckBuffType(buffType))
            return false;
        return true;
    }
    /// <summary>
    /// 指定玩家的坦克有某个BUFF，通常判断的为我方坦克的BUFF
    /// </summary>
    /// <param name="buffType"></param>
    /// <returns></returns>
    public bool PlayerHasBuff(BuffType buffType)
    {
        if (null == _selfTank)
            return false;

        return TankHasBuff(_selfTank, buffType);
    }

    #endregion


    private GameObject Create1PFlag(Transform tank)
    {
        // Returns null if the prefab cannot be loaded, and callers store that null in _P1.
        GameObject mPrefab = Resources.Load("Effect/Buff/UI_1P") as GameObject;
        if (mPrefab == null)
        {
            return null;
        }
        UICamera UICam = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);

        GameObject item = NGUITools.AddChild(UICam.gameObject, mPrefab);
        if (item != null)
        {
            item.name = "Player 1";

            FollowBattleFieldOnUI follower = item.GetComponent<FollowBattleFieldOnUI>();
            if (follower == null)
            {
                follower = item.AddComponent<FollowBattleFieldOnUI>();
            }

            follower.Target = tank; 
            // Parents the flag under the UI camera and makes it follow the tank, raised 0.15
            // units.
            follower.Offset = new Vector3(0, 0.15f, 0);
        }

        return item;
    }
}
