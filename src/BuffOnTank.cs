/*
 * Tracks the buffs active on one tank and applies their effects. PickUpBuff is the entry point. It
 * looks up the record, filters by owner tag, starts an effect child named "Buff_" plus the id,
 * starts or refreshes a timer for buffs with a duration, and handles two function slots, recording
 * levels in m_BuffLevels through SetBuff. The speed, count and by-type queries read that level
 * table against the record table _res. Each frame Update advances the timers, paying out heal and
 * gold in portions, and on expiry reverts added attributes and clears the buff by id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using conf;
using cs;
using Scripts.Buff;
using COMMON;
using GCGame.Table;

public class BuffOnTank : MonoBehaviour {
	  /// <summary>
	  /// Buff record table, fetched from ResCtrlSystem in InitData or lazily in PickUpBuff; every
	  /// lookup by id goes through it.
	  /// </summary>
	  private RecordTableData<ResBuff> _res; 
	  /// <summary>
	  /// Template cloned for each buff's effect child; when it does not load, CreateBuffEffects
	  /// creates no effects.
	  /// </summary>
	  private GameObject _prefabBuffEffectPlayer; 
 	
	void Awake(){
		InitData();
	}
	
	public void InitData(){
		// Recreated on each call, so calling InitData again drops every recorded level.
		m_BuffLevels = new Hashtable();	
		_prefabBuffEffectPlayer = Resources.Load("Effect/Buff/BuffEffectTemplate") as GameObject;
		if( _res == null ){
            _res = CGameRoot.GetGameSystem<ResCtrlSystem>().resBuff;
		}
	}
	
	void OnDisable(){
		if( m_BuffLevels != null ){
			m_BuffLevels.Clear();
		}
		if( m_BuffTimers != null ){
			m_BuffTimers.Clear();
		}
	}
	
	void Update(){
		UpdateTimerBuff();
	}

    /// <summary>
    /// 获取buff等级
    /// </summary>
    /// <returns>返回0表示Buff不存在</returns>
    private int GetBuffLevel(int buffId)
    {
        if (m_BuffLevels == null)
        {
            return 0;
        }

        if (!m_BuffLevels.ContainsKey(buffId))
        {
            return 0;
        }
        else
        {
            return (int)m_BuffLevels[buffId];
        }
    }
    /// <summary>
    /// 设置一个新的Buff状态，根据iFuncType来分类处理
    /// </summary>
    /// <param name="buffId">Buff标记编号，为资源表的ID</param>
    /// <param name="buffType">功能类型</param>
    public void SetBuff(int buffId, BuffType buffType, int bBuffLevel)
    {
        //unbeat, move speed, attack speed, ammo speed, give money, receive money
        if (buffType != BuffType.BUFF_TYPE_GOD 
            && buffType != BuffType.BUFF_TYPE_FREEZE 
            && buffType != BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE 
            && buffType != BuffType.BUFF_TYPE_MOVE_SPEED 
            && buffType != BuffType.BUFF_TYPE_ATTACK_SPEED
            && buffType != BuffType.BUFF_TYPE_AMMO_SPEED  
            && buffType != BuffType.BUFF_TYPE_HUOLI  
            && buffType != BuffType.BUFF_TYPE_CHG_WEAPON
            )
            return;
       
		// Levels only rise: a repeat of the same id at a lower level keeps the higher one, e.g.
		// stored 3 with incoming 2 stays 3.
		if ( bBuffLevel > 0) {
			if(!m_BuffLevels.ContainsKey(buffId))
			{
				m_BuffLevels.Add(buffId, bBuffLevel);
			}
			else
			{
				int prevLevel = (int)m_BuffLevels[buffId];
				if(prevLevel <= bBuffLevel)
					m_BuffLevels[buffId] = bBuffLevel;
			}
			// Only the player's tank reports the activated type to the verification service.
			if(gameObject.CompareTag("Player"))
				CGameSafe.instance.GetBuffStuff().ActiveBuffVerify(buffType);
	    }else {
			Debug.LogWarning("暂不支持Buff叠加！");
	    }
    }
    /// <summary>
    /// 移除一个Buff
    /// </summary>
    public void ClearBuffByID(int buffId)
    {
		if(m_BuffLevels.ContainsKey(buffId)){
        	m_BuffLevels.Remove(buffId);
		}
		// The break after Remove is required, because continuing a foreach over a List after
		// removing from it throws InvalidOperationException; only the first timer with this id is
		// removed.
		foreach(BuffTimer btime in m_BuffTimers){
			if(btime.buff.iID == buffId){
				m_BuffTimers.Remove(btime);
				break;
			}
		}
		ClearBuffEffect(buffId);
    }
	
	/// <summary>
	/// 目前只用于个别Buff移除(冰冻等)
	/// </summary>
	/// <param name="buffID">Buff ID.</param>
	void ClearBuffEffect(int buffID){
		// The child name "Buff_<id>" is the key that CreateBuffEffects, ClearBuffEffect and
		// RemoveBuffEffect share to find a buff's effect object.
		string name = "Buff_" + buffID;
        Transform trans = transform.FindChild(name);
		if(trans != null){
			EffectSequencer seq = trans.gameObject.GetComponent<EffectSequencer>();
			// A child without an EffectSequencer is left in place; only a sequenced effect is
			// stopped, detached and destroyed.
			if(seq != null){
				seq.Stop();
				trans.parent = null;
				Destroy(trans.gameObject);//可能会需要处理
			}
		}
	}
	
	/// <summary>
	/// 移除含有指定功能的所有Buff
	/// </summary>
	/// <param name="type">Buff功能</param>
	public void ClearBuffByType(BuffType type){

		// Ids are gathered first and removed in a second loop because removing keys from a
		// Hashtable while enumerating its Keys throws InvalidOperationException.
		ArrayList removeBuffs = new ArrayList();
		ResBuff buff = null;
		foreach( int id in m_BuffLevels.Keys ){
			buff = _res.GetRecord(id);
            if (buff != null)
            {
                for (int i = 0; i < buff.astBuffFunc.Length; i++)
                {
                    if (buff.astBuffFunc[i].bFuncType == (byte)type)
                    {
                        removeBuffs.Add(id);
                        break;
                    }
                }
            }
		}

		foreach(int rid in removeBuffs){
			ClearBuffEffect(rid);//目前只用于个别Buff
        	// Only the level entry and the effect child are removed; timers in m_BuffTimers are
        	// left as they are.
        	m_BuffLevels.Remove(rid);
		}
	}

    /// <summary>
    /// 返回含有指定功能的Buff信息
    /// </summary>
    public ResBuff GetBuffByType(BuffType type)
    {
        ResBuff buff = null;

        // Returns the first match in Hashtable enumeration order, which is not insertion order, so
        // with several matching buffs pickup order does not decide which one comes back.
        foreach (int id in m_BuffLevels.Keys)
        {
            buff = _res.GetRecord(id);
            if (buff != null)
            {
                for (int i = 0; i < buff.astBuffFunc.Length; i++)
                {
                    if (buff.astBuffFunc[i].bFuncType == (byte)type)
                    {
                        return buff;
                    }
                }
            }
        }

        return null;
    }
	
	/// <summary>
	/// 是否存在含有指定功能的Buff
	/// </summary>
	public bool CheckBuffType(BuffType type){
		// m_BuffLevels is null until InitData runs, which this guard covers.
		if(m_BuffLevels == null || m_BuffLevels.Count == 0)
			return false;
		
		ResBuff buff = null;
		foreach( int id in m_BuffLevels.Keys ){
			buff = _res.GetRecord(id);
            if (buff != null)
            {
                for (int i = 0; i < buff.astBuffFunc.Length; i++)
                {
                    if (buff.astBuffFunc[i].bFuncType == (byte)type)
                    {
                        return true;
                    }
                }
            }
		}

		return false;
	}

	
    /// <summary>
    /// 获取攻速Buff值(000为单位)
    /// </summary>
	/// <returns>攻击速度buff.</returns>
    public int GetAttackSpeedPro()
    {
        // Sums the grown values of slots with function type code 8 over all buffs at level 1 or
        // more, then divides by 10 with truncation; e.g. buffs giving 150 and 255 yield 405 / 10 =
        // 40.
        int Value = 0;
        foreach (int id in m_BuffLevels.Keys)
        {
            int ilevel = (int)m_BuffLevels[id];
            if (ilevel >= 1)
            {
                Value += CalculateBuffGain(id, 8, ilevel);
            }
        }
        return Value / 10;
    }
	
    /// <summary>
    /// 获取移速Buff值(000为单位)
    /// </summary>
	/// <returns>移动速度buff.</returns>
    public int GetMoveSpeedPro()
    {
        // Same scheme as the attack query, with function type code 2.
        int Value = 0;
        foreach (int id in m_BuffLevels.Keys)
        {
            int ilevel = (int)m_BuffLevels[id];
            if (ilevel >= 1)
            {
                Value += CalculateBuffGain(id, 2, ilevel);
            }
        }
        return Value / 10;
    }
	
	/// <summary>
    /// 返回飞行速度万分比
    /// </summary>
	/// <returns>飞行速度.</returns>
    public int GetFlySpeedPro()
    {
        // Uses function type code 9 and always computes the growth at level 1 whatever level is
        // stored, so only the buff's presence matters.
        int Value = 0;
        foreach (int id in m_BuffLevels.Keys)
        {
            int iLevel = (int)m_BuffLevels[id];
            if (iLevel >= 1)
            {
                //这里射击速度为000
				Value += CalculateBuffGain(id, 9, 1);
            }
        }
        return Value / 10;
    }
#region pickupbuffs
    /// <summary>
    /// 返回出弹数量加成
    /// </summary>
    /// <returns>出弹数量.</returns>
    public int GetLaunchNum()
    {
        // Function type code 1, summed at the stored levels and returned without the divide by 10
        // the speed queries use.
        int numAdd = 0;
        foreach (int id in m_BuffLevels.Keys)
        {
            int ilevel = (int)m_BuffLevels[id];
            if (ilevel >= 1)
            {
                numAdd += CalculateBuffGain(id, 1, ilevel);
            }
        }
        return numAdd;
    }
    /// <summary>
    /// 变弹 取buff里面的数量 一个时有炮管变化下一个变成6
    /// 两个时（36 3*4 4）
    /// </summary>
    /// <returns></returns>
    public int GetBuffChagedAmmo()
    {
        // Stops at the first buff whose first two slots hold a weapon-change function and returns
        // that slot's grown value; later buffs are not added, and 0 means none was found.
        int munNum = 0;
        foreach (int id in m_BuffLevels.Keys)
        {
            int iLevel = (int)m_BuffLevels[id];
            if (iLevel >= 1)
            {
                ResBuff resBuff = _res.GetRecord(id);
                if (resBuff == null)
                    continue;
                for (int i = 0; i < 2; i++)
                {
                    if (resBuff.astBuffFunc[i].bFuncType == (byte)BuffType.BUFF_TYPE_CHG_WEAPON)
                    {
                        munNum = Common.GetGrowValueOnBuff(iLevel, resBuff.astBuffFunc[i]);
                        return munNum;
                    }
                }
            }
        }
        return munNum;
    }
#endregion
	
	private void AddTimerBuff(ResBuff buff, int level){
		// Buffs without a positive duration are instant and get no timer.
		if(buff.iDuration <= 0)
			return;
		
		// At most one timer exists per buff id: an existing one is refreshed only when the new
		// level is at least its own, otherwise this pickup leaves it unchanged.
		for(int i=0; i<m_BuffTimers.Count; i++){
			BuffTimer btime = m_BuffTimers[i];
			if(btime.buff.iID == buff.iID){
				if(btime.level<=level){
					MakeABuffTimer(ref btime, buff, level, false);
				}
				return;
			}
		}
		
		BuffTimer bt = new BuffTimer();
		MakeABuffTimer(ref bt, buff, level, true);
		m_BuffTimers.Add(bt);
	}
	
	/// <summary>
	/// On a refresh beginTime restarts, so the full duration runs again, while createTime, set only
	/// when bAdd is true, keeps the first pickup time.
	/// </summary>
	private void MakeABuffTimer(ref BuffTimer bt, ResBuff buff, int level, bool bAdd){
		bt.buff = buff;
		bt.beginTime = Time.time;
		// iDuration is in milliseconds; e.g. 5000 gives a showTime of 5 seconds.
		bt.showTime = buff.iDuration / 1000.0f;
		// With -1 the first payout is due at once, since Time.time + 1 exceeds the one-second
		// cycle once play time is above zero.
		bt.lastUptateTime = -1;
		
		// Each slot starts with its full grown value as the amount still to pay out;
		// updateBuffFuncValue counts these down to 0.
		bt.funcValues = new int[buff.astBuffFunc.Length];
		for(int i=0; i<buff.astBuffFunc.Length; i++){
			bt.funcValues[i] = Common.GetGrowValueOnBuff(level, buff.astBuffFunc[i]);
		}
		bt.level = level;
		if(bAdd)
			bt.createTime = Time.time;
	}
	
	private void UpdateTimerBuff(){
		for(int i=0; i<m_BuffTimers.Count; i++){
			BuffTimer btime = m_BuffTimers[i];
			// A live timer pays out at most one cycle per second; an expired one pays out all that
			// remains, reverts its attributes and is cleared.
			if(Time.time - btime.beginTime <= btime.showTime){
				btime = updateBuffFuncValue(btime, false, 1000);
				m_BuffTimers[i] = btime;
			}else{
				m_BuffTimers[i] = updateBuffFuncValue(btime, true, 1000);
				BuffStateEnd(btime);
				ClearBuffByID(btime.buff.iID);
				// ClearBuffByID removes this timer from the list being indexed, so the loop stops;
				// at most one timer expires per frame and the rest are checked next frame.
				break;
			}
		}
	}
	
	/// <summary>
	/// 当某个Buff计时器结束时需要进行一些还原工作
	/// </summary>
	/// <param name="btime">Btime.</param>
	private void BuffStateEnd(BuffTimer btime){
		// Only the first two function slots are read, matching the two PickUpBuff handles.
		for(int i=0; i<2; i++){
			BuffType bType = (BuffType)btime.buff.astBuffFunc[i].bFuncType;
			if(bType == BuffType.BUFF_TYPE_ADD_ATTR){
				TankBase tank = gameObject.GetComponent<TankBase>();
				if(tank != null){
					// Subtracts the value for the timer's final level, which is the total
					// PickUpBuff added across refreshes, e.g. 50 at level 1 plus 70 more at level
					// 3 is undone by -120.
					int iMul = Common.GetGrowValueOnBuff(btime.level, btime.buff.astBuffFunc[i]);
					tank.SetBuffAttr((BASE_ATTR_TYPE)btime.buff.astBuffFunc[i].iFuncValue, -iMul);
				}
			}
		}
	}
	
	/// <summary>
	/// 更新buff属性字段
	/// </summary>
	/// <returns>The buff func value.</returns>
	private BuffTimer updateBuffFuncValue(BuffTimer bTimer, bool isAll=false, int updateCycle=1000 /** ms*/){
		// BuffTimer is a class, so ret is the same object as bTimer and every change below lands
		// on the list's own timer.
		BuffTimer ret = bTimer;
		bool isOver = true;
		//判断是否已经计算足够了
		for(int i =0;i<ret.funcValues.Length;i++){
			if(ret.funcValues[i]!=0){
				isOver = false;
			}
		}
		if(isOver){//所有的都计算过了
			return ret;	
		}
		// Throttles to one payout per updateCycle milliseconds unless isAll forces the final
		// flush.
		if(Time.time-ret.lastUptateTime <= updateCycle/1000.0f && !isAll)
			return ret;
		for(int i =0;i<ret.funcValues.Length;i++){
			//当数值为0的时候表示已经给这部分增量执行了 判断下一个
			if(ret.funcValues[i] == 0 ){
				continue;
			}
			
			byte bFuncType = ret.buff.astBuffFunc[i].bFuncType;
			int num = ret.funcValues[i];
			// The per-cycle share is the full value times the cycle over the duration in integer
			// math, e.g. 500 over 5000 ms with a 1000 ms cycle gives 100 per second; with isAll,
			// num stays the whole remainder.
			if(!isAll){
				int iMul = Common.GetGrowValueOnBuff(ret.level, ret.buff.astBuffFunc[i]);
				//按照时间换算一个时间周期 更新周期为updateCycle 计算的到总属性和itimer总时间 来判断本次周期可以获得的属性值
				num = iMul * updateCycle/ret.buff.iDuration;
			}
			//计算本次周期可获得数值
			ret.funcValues[i] -= num;
			//更新时间
			ret.lastUptateTime = Time.time;
			//判断是否是加血 加血则更新血量
			if(bFuncType == (byte)BuffType.BUFF_TYPE_ADDHP){
				// This heal goes to the player's own tank from PlayerTankCreate, not to this
				// object.
				if(PlayerTankCreate.instance.SelfTank != null){
					PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Heal(num);
				}
			}else if (bFuncType == (byte)BuffType.BUFF_TYPE_ADDGOLD){
				// Gold goes through the level's GoldDrop system; other function types only count
				// down here.
				GoldDrop gd = LevelRoot.GetSystem<GoldDrop>();
				gd.DropGold(num);
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Active timed buffs, at most one per buff id; AddTimerBuff appends, ClearBuffByID removes.
	/// </summary>
	private List<BuffTimer> m_BuffTimers = new List<BuffTimer>();
	
    /// <summary>
    /// 获取一次Buff数据
    /// </summary>
    public ResBuff PickUpBuff(int buffId, int iBuffLevel)
    {
		// The lazy lookup lets a pickup work even when InitData has not yet set _res.
		if( _res == null){
            _res = CGameRoot.GetGameSystem<ResCtrlSystem>().resBuff;
		}
		
        ResBuff buff = _res.GetRecord(buffId);
        if (buff == null)
        {
            return null;
        }
		// Enemies ignore buffs born for the player and the player ignores buffs born for enemies;
		// other tags accept both.
		if(gameObject.tag == "Enemy" && buff.iBirthOwnObj == confMacros.BUFF_BIRTH_OWN_OBJ_PLAYER){
			return null;
		}
		if(gameObject.tag == "Player" && buff.iBirthOwnObj == confMacros.BUFF_BIRTH_OWN_OBJ_ENEMY){
			return null;
		}
		
		// A buff that refers to others hands them out at level 1 and returns here, so its own
		// effect, timer and functions are not applied.
		if(ReferOtherBuff(buff)){
			return buff;//refer the buff first
		}
		
		CreateBuffEffects(buffId, buff);
		// The previous timer's level is read before AddTimerBuff replaces it, because the ADD_ATTR
		// branch needs it to add only the difference.
		BuffTimer prevTimer = m_BuffTimers.Find(t => t.buff.iID == buff.iID);
		int prevTimerLevel = prevTimer != null ? prevTimer.level : -1;
		AddTimerBuff(buff, iBuffLevel);
		
		//根据Buff的类型进行特效+功能处理,只处理2类
		for(int idx=0; idx<2; idx++)
		{
			// Only slots 0 and 1 are processed, so astBuffFunc must hold at least two entries.
			BuffType func = (BuffType)buff.astBuffFunc[idx].bFuncType;
			if(func == BuffType.BUFF_TYPE_NONE)//means no function
				continue;
			
			int funcValue = Common.GetGrowValueOnBuff(iBuffLevel,buff.astBuffFunc[idx]);
			// Stops the effects of other buffs whose move-speed value has the opposite sign to
			// this one.
			ExcludeEffect(buffId,func, funcValue);
			
			// SetBuff keeps only its listed types in the level table; other types are applied in
			// the branches below without being stored, so the type queries never see them.
			SetBuff(buffId,func, iBuffLevel);
			
			if(func == BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE){
				TankAction tankAction = gameObject.GetComponent<TankAction>();
                if (tankAction != null)
                {
                    tankAction.SendEventToFSM("EnemyAI", "Freeze", false);
                    // Unfreezing is scheduled by method name after the duration in seconds;
                    // UnFrezeTank also clears the ice-freeze level entry.
                    Invoke("UnFrezeTank", buff.iDuration / 1000.0f);
                }
			}else if(func == BuffType.BUFF_TYPE_FREEZE){
				BuffManager bm = LevelRoot.GetSystem<BuffManager>();
				// Only a freeze covering all enemies starts the global freeze effect here.
				if(buff.iAffectObj == confMacros.BUFF_AFFECT_OBJ_ENEMY_ALL){
					bm.CreateFreezeEffect(buff.iDuration / 1000.0f);
				}
				
			}else if(func == BuffType.BUFF_TYPE_REINFORCE){
				MapData mp = MapHelper.GetMapData();
				if(mp != null && mp.Home != null){
					// The record's times are in milliseconds and are passed to the home in
					// seconds.
					mp.Home.FixHomeWall(false,buff.iPlayTime/1000.0f,  buff.iSwitchTime/1000.0f);
				}
				
			}else if(func == BuffType.BUFF_TYPE_KILLALL){
				
				// Kill-all acts only when the buff affects all enemies.
				if(buff.iAffectObj == confMacros.BUFF_AFFECT_OBJ_ENEMY_ALL){
					BattleFieldControl bfc = MapHelper.GetBFC();
					bfc.BombAllEnemies();
				}
			}else if(func == BuffType.BUFF_TYPE_PLAYER_ALL_ATTR_MUL){
				TankBase tank = gameObject.GetComponent<TankBase>();
				if(tank != null){
					tank.BaseAttrBonuse(funcValue);
				}
			}else if(func == BuffType.BUFF_TYPE_ADD_ATTR){//增加属性的需要在时间计时器结束的时候特殊处理还原（增加的属性）
				TankBase tank = gameObject.GetComponent<TankBase>();
				if(tank != null){
					int addValue = funcValue;
					if(prevTimerLevel >= 0){
						// Adds only the increase over what an earlier pickup applied, e.g. an old
						// level giving 50 and a new level giving 120 adds 70; a lower new level
						// adds 0 because the timer keeps the higher level.
						addValue = prevTimerLevel <= iBuffLevel ? funcValue - Common.GetGrowValueOnBuff(prevTimerLevel, buff.astBuffFunc[idx]) : 0;
					}
					tank.SetBuffAttr((BASE_ATTR_TYPE)buff.astBuffFunc[idx].iFuncValue, addValue);
				}
			}else if(func == BuffType.BUFF_TYPE_NEAR_ADDTION){//临近区域额外伤害赋值
				TankBase tank = gameObject.GetComponent<TankBase>();
				if(tank != null){
					tank.SetBoundHurt(buff.astBuffFunc[idx].iFuncValue, funcValue);
				}
			}else if(func == BuffType.BUFF_TYPE_TANK_HP){
				TankBase tank = gameObject.GetComponent<TankBase>();
				if(tank == null )
					continue;
				// Without the revive skill this HP-setting function is skipped.
				if(!tank.IsSkillRevive)//若没有装备复活技能则替皮复活不生效
					continue;
				int iTotalHp = tank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_MAXHP);
				int iNowHp = funcValue;
				// Grow type 1 reads the value per mille of max HP, e.g. max 2000 with value 500
				// gives 1000; the result is then clamped to 0 to max.
				if(buff.astBuffFunc[idx].bFunGrowType == 1){
					iNowHp = iTotalHp * funcValue/1000;
				}
				if(iNowHp<0)
					iNowHp = 0;
				if(iNowHp>iTotalHp)
					iNowHp = iTotalHp;
				tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = iNowHp;
				// Reports the missing HP, max minus the new current value, as the change.
				tank.OnHPChanged(iTotalHp - iNowHp, HarmType.Slight);
			}
			
			// Timed buffs pay gold and heal through UpdateTimerBuff, so the instant payout below
			// is only for buffs without a duration.
			if(buff.iDuration > 0)//持续时间型Buff在TimeBuffer中计时，不会立即起效，下面处理的是非持续时间的buff，如加血
				continue;
			if(func == BuffType.BUFF_TYPE_ADDGOLD){
				GoldDrop gd = LevelRoot.GetSystem<GoldDrop>();
				gd.DropGold(funcValue);
			}else if (func == BuffType.BUFF_TYPE_ADDHP){
				if(buff.astBuffFunc[idx].bFunGrowType == 1){//若按照基础属性百分比增加则进行此操作
					TankBase tank = gameObject.GetComponent<TankBase>();
					int iTotalHp = 0;
					if(tank == null )
						continue;
					iTotalHp = tank.GetBuffAttr(BASE_ATTR_TYPE.ATTR_TANK_MAXHP);
					int iNowHp = funcValue;
					// Same per-mille rule as above, e.g. max 3000 with value 100 heals 300.
					funcValue = iTotalHp * funcValue/1000;
				}
				// Here the heal goes to this object's own Health, unlike the timer path, which
				// heals the player tank.
				gameObject.GetComponent<Health>().Heal(funcValue);
				if(gameObject.CompareTag("Player")){
					CGameSafe.instance.GetBuffStuff().ActiveBuffVerify(BuffType.BUFF_TYPE_ADDHP);
				}
			}
			
		}
        return buff;
    }
    /// <summary>
    /// ontrig中获取一个buff时 可能会包含其他的附加属性buff 需要通过此刻获于互相索引的buff信息 并赋予给目标
    /// </summary>
    /// <param name="buff"></param>
    /// <returns></returns>
    private bool ReferOtherBuff(ResBuff resBuff)
    {
        if (resBuff == null)
            return false;
        bool hasRefer = false;
        // Each referred id found in the table is picked up at level 1, running the whole
        // PickUpBuff path, which may in turn hand out that buff's own references; only a direct
        // self-reference is skipped.
        foreach (int reBuffkey in resBuff.ReferBuffList)
        {
            if (reBuffkey == resBuff.iID)//自己不需要做索引
                continue;
            ResBuff refeBuff = _res.GetRecord(reBuffkey);
            if (refeBuff == null)
                continue;
            //通过拾取buff的方式赋予数据给目标载体 用等级1统一
            PickUpBuff(reBuffkey, 1);

            hasRefer = true;
        }
        return hasRefer;
    }

	/// <summary>
	/// Invoked by name from PickUpBuff; sends UnFreeze to the same FSM that received Freeze.
	/// </summary>
	private void UnFrezeTank(){
		TankAction tankAction = gameObject.GetComponent<TankAction>();
        tankAction.SendEventToFSM("EnemyAI", "UnFreeze", false);
		ClearBuffByType(BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE);
	}
	
	GameObject CreateBuffEffects(int id, ResBuff resBuff){
		// No effect object is made when the template or record is missing, when bEffectNum is not
		// positive, or when any slot freezes all enemies.
		if(_prefabBuffEffectPlayer == null || resBuff == null)
			return null;
		
		if(resBuff.bEffectNum <= 0)
			return null;
		
		for(int i=0; i<resBuff.astBuffFunc.Length; i++){
			int funcType = resBuff.astBuffFunc[i].bFuncType;
			// A freeze buff that affects all enemies gets no effect object.
			if(funcType == (int)BuffType.BUFF_TYPE_FREEZE
				&& resBuff.iAffectObj == confMacros.BUFF_AFFECT_OBJ_ENEMY_ALL){
				//player buffer frezzeType cost much buffer size, like bomb，，so modify to skip buffer effect
				return null;
			}
		}
		
		GameObject go = null;
		
		string name = "Buff_" + id;
        // An existing child for this id is reused and restarted with Reset, not duplicated.
        Transform trans = transform.FindChild(name);
		if(trans == null){
			go = Instantiate(_prefabBuffEffectPlayer) as GameObject;
			if(go != null){
				go.name = name;
				// Zero local position and rotation under the tank make the effect follow it.
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localEulerAngles = Vector3.zero;
				
				EffectSequencer seq = go.GetComponent<EffectSequencer>();
				if(seq == null){
					seq = go.AddComponent<EffectSequencer>();
				}
				EffectSequencer.EffectItem item = null;
				string path = "Effect/Buff/";
				// A single effect plays its one prefab for iPlayTime.
				if(resBuff.bEffectNum == 1){
					item = new EffectSequencer.EffectItem();
					item.PrefabEffect = path + Common.ByteToString(resBuff.szEffectName);
					item.Duration = resBuff.iPlayTime/1000.0f;
					seq.Items = new EffectSequencer.EffectItem[]{item};
					
					// The sequencer carries the buff id as its destroy message parameter.
					seq.DestroyMessageParam = id;
				}else if(resBuff.bEffectNum == 2){
					// Two effects split the play time: the begin prefab for iSwitchTime, then the
					// end prefab for the rest, e.g. play 5000 and switch 1000 ms give 1 s then 4
					// s.
					seq.Items = new EffectSequencer.EffectItem[2];
					seq.DestroyMessageParam = id;
					
					item = new EffectSequencer.EffectItem();
					item.PrefabEffect = path + Common.ByteToString(resBuff.szBeginEffectName);
					item.Duration = resBuff.iSwitchTime/1000.0f;
					seq.Items[0] = item;
					
					item = new EffectSequencer.EffectItem();
					item.PrefabEffect = path + Common.ByteToString(resBuff.szEndEffectName);
					item.Duration = (resBuff.iPlayTime - resBuff.iSwitchTime)/1000.0f;
					seq.Items[1] = item;
				}	
			}
		}else{
			go = trans.gameObject;
			EffectSequencer seq = go.GetComponent<EffectSequencer>();
			seq.Reset();//此方法效率极低  但暂时只有player会使用  频率极低 所以就...
		}
		return go;
	}
	
	/// <summary>
	/// 移除已经获得的相同类型的Buff值
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="type">Type.</param>
	/// <param name="value">Value.</param>
	void ExcludeEffect(int id, BuffType type, int value){
		ResBuff buff=null;
		BuffType bType = BuffType.BUFF_TYPE_NONE;
		int curValue = 0;
		// Looks at other buffs at level 1 or more, and only for move speed: an existing move-speed
		// slot whose sign differs, such as a slow against a boost, has its effect stopped.
		// Mathf.Sign counts 0 as positive, and levels stay untouched.
		foreach( int key in m_BuffLevels.Keys ){
			if(key == id)
				continue;
			int bLevel = (int)m_BuffLevels[key];
			if(bLevel >= 1){
				buff = _res.GetRecord(key);
				for(int i=0; i<buff.astBuffFunc.Length; i++){
					bType = (BuffType)buff.astBuffFunc[i].bFuncType;
					if(bType == BuffType.BUFF_TYPE_NONE)
						continue;
					
					curValue = Common.GetGrowValueOnBuff(bLevel, buff.astBuffFunc[i]);
					if(type == BuffType.BUFF_TYPE_MOVE_SPEED && type == bType
					&& Mathf.Sign(value) != Mathf.Sign(curValue)){
						RemoveBuffEffect(key);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Stops the effect sequence but keeps the child object, unlike ClearBuffEffect, which also
	/// destroys it.
	/// </summary>
	void RemoveBuffEffect(int id){
		string name = "Buff_" + id;
		if(string.IsNullOrEmpty(name))
			return;
        Transform trans = transform.FindChild(name);
		if(trans != null){
			EffectSequencer seq = trans.GetComponent<EffectSequencer>();
			if(seq!=null){
				seq.Stop();
			}
		}
	}
	/// <summary>
	/// 根据属性和Buff计算总属性
	/// </summary>
	private int CalculateBuffGain(int buffId, int iAttrType, int level)
	{
		// Returns 0 for an unknown id; only slots 0 and 1 are summed, so a buff with the type in
		// both adds both.
		ResBuff rBuff = _res.GetRecord(buffId);
		if(rBuff == null)
			return 0;
		
		int Value = 0;
		
		for (int i = 0; i < 2; i++)
		{
			if (rBuff.astBuffFunc[i].bFuncType == iAttrType)
			{
				//限制在buff设定的范围内
				Value += Common.GetGrowValueOnBuff(level, rBuff.astBuffFunc[i]);
			}
		}

		return Value;
	}
	
	/// <summary>
	/// Expects the buff id as a boxed int and clears that buff fully; null does nothing.
	/// </summary>
	private void OnEffectsFinished(object obj){
		if(obj == null)
			return;
		ClearBuffByID((int)obj);
		Debug.Log(string.Format("====== OnEffectsFinished Clear Buff[{0:D}] ======",(int)obj));
	}

    /// <summary>
    /// Buff状态队列，“BuffId:BuffLevel”
    /// </summary>
    private Hashtable m_BuffLevels;
	
	/// <summary>
	/// beginTime and showTime (seconds) decide expiry, lastUptateTime throttles payouts, level is
	/// the current level, and funcValues holds the amounts still to pay per slot.
	/// </summary>
	class BuffTimer{
		public ResBuff buff;
		public float createTime;
		public float beginTime;
		public float showTime;
		public float lastUptateTime;
		public int  level;
		public int[] funcValues;
	}
}
