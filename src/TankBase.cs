/*
 * Holds a tank's combat stats twice, as plain int fields and as an AttrData list, and drives its
 * floating HP bar, name label and damage numbers. Each Init method fills AttrList from a different
 * source: a table row, the player system, PVP data, a role record or the inspector values. Table
 * and inspector data flow from the fields into the list, while the other sources flow from the
 * list back into the fields through UpdateData. OnHarm/OnHPChanged turn HP changes into bar and
 * text updates. UI objects come from UIResPool, and OnDisable hands them back.
 */
using UnityEngine;
using System;
using conf;
using cs;

/// <summary>存放坦克基础属性</summary>
public class TankBase : MonoBehaviour
{
	public int iAttackPower = 1;
	public int iDefense = 1;
	public int iAttackRatio = 1000;
	public int iCriticalRate = 1000;
	public int iCriticalDamageRatio = 1500;
	
	public int iMaxLife = 1;
	/// <summary>当前生命值</summary>
	public int iCurrLife = 1;
	public int iKillScore = 1;
	public int iMoveSpeed = 1;
	public int iCollideDamageRatio = 1;

	[Tooltip("tank编号(编码字段：精英和Boss区分难度, id +100)")]
	public int iTankResID;

	[Tooltip("Tank类型，99为Boss")]
	public int iTankType;
	public int iConveyorType;
	public int iDefendRatio;

	public CSTankKeyDataUnit tankKeyData;

	[HideInInspector]
	public AttrData AttrList;
	[HideInInspector]
	public AttrData m_buffAttrList;

	/// <summary>霰弹枪子弹分布范围调整: 子弹在一定距离才达到最大伤害 </summary>
	[HideInInspector]
	public int m_BoundsRange;
	/// <summary>超出爆炸范围后造成的删除 0~1000,例：超出范围后造成90%伤害,则此参数值为900</summary>
	[HideInInspector]
	public int m_DamageBounds;


	public float fAmmoSpeedRatio = 1.0f;

	[HideInInspector]
	public float fEnemyAmmoCDRation = 1.0f;

	/// <summary>
	/// These bounds are written into AttrList as the minimum and maximum damage ratios by
	/// InitTankAttr, on the same thousandths scale the other ratio fields use.
	/// </summary>
	int iDamageRatioMin = 900;
	int iDamageRatioMax = 1100;

	string m_PlayerName = string.Empty;
	
	[HideInInspector]
	public bool IsSkillRevive;

	/// <summary>
	/// Pooled floating HP bar. It stays visible for HP_BAR_TIME seconds after its last update,
	/// counted down in Update through _fHPBarLeftTime.
	/// </summary>
	GameObject _objHPBar;
	const int HP_BAR_TIME = 3;
    float _fHPBarLeftTime;
    UICamera _cameraUI;
    GameObject m_objPlayerName;
    /// <summary>
    /// Set after the nightmare boss ID shift, so enabling the same component again does not add
    /// another 100.
    /// </summary>
    bool _resIDIncreased = false;

    /// <summary>
    /// A boss in nightmare mode with table ID 2005 becomes 2105 on its first enable. The timer
    /// reset hides any stale bar state from a previous activation.
    /// </summary>
    void OnEnable()
    {
        _fHPBarLeftTime = 0;
        if (!_resIDIncreased && PointsSystem.instance != null && PointsSystem.instance.PlayMode == (int)ResPlayMode.NIGHTMARE_MODE 
            && iTankType == (int)TankType.TANK_TYPE_BOSS)
        {
            iTankResID += 100;
            _resIDIncreased = true;
        }
    }

	/// <summary>
	/// Returns the pooled bar and name label, and clears the references so the next use fetches
	/// fresh objects instead of touching ones the pool has reused.
	/// </summary>
	void OnDisable()
	{
		if (_objHPBar != null)
		{
			UIResPool.GetInstance().ReturnObject(_objHPBar);
			_objHPBar = null;
		}

        if(m_objPlayerName != null)
        {
            UIResPool.GetInstance().ReturnObject(m_objPlayerName);
            m_objPlayerName = null;
        }
	}

	void OnDestroy()
	{
		tankKeyData = null;
		AttrList = null;
		_objHPBar = null;
		_cameraUI = null;
		m_buffAttrList = null;

        m_PlayerName = string.Empty;
        m_objPlayerName = null;
	}

	/// <summary>
	/// While the bar timer runs, the bar follows the tank on screen; when the timer reaches zero,
	/// the bar is hidden but kept for reuse. The name label is refreshed every frame.
	/// </summary>
	void Update()
	{
		float deltaTime = Time.deltaTime;
		if (_objHPBar != null && _fHPBarLeftTime > 0)
		{
			_fHPBarLeftTime -= deltaTime;
			if (_fHPBarLeftTime <= 0)
				NGUITools.SetActive(_objHPBar, false);
			else _objHPBar.transform.position = ConvertHPBarCoordinate(true);
		}

        ShowName();
	}

	/// <summary>
	/// The order matters. Type 15 quadruples HP first, then fort mode scales HP and attack, then
	/// InitTankAttr copies the final fields into a fresh AttrList. Example: iHP 1000 becomes 4000,
	/// and a fort ratio of 1.5 makes it 6000 before it reaches the list.
	/// </summary>
	public void InitTankAttrFromTable(ResTank tankAttr)
	{
		iMaxLife = tankAttr.iHP;
		iAttackPower = tankAttr.iAttack;
		iAttackRatio = tankAttr.iAttackRatio;
		iDefendRatio = tankAttr.iDefandRatio;
		iCriticalDamageRatio = tankAttr.iCriticalDamageRatio;
		iCriticalRate = tankAttr.iCriticalRatio;
		iDefense = tankAttr.iDefense;
		iCurrLife = iMaxLife;
		iKillScore = tankAttr.iKilledAwardScore;
		iCollideDamageRatio = tankAttr.iCollideDamageRatio;
		iMoveSpeed = tankAttr.iTankMoveSpeed;
		iTankResID = tankAttr.iID;
		iTankType = tankAttr.iType;
		iConveyorType = tankAttr.chConveyorType;

		//boss遗产关传奇武器
		if (iTankType == 15)
		{
			iMaxLife = tankAttr.iHP * 4;	
			iCurrLife = iMaxLife;
		}

		AdjustAttrRatio();
		InitTankAttr();

		//无尽塔子弹速度系数
		if(PointsSystem.instance.IsInEndlessTower())
		{
			// A stored value of 1500 gives 1.5x bullet speed. Zero or a negative value falls back
			// to 1.0 so bullets still move.
			this.fAmmoSpeedRatio = tankAttr.iEndlessBulletSpeed/1000.0f;
			if(this.fAmmoSpeedRatio <= 0.0f)
			{
				this.fAmmoSpeedRatio = 1.0f;
			}
		}

		// The value is in thousandths, so 800 gives 0.8. Zero or less leaves the previous
		// multiplier unchanged.
		if (tankAttr.iAmmoCDRation > 0)
			fEnemyAmmoCDRation = tankAttr.iAmmoCDRation / 1000.0f;
	}


	/// <summary>护送关附属物的属性</summary>
	/// <param name="sd"></param>
	public void InitEscortAttr(SoldierData sd)
	{
		if (sd == null)
			return;

		iAttackPower = sd.attack;
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_ATK, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, sd.attack);
	}

	/// <summary>
	/// Buff values accumulate. A first call creates the unit, and later calls for the same type add
	/// to it (+20 then +30 stores 50). m_buffAttrList is created only in InitTankAttr within this
	/// class.
	/// </summary>
	public void SetBuffAttr(BASE_ATTR_TYPE type, int value)
	{
		if (m_buffAttrList.Contains(type))
		{
			m_buffAttrList[type] += value;
		}
		else
		{
			m_buffAttrList.SetAttrUnitValue(type, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, value);
		}
	}

	/// <summary>
	/// Returns the base value plus any buff, for example attack 100 + buff 20 = 120. It returns 0
	/// when no AttrList has been built yet.
	/// </summary>
	public int GetBuffAttr(BASE_ATTR_TYPE type)
	{
		if (AttrList == null)
			return 0;

		int attr = AttrList[type];
		if (m_buffAttrList != null && m_buffAttrList.Contains(type))
		{
			attr += m_buffAttrList[type];
		}

		return attr;
	}

	/// <summary>
	/// 设置伤害修正范围
	/// </summary>
	/// <param name="range">有效伤害范围[int]，值为0时，为无限大（即范围外伤害仍为100%）</param>
	/// <param name="hurtValue">范围外伤害 0~1000,例：超出范围后造成90%伤害,则此参数值为900</param>
	public void SetBoundHurt(int range, int hurtValue)
	{
		m_BoundsRange = range;
		m_DamageBounds = hurtValue;
	}

	/// <summary>
	/// Replaces the attribute list, the buff list and the key data, and resets the bound-hurt
	/// settings to (0,0). Every current int field is then written as the tank's own additive unit,
	/// and current HP is set straight to max HP. The fields must already hold their final values.
	/// </summary>
	void InitTankAttr()
	{
		m_buffAttrList = new AttrData();

		AttrList = new AttrData();
		SetBoundHurt(0, 0);

		tankKeyData = new CSTankKeyDataUnit();

		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_MAXHP, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iMaxLife);
		AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = iMaxLife;

		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_DEFEND, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iDefense);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_ATK, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iAttackPower);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_ATTACK_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iAttackRatio);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_DEFEND_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iDefendRatio);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iCriticalRate);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_DAMAGE_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iCriticalDamageRatio);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_SCORE_AWARD_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iKillScore);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_MOVESPEED, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iMoveSpeed);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_HIT_DAMAGE_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iCollideDamageRatio);

		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iDamageRatioMin);
		AttrList.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO, ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, iDamageRatioMax);
	}

	/// <summary>
	/// Builds a new AttrData from the player system's data rather than sharing that object.
	/// UpdateData then pulls the values back into the fields and refills HP.
	/// </summary>
	public void InitTankAttrFromPlayerSystem()
	{
		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
		AttrList = new AttrData(playerSystem.m_AttrData); //注意这个;
		UpdateData();
	}
	/// <summary>
	/// 初始化护卫召回英雄属性
	/// </summary>
	/// <param name="goTank"></param>
	public void InitTankFromSoldiers(GameObject goTank)
	{
		if(goTank == null || !goTank.CompareTag("Player")) { return; }
		TankRoleDB tankdb = CTankRoleSystem.instance.GetCurFightTankRoleInfo();
		if (tankdb != null)
		{
			int iRaiderId = 0;
			CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
			SoldierData sd = null;
			for(int i= 0; i < tankdb.bRaiderNum; ++i)
			{
				if(tankdb.astRaiderList[i] == null) { continue; }
				iRaiderId = tankdb.astRaiderList[i].iID;
				sd = soldierSystem.GetActiveDataByID(iRaiderId);
				if(sd == null) { continue; }
				sd.AddAttrData(this.AttrList);
			}
		}
	}

	/// <summary>
	/// Copies the list values into the fields and then sets current HP to max in both places, so
	/// every path through here starts the tank at full health.
	/// </summary>
	void UpdateData()
	{
		iAttackPower = AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATK];
		iDefense = AttrList[BASE_ATTR_TYPE.ATTR_TANK_DEFEND];
		iAttackRatio = AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATTACK_RATIO];
		iDefendRatio = AttrList[BASE_ATTR_TYPE.ATTR_TANK_DEFEND_RATIO];
		iCriticalRate = AttrList[BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO];
		iCriticalDamageRatio = AttrList[BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_DAMAGE_RATIO];
		iMaxLife = AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP];

		iCurrLife = iMaxLife;
		AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = iMaxLife;
	}

    /// <summary>
    /// The hard-coded PVP scaling runs before UpdateData, so the fields and the full-HP refill see
    /// the scaled max HP and attack.
    /// </summary>
    public void InitTankAttrFromPVPData(TRankTankInfo TankInfo)
    {
        AttrList = new AttrData(CTankRoleSystem.instance.GetPVPAttrData(TankInfo));

		SetHardCodeHpAndAttackRation(true);

		UpdateData();

        if (tankKeyData == null)
        {
            tankKeyData = new CSTankKeyDataUnit();
        }
    }

	/// <summary>
	/// The coefficients are in thousandths and the results truncate toward zero. With a coefficient
	/// of 1500, max HP 2001 becomes 3001 (3001.5 truncated). The same temporary variable is reused
	/// for the attack coefficient.
	/// </summary>
	public void SetHardCodeHpAndAttackRation(bool isEnemy = true)
	{
		int iHpRation = 1000;			//血量加成系数
		int iAttackRation = 1000;		//攻击力加成系数
		if (isEnemy)
		{
			iHpRation = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.ENEMY_HP_RATION);
			iAttackRation = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.ENEMY_ATK_RATION);
		}
		else
		{

			iHpRation = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.PLAYER_HP_RATION);
			iAttackRation = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.PLAYRER_ATK_RATION);
		}

		float fHpRation = iHpRation / 1000.0f;
		AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = (int)(fHpRation * AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP]);

		fHpRation = iAttackRation / 1000.0f;
		AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATK] = (int)(fHpRation * AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATK]);
	}

	/// <summary>
	/// Only fort mode changes anything, and both values are floored. Attack 7 with ratio 1.5
	/// becomes 10.
	/// </summary>
	void AdjustAttrRatio()
	{
		if (PointsSystem.instance.IsFortMode())
		{
			float fPointsRatio = CFortSystem.instance.GetAttrAdjustRatio();

			iMaxLife = Mathf.FloorToInt(iMaxLife * fPointsRatio);
			iAttackPower = Mathf.FloorToInt(iAttackPower * fPointsRatio);

		}
	}

	/// <summary>
	/// A null attribute lookup returns early, leaving AttrList and the fields as they were.
	/// </summary>
	public void InitTankAttrByRoleDB(TankRoleDB TankInfo)
	{
		AttrData a = CTankRoleSystem.instance.GetAttrData(TankInfo);
		if (a == null)
		{
			return;
		}

		AttrList = new AttrData(a); //注意这个;
		UpdateData();
		if (tankKeyData == null)
		{
			tankKeyData = new CSTankKeyDataUnit();
		}
	}

    public void SetPlayerName(string name)
    {
        m_PlayerName = name;
    }

	//must after Init data is finished.
	public void InitTankAttrFromPrefab()
	{
		InitTankAttr();
	}

	/// <summary>
	/// Harm is a positive amount, so it is negated into a negative HP change.
	/// </summary>
	public void OnHarm(Harm harm)
	{
		OnHPChanged((int)(-harm.harm), harm.type);
	}

	/// <summary>
	/// The bar fraction is read from AttrList at call time, so current HP must already hold its new
	/// value. The player updates the GUI bar always, and the floating bar only on a nonzero change.
	/// Other tanks count each hit and keep the most negative change as the biggest hurt: -50 then
	/// -120 stores -120. Slight harm shows no number.
	/// </summary>
	public void OnHPChanged(int HpChangeValue, HarmType type)
	{
		float f = (float)AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] / (float)AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP];
		if (CompareTag("Player"))
		{
			BattleGUIControl.instance.UpdateSelfHPBar(f);
			if (HpChangeValue != 0)
			{
				UpdateTankHPBar(f);
			}

		}
		else
		{
			// A boss gets no floating bar.
			if (iTankType != (int)TankType.TANK_TYPE_BOSS)
			{
				UpdateTankHPBar(f);
			}

			if (0 > HpChangeValue)
			{
				tankKeyData.chGetHurtTimes++;
				if (tankKeyData.nGetMaxHurt > HpChangeValue)
				{
					tankKeyData.nGetMaxHurt = (short)HpChangeValue;
				}
			}
		}

		if (type != HarmType.Slight)
			ShowDamageNumbers(HpChangeValue, type == HarmType.Critical);
	}

    /// <summary>
    /// Does nothing until a name is set. On first use it fetches a label from the pool under
    /// FloatBarPanel; after that it only repositions and re-shows the label, then rewrites the
    /// label's text.
    /// </summary>
    void ShowName()
    {
        if(m_PlayerName == string.Empty)
            return;

        //名字条
        if (m_objPlayerName == null)
        {
            UICamera cam = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);
            if (cam == null)
                return;
            _cameraUI = cam;

            Transform trans = cam.transform.FindChild("FloatBarPanel");
            if (trans == null)
                return;

            m_objPlayerName = UIResPool.GetInstance().GetPlayerNameLab(ConvertNameLabCoordinate(), trans);
            if (m_objPlayerName != null)
            m_objPlayerName.name = m_PlayerName;
        }
        else
        {
            m_objPlayerName.transform.position = ConvertNameLabCoordinate();
            NGUITools.SetActive(m_objPlayerName, true);
        }

        if (m_objPlayerName != null)
        {
            UILabel lab = m_objPlayerName.GetComponent<UILabel>();
            if(lab!=null)
            {
                lab.text = m_PlayerName;
            }
        }
    }

	/// <summary>
	/// At or below 1% HP, the bar is returned to the pool instead of shown. Otherwise a bar is
	/// fetched or repositioned, its slider set, and its visibility timer restarted at three
	/// seconds.
	/// </summary>
	void UpdateTankHPBar(float fHPPercent)
	{
		if (fHPPercent <= 0.01f)
		{
			//死亡，血条归还池子
			if (_objHPBar != null)
			{
				UIResPool.GetInstance().ReturnObject(_objHPBar);
				_objHPBar = null;
			}

			return;
		}

		//从池子里面提取血条
		if (_objHPBar == null)
		{
			UICamera cam = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);
			if (cam == null)
				return;
			_cameraUI = cam;

			Transform trans = cam.transform.FindChild("FloatBarPanel");
			if (trans == null)
				return;

			_objHPBar = UIResPool.GetInstance().GetHpBar(ConvertHPBarCoordinate(true), trans, gameObject.tag);
			if (_objHPBar != null)
				_objHPBar.name = "HP-" + gameObject.name;
		}
		else
		{
			_objHPBar.transform.position = ConvertHPBarCoordinate(true);
			NGUITools.SetActive(_objHPBar, true);
		}

		if (_objHPBar == null)
			return;

		_fHPBarLeftTime = HP_BAR_TIME;
		UISlider slider = _objHPBar.GetComponentInChildren<UISlider>();
		slider.value = fHPPercent;
	}

	/// <summary>
	/// A zero change shows nothing. The last Play argument is true for any tank not tagged Player.
	/// </summary>
	void ShowDamageNumbers(int HpChangeValue, bool isCritical)
	{
		if (HpChangeValue == 0)
			return;

		GameObject go = GetArtTextGo();
		if (go != null)
		{
			go.name = "HudText-" + gameObject.name;
			UIArtText ui = go.GetComponent<UIArtText>();
			if (ui != null)
			{
				ui.Play(HpChangeValue, isCritical, gameObject.tag != "Player");
			}
		}
	}

	/// <summary>
	/// Caches the UI camera on first use. Numbers spawn at the near anchor shifted by a small
	/// random offset, x in ±0.02 and y in 0.005–0.008, so hits in quick succession do not stack
	/// exactly.
	/// </summary>
	GameObject GetArtTextGo()
	{
		if (_cameraUI == null)
		{
			UICamera cam = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);
			if (cam == null)
				return null;
			_cameraUI = cam;
		}

		Transform trans = _cameraUI.transform.FindChild("FloatBarPanel");
		if (trans == null)
			return null;

		Vector3 v = ConvertHPBarCoordinate(false);
		v += new Vector3(UnityEngine.Random.Range(-0.02f, 0.02f), UnityEngine.Random.Range(0.005f, 0.008f), 0);
		GameObject go = UIResPool.GetInstance().GetArtText(v, trans);

		return go;
	}

	public void ShowHitStatus(int status)
	{
		GameObject go = GetArtTextGo();
		if (go != null)
		{
			UIArtText ui = go.GetComponent<UIArtText>();
			if (ui != null)
				ui.PlayHitStatus(status, gameObject.tag != "Player");
		}
	}

	/// <summary>
	/// The far anchor sits 1.2 collider z-extents from the center and is used for the HP bar. The
	/// near anchor sits 0.5 extents away and is used for damage text.
	/// </summary>
	Vector3 ConvertHPBarCoordinate(bool far)
	{
		if (far)
			return ConvertUICoordinate(1.2f);
		else return ConvertUICoordinate(0.5f);
	}

	Vector3 ConvertNameLabCoordinate()
	{
		return ConvertUICoordinate(1.8f);
	}

	/// <summary>
	/// Returns zero until a UI camera has been cached. With a collider, the point is its bounds
	/// center pushed along z, for example center z 10 and extent 2 at ratio 1.2 gives z 12.4. The
	/// point goes to screen space through the main camera and back to world space through the UI
	/// camera, with z flattened to 0.
	/// </summary>
	Vector3 ConvertUICoordinate(float boxZRation)
	{
		if (_cameraUI == null)
			return Vector3.zero;

		//坐标转换
		Vector3 v = transform.position;
		if (collider != null)
		{
			v = collider.bounds.center;
			v.z += collider.bounds.extents.z * boxZRation;
		}
		v = Camera.main.WorldToScreenPoint(v);
		v = _cameraUI.camera.ScreenToWorldPoint(v);
		v.z = 0;
		return v;
	}

	/// <summary>角色基础属性加成</summary>
	/// <param name="iBonusPer"></param>
	public void BaseAttrBonuse(int iBonusPer)
	{
		float per = 1.0f + iBonusPer / 1000.0f;

		if (AttrList != null)
		{
			AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = (int)(AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] * per);
			AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATK] = (int)(AttrList[BASE_ATTR_TYPE.ATTR_TANK_ATK] * per);
			AttrList[BASE_ATTR_TYPE.ATTR_TANK_DEFEND] = (int)(AttrList[BASE_ATTR_TYPE.ATTR_TANK_DEFEND] * per);
		}
	}
}
