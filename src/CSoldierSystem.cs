/*
 * Keeps the client's list of owned soldier units (built from tank slots and raider bag items) and
 * a lazily built list of units not yet owned, taken from the raider resource table. Each Send
 * method fills one CS_CMD_RAIDER_OP packet and sets a shared pending flag, so only one raider
 * request is in flight at a time. OnSvrResponse clears that flag, updates the matching
 * SoldierData, writes the change back into the tank or bag record through SyncInnerData and
 * FindRadierDB, and broadcasts one of the notify messages. Battle-end and bag-change events also
 * update the owned list, and the bag handler caches the newest unit for the activation response to
 * show. SysInitial registers the handlers, and InitializeData must then create the owned list that
 * later handlers add to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CSoldierSystem : CGameSystem
{
	#region NOTIFY MESSAGES
	/// <summary>
	/// Listeners subscribe with these constants. ACTIVED, LEVELUP, QUALITYUP and STARUP carry the
	/// SoldierData. EQUIPED carries nothing. SKILLGET carries the new SkillDB, and SKILLUP carries
	/// the raider id and the skill id.
	/// </summary>
	public const string NOTIFY_SOLDIER_ACTIVED = "SoliderActived";
	public const string NOTIFY_SOLDIER_EQUIPED = "SoldierEquipped";
	public const string NOTIFY_SOLDIER_LEVELUP = "SoldierLevelUp";
	public const string NOTIFY_SOLDIER_QUALITYUP = "SoldierQualityUp";
	public const string NOTIFY_SOLDIER_STARUP = "SoldierStarUp";
	public const string NOTIFY_SOLDIER_SKILLGET = "SoliderSkillGet";
	public const string NOTIFY_SOLDIER_SKILLUP = "SoliderSkillUpgrade";
	#endregion

	/// <summary>
	/// GetFilteredData returns null for None and for any value other than the two real filters.
	/// </summary>
	public enum FilterMode
	{
		None = -1,
		OnlyInactive = 0,
		OnlyActive = 1,
	}

	private INetworkSystem _Network;

	private ResCtrlSystem _ResSystem;

	/// <summary>
	/// Owned units, null until InitializeData runs. ChangeList and OnBagChanged append to it later.
	/// GetFilteredData hands out this same instance, so callers see those additions.
	/// </summary>
	private List<SoldierData> _soldierList;

	/// <summary>
	/// Built on the first OnlyInactive request. Entries leave it when a unit becomes owned, through
	/// ChangeList or OnBagChanged.
	/// </summary>
	private List<SoldierData> _inactiveList;

	/// <summary>
	/// Set only after SendMsg returns 0. Cleared by OnSvrResponse, on both error and success, and
	/// by OnReLogin. While it is set, every Send method returns false without sending.
	/// </summary>
	private bool _requestPending;

	/// <summary>
	/// Written by OnBagChanged with the last raider it adds. The compose response reads it for the
	/// loot card and the activation broadcast.
	/// </summary>
	private SoldierData _cacheNewSoldierData;

	#region system override

	/// <summary>
	/// If no dispatcher is attached, none of the four handlers is registered and responses never
	/// clear the pending flag. Both lists start null, so the inactive list is rebuilt on its next
	/// request.
	/// </summary>
	public override void SysInitial()
	{
		szSysName = this.GetType().ToString();

		if(this.m_GameEventDispatcher != null)
		{
			this.m_GameEventDispatcher.RegistEventListener
				((int)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP, OnSvrResponse);
			this.m_GameEventDispatcher.RegistEventListener
				((int)cs.CS_CMD_TYPE.CS_CMD_BATTLE, OnBattleEnd);
			this.m_GameEventDispatcher.RegistEventListener
				((int)cs.CS_CMD_TYPE.CS_CMD_ITEM_CHG, OnBagChanged);
			this.m_GameEventDispatcher.RegistEventListener
				((int)EGameEvent.EGameEvent_DirtyBypassReconnect, OnReLogin);
		}

		_Network = CGameRoot.GetGameSystem<NetworkSystem>();
		_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();

		_soldierList = null;
		_inactiveList = null;

		_requestPending = false;
	}

	#endregion

	#region interface
	/// <summary>
	/// Replaces the owned list entirely but leaves _inactiveList as it is. Units in tank slots
	/// record that tank's id. Units in the bag record tank 0, which FindRadierDB later treats as a
	/// bag lookup.
	/// </summary>
	public void InitializeData(cs.TankRoleListDataDB tanks, cs.Bag items)
	{
		_ResSystem.LateLoadSoldierTables();

		_soldierList = new List<SoldierData>();

		//从坦克中获取激活的奇兵
		cs.RaiderDB raider = null;
		SoldierData data = null;

		if (tanks != null)
		{
			if (tanks.wTankNum > 0  && tanks.astTankList != null)
			{
				cs.TankRoleDB tank = null;
				// The loop is bounded by both the declared count and the array length. For
				// example, wTankNum 5 with an array of 3 reads only indices 0 to 2.
				for (int i = 0; i < tanks.wTankNum && i < tanks.astTankList.Length; i++)
				{
					tank = tanks.astTankList[i];
					if (tank == null)
					{
						continue;
					}

					for (int j = 0; j < tank.bRaiderNum && j < tank.astRaiderList.Length; j++)
					{
						raider = tank.astRaiderList[j];
						if (raider == null)
						{
							continue;
						}

						// The tank id stored here is what GetFight and GetPropertys match against,
						// and what SyncInnerData uses to find the slot.
						data = new SoldierData(raider,tank.iID);
						data.CalculateProperties(_ResSystem);

						_soldierList.Add(data);
					}
				}
			}
		}

		//从物品中获取激活的奇兵
		if (items != null)
		{
			if (items.wItemNum > 0 && items.astItemList != null)
			{
				cs.ItemDB item = null;
                // The same clamp of the count against the array length as the tank loop uses.
                int i = Mathf.Min((int)items.wItemNum, items.astItemList.Length);
				for (int j = 0; j < i; j++)
				{
					item = items.astItemList[j];
					if (item == null)
					{
						continue;
					}

					if (item.chItemType != (byte)cs.ITEM_CTEGORY.ITEM_RAIDER)
					{
						continue;
					}

					raider = item.stItemSpecAttr.stRaiderAttr;
					if (raider == null)
					{
						continue;
					}

					data = new SoldierData(raider, 0);
					data.CalculateProperties(_ResSystem);

					_soldierList.Add(data);
				}
			}
		}
    }

	/// <summary>
	/// Returns the internal lists themselves, not copies. The inactive list holds every resource
	/// row whose id is not currently owned, with its activation cost. Once built it is never
	/// rebuilt; later calls only refresh the piece counts of its entries.
	/// </summary>
	public List<SoldierData> GetFilteredData(FilterMode f)
	{

		if (f == FilterMode.OnlyActive)
		{
			return _soldierList;
		}
		else if (f == FilterMode.OnlyInactive)
		{
			if (_inactiveList == null)
			{
				_inactiveList = new List<SoldierData>();

				conf.ResRaider rr = null;
				SoldierData data = null;
				CItemSystem itemSystem = CGameRoot.GetGameSystem<CItemSystem>();

				int num = _ResSystem.resRaider.GetCount();
				for (int i = 0; i < num; i++)
				{
					rr = _ResSystem.resRaider.GetRecordByIndex(i);

					if ( rr == null || 
						GetActiveDataByID(rr.iID) != null)
					{
						continue;
					}

					// The row's required item count is narrowed to short for the SoldierData
					// constructor.
					data = new SoldierData(rr.iID, rr.iActiveNeedItemID, (short)rr.iActiveNeedItemNum);
					data.CheckActiveCondition(_ResSystem,itemSystem);

					_inactiveList.Add(data);
				}
			}
			else
			{
				RefreshPieceCount();
			}

			return _inactiveList;
		}
		else
		{
			return null;
		}
	}

	public SoldierData GetActiveDataByIndex(int i)
	{
		if (_soldierList == null || i < 0 || i >= _soldierList.Count)
		{
			return null;
		}

		return _soldierList[i];
	}

	/// <summary>
	/// List.Find returns the first unit with this id. The result is null when there is no match or
	/// before InitializeData.
	/// </summary>
	public SoldierData GetActiveDataByID(int id)
	{
		if (_soldierList != null)
		{
			return _soldierList.Find( data => (data.id == id));
		}

		return null;
	}

	/// <summary>
	/// Sums fight over units whose stored tank equals tankId. For example, units with fight 120 and
	/// 80 on tank 7 give 200. Passing 0 sums the units held in the bag.
	/// </summary>
	public int GetFight(int tankId)
	{
		if (_soldierList == null)
		{
			return 0;
		}

		int fight = 0;
		for (int i = 0; i < _soldierList.Count; i++)
		{
			if (_soldierList[i].tank == tankId)
			{
				fight += _soldierList[i].fight;
			}
		}

		return fight;
	}

	/// <summary>
	/// Adds GetSoldierAttr of the requested type across every unit on the tank. It returns 0 when
	/// no unit matches or the list is null.
	/// </summary>
	public int GetPropertys(int tankId, cs.BASE_ATTR_TYPE type)
	{
		if (_soldierList == null)
		{
			return 0;
		}

		int tmpFight = 0;
		SoldierData data = null;
		for (int i = 0; i < _soldierList.Count; i++)
		{
			data = _soldierList[i];
			if (data.tank == tankId)
			{
				tmpFight += GetSoldierAttr(data, type);
			}
		}

		return tmpFight;
	}

	/// <summary>
	/// The three base stats are checked first. After that come the unit's three special slots, in
	/// order, and the first slot whose type matches supplies the value. If SpeicialPropertyTypes[1]
	/// equals type and [0] does not, special1 is returned. A type found nowhere yields 0.
	/// </summary>
	public int GetSoldierAttr(SoldierData sd, cs.BASE_ATTR_TYPE type)
	{
		if (sd == null)
		{
			return 0;
		}

		int tmpFight = 0;

		if (type == cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP)
		{
			tmpFight = sd.hp;
		}
		else if (type == cs.BASE_ATTR_TYPE.ATTR_TANK_ATK)
		{
			tmpFight = sd.attack;
		}
		else if (type == cs.BASE_ATTR_TYPE.ATTR_TANK_DEFEND)
		{
			tmpFight = sd.defence;
		}
		else if (sd.SpeicialPropertyTypes[0] == type)
		{
			tmpFight = sd.special0;
		}
		else if (sd.SpeicialPropertyTypes[1] == type)
		{
			tmpFight = sd.special1;
		}
		else if (sd.SpeicialPropertyTypes[2] == type)
		{
			tmpFight = sd.special2;
		}

		return tmpFight;
	}

	/// <summary>
	/// Does nothing until the inactive list exists. Each entry re-reads its piece count from the
	/// item system.
	/// </summary>
	public void RefreshPieceCount()
	{
		if (_inactiveList == null || _inactiveList.Count == 0)
		{
			return;
		}

		CItemSystem itemSystem = CGameRoot.GetGameSystem<CItemSystem>();
		for (int i = 0; i < _inactiveList.Count; i++)
		{
			_inactiveList[i].RefreshPieceCount(itemSystem);
		}
	}

	/// <summary>
	/// Refuses a non-positive id, an id that is already owned, or a call made while a request is
	/// pending. A true result means only that the packet was handed to the network.
	/// </summary>
	public bool SendActivateMessage(int id)
	{
		if (id <= 0)
		{
			return false;
		}

		SoldierData sData = null;
		if (_soldierList != null)
		{
			sData = _soldierList.Find((SoldierData data) => data.id == id);
		}
		if (sData != null)
		{
			return false;
		}

		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE);
		pkg.stRaider.stRaiderOpData.stCompose.iID = id;
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}

		return false;
	}

	/// <summary>
	/// The target goes into stItemA and the selected unit into stItemB. The response then reassigns
	/// both units by their ids. Nothing is validated locally except the pending flag.
	/// </summary>
	public bool SendEquipMessage(int selectedId, int selectedTank, int selectedPos, int targetId, int targetTank, int targetPos)
	{
		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_MOVE;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_MOVE);
		pkg.stRaider.stRaiderOpData.stMove.stItemA.iRaiderID = targetId;
		pkg.stRaider.stRaiderOpData.stMove.stItemA.iTankRoleID = targetTank;
		pkg.stRaider.stRaiderOpData.stMove.stItemA.bRaiderRole = (byte)targetPos;
		pkg.stRaider.stRaiderOpData.stMove.stItemB.iRaiderID = selectedId;
		pkg.stRaider.stRaiderOpData.stMove.stItemB.iTankRoleID = selectedTank;
		pkg.stRaider.stRaiderOpData.stMove.stItemB.bRaiderRole = (byte)selectedPos;
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}

		return false;
	}

	/// <summary>
	/// A quality above 10 is refused. Otherwise the packet carries the current value and that value
	/// plus one; for example quality 4 asks for 4 to 5.
	/// </summary>
	public bool SendUpgradeQualityMessage(int id)
	{
		SoldierData data = GetActiveDataByID(id);
		if (data == null || data.quality > 10)
		{
			return false;
		}

		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_RANK_UP;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_RANK_UP);
		pkg.stRaider.stRaiderOpData.stRankUp.iID = id;
		pkg.stRaider.stRaiderOpData.stRankUp.nBeforeValue = data.quality;
		pkg.stRaider.stRaiderOpData.stRankUp.nTargetValue = (short)(data.quality + 1);
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}

		return false;
	}

	/// <summary>
	/// A star above 5 is refused. Otherwise it asks for the current star plus one; for example star
	/// 2 sends before 2 and target 3.
	/// </summary>
	public bool SendUpgradeStarMessage(int id)
	{
		SoldierData data = GetActiveDataByID(id);
		if (data == null || data.star > 5)
		{
			return false;
		}

		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_STAR_UP;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_STAR_UP);
		pkg.stRaider.stRaiderOpData.stStarUp.iID = id;
		pkg.stRaider.stRaiderOpData.stStarUp.nBeforeValue = data.star;
		pkg.stRaider.stRaiderOpData.stStarUp.nTargetValue = (short)(data.star + 1);
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each item is sent by its resource id and count, with iInstID set to -1. At most
	/// astItemList.Length entries are copied, while nItemNum records items.Count.
	/// </summary>
	public bool SendUpgradeLevelMessage(int id, List<cs.ItemDB> items)
	{
		if (items == null || items.Count == 0)
		{
			return false;
		}

		SoldierData data = GetActiveDataByID(id);
		if (data == null)
		{
			return false;
		}

		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_LEVEL_UP;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_LEVEL_UP);
		pkg.stRaider.stRaiderOpData.stLevelUp.iID = id;
		pkg.stRaider.stRaiderOpData.stLevelUp.nItemNum = (short)items.Count;

		cs.CSItemID[] itemList = pkg.stRaider.stRaiderOpData.stLevelUp.astItemList;
		int num = itemList.Length;
		for (int i = 0; i < items.Count && i < num; i++)
		{
			itemList[i].iResID = items[i].iID;
			itemList[i].iInstID = -1;
			itemList[i].wNum = items[i].wNum;
		}
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The first argument goes into the packet's iID. The response looks up the owned unit by the
	/// iID it returns, and the lv and nextLv values are sent as given.
	/// </summary>
	public bool SendUpgradeSkillMessage(int tank, int skill, int lv, int nextLv)
	{
		if (_requestPending == true)
		{
			return false;
		}

		cs.CSCltPkgBody pkg = new cs.CSCltPkgBody();
		pkg.construct((long)cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP);
		pkg.stRaider.chOp = (sbyte)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_LEVEL_UP;
		pkg.stRaider.stRaiderOpData.construct((long)cs.CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_LEVEL_UP);
		pkg.stRaider.stRaiderOpData.stSkillLevelUp.iID = tank;
		pkg.stRaider.stRaiderOpData.stSkillLevelUp.iSkillID = skill;
		pkg.stRaider.stRaiderOpData.stSkillLevelUp.nBeforeValue = (short)lv;
		pkg.stRaider.stRaiderOpData.stSkillLevelUp.nTargetValue = (short)(nextLv);
		if (_Network.SendMsg(pkg, cs.CS_CMD_TYPE.CS_CMD_RAIDER_OP) == 0)
		{
			_requestPending = true;
			return true;
		}

		return false;
	}
	#endregion

	#region delegate

	/// <summary>
	/// eventValue is cast directly to CSSvrPkgBody. On an error code the pending flag is cleared, a
	/// message box is shown and no data changes. On success every branch, including the early break
	/// in compose, reaches the flag reset after the switch.
	/// </summary>
	private HandleEventReturns OnSvrResponse(EventBase eb)
	{
		cs.CSSvrPkgBody svrBody = (cs.CSSvrPkgBody)eb.eventValue;
		cs.CSRaiderOpS raiderSvr = svrBody.stRaider;

		bool operationSuc = (raiderSvr.wEno == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_SUCCESS);
		if (!operationSuc)
		{
			_requestPending = false;
			ReportError(raiderSvr.wEno);
			return HandleEventReturns.EVENT_CONTINUE;
		}

		SoldierData data = null;
		switch ((cs.CS_RAIDER_OP_TYPE)raiderSvr.chOp)
		{
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE:
				cs.CSRaiderComposeS composeSvr = raiderSvr.stRaiderOpData.stCompose;
				cs.CSItemID itemID = composeSvr.stItem;

				// Only an instance id above 0 is looked up in the bag. Otherwise compose changes
				// nothing locally and still clears the pending flag.
				if (itemID != null && itemID.iInstID > 0)
				{
					CItemSystem iSys = CGameRoot.GetGameSystem<CItemSystem>();
					cs.ItemDB itemDB = iSys.GetItemByInstID(itemID.iInstID);
					if (itemDB != null)
					{
						//移动数据
						data = this.ChangeList(itemDB.stItemSpecAttr.stRaiderAttr);
						if (data == null && itemDB.stItemSpecAttr.stRaiderAttr != null)
						{
							// The bag update may already have moved it out of the inactive list.
							data = this.GetActiveDataByID(itemDB.stItemSpecAttr.stRaiderAttr.iID);
						}

						//如果是新激活的坦克手，显示奇兵激活成功提示
						if (data == null)
						{
							// The unit is neither in the inactive list nor owned. The loot card, the
							// sound and the broadcast are all skipped.
							break;
						}
						
						//激活的是碎片，不要弹出提示界面
						if (composeSvr.bSource != 1)
						{
							// The card and the broadcast below use _cacheNewSoldierData, not data.
							// They depend on the CS_CMD_ITEM_CHG handler having cached the new
							// unit before this response is handled.
							ShowSoldierCardLootUI(_cacheNewSoldierData);
						}

						//播放音效
						AudioManager.instance.PlayEffectSoundByType(ClipType.TANKUNLOCK, false);

						//广播通知
						Messenger.Broadcast(NOTIFY_SOLDIER_ACTIVED, _cacheNewSoldierData);
					}
					else
					{
						// The bag has no item for the returned instance id, so the lists stay
						// unchanged.
						MessageBox.ShowBox(string.Empty, "服务器发生异常，激活失败，请重新登录游戏！");
					}
				}
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_MOVE:
				cs.CSRaiderMoveS moveSvr = raiderSvr.stRaiderOpData.stMove;
				// Units are matched by the raider ids the server returns, and each takes the tank
				// id and slot role from its side of the move. The tank system is then given both
				// new slot records.
				for (int i = 0; i < _soldierList.Count; i++)
				{
					if (_soldierList[i].id == moveSvr.stItemA.stRaider.iID)
					{
						_soldierList[i].tank = moveSvr.stItemA.iTankRoleID;
						_soldierList[i].role = moveSvr.stItemA.stRaider.chRaiderRole;
					}
					else if(_soldierList[i].id == moveSvr.stItemB.stRaider.iID)
					{
						_soldierList[i].tank = moveSvr.stItemB.iTankRoleID;
						_soldierList[i].role = moveSvr.stItemB.stRaider.chRaiderRole;
					}
				}

				//同步坦克数据
				CTankRoleSystem tSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
				tSys.UpdateRaiderData(moveSvr.stItemA.iTankRoleID, moveSvr.stItemA.stRaider, moveSvr.stItemB.iTankRoleID, moveSvr.stItemB.stRaider);

				//广播通知
				Messenger.Broadcast(NOTIFY_SOLDIER_EQUIPED);
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_STAR_UP:
				cs.CSRaiderUpS starSvr = raiderSvr.stRaiderOpData.stStarUp;

				// Local state changes only when the target is above the before value. The star is
				// set before CalculateProperties so the recalculation sees the new value.
				if (starSvr.nBeforeValue < starSvr.nTargetValue)
				{

					data = GetActiveDataByID(starSvr.iID);

					if (data != null)
					{
						//播放音效
						AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC,false);

						data.star = (sbyte)starSvr.nTargetValue;
						data.CalculateProperties(_ResSystem);

						//下传进坦克数据
						SyncInnerData(data.tank, data.id, data.star, -1, -1, -1);

						//广播通知
						Messenger.Broadcast(NOTIFY_SOLDIER_STARUP, data);
					}
				}
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_RANK_UP:
				// Reuses starSvr, since the rank payload has the same type as the star payload.
				starSvr = raiderSvr.stRaiderOpData.stRankUp;

				if (starSvr.nBeforeValue < starSvr.nTargetValue)
				{

					data = GetActiveDataByID(starSvr.iID);

					if (data != null)
					{
						//播放音效
						AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC,false);

						data.quality = (sbyte)starSvr.nTargetValue;
						data.CalculateProperties(_ResSystem);

						//下传进坦克数据
						SyncInnerData(data.tank, data.id, -1, data.quality, -1, -1);

						//广播通知
						Messenger.Broadcast(NOTIFY_SOLDIER_QUALITYUP, data);
					}
				}
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_LEVEL_UP:
				cs.CSRaiderLevelUpS levelSvr = raiderSvr.stRaiderOpData.stLevelUp;

				data = GetActiveDataByID(levelSvr.iID);

				if (data != null)
				{
					//播放音效
					AudioManager.instance.PlayEffectSoundByType(ClipType.LEVELUP,false);

					// The unit's exp and level are set from the server's xp and target level, and
					// the results are pushed into the tank or bag record.
					data.RefreshExp(_ResSystem, levelSvr.iXp, levelSvr.nTargetValue);

					//下传进坦克数据
					SyncInnerData(data.tank, data.id, -1, -1, data.exp, data.level);

					//广播通知
					Messenger.Broadcast(NOTIFY_SOLDIER_LEVELUP, data);
				}
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_ACTIVE:
				cs.CSRaiderSkillActiveS skActiveSvr = raiderSvr.stRaiderOpData.stSkillActive;
				if (skActiveSvr != null)
				{
					data = GetActiveDataByID(skActiveSvr.iID);
					if (data != null)
					{
						data.RefreshSkill(skActiveSvr.iSkillId, skActiveSvr.nLevel);

						//更新数据库数据
						cs.RaiderDB raiderDB = this.FindRadierDB(data.tank, data.id);
						// Appends at index bSkillNum. For example, with an array of 4 and
						// bSkillNum 2, slot 2 is written and the count becomes 3. At bSkillNum 3
						// the condition fails, so no record is written and SKILLGET is not
						// broadcast.
						if (raiderDB != null && raiderDB.bSkillNum + 1 < raiderDB.astSkill.Length)
						{
							cs.SkillDB skillDB = raiderDB.astSkill[raiderDB.bSkillNum];
							skillDB.iID = skActiveSvr.iSkillId;
							skillDB.nLevel = skActiveSvr.nLevel;
							raiderDB.bSkillNum++;

							Messenger.Broadcast(NOTIFY_SOLDIER_SKILLGET, skillDB);
						}
					}
				}
				break;
			case cs.CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_LEVEL_UP:
				cs.CSRaiderSkillLevelUpS skLevelUpSvr = raiderSvr.stRaiderOpData.stSkillLevelUp;
				if (skLevelUpSvr != null)
				{
					data = GetActiveDataByID(skLevelUpSvr.iID);
					if (data != null)
					{
						data.RefreshSkill(skLevelUpSvr.iSkillID, skLevelUpSvr.nTargetValue);

						//更新数据库数据
						cs.RaiderDB raiderDB = this.FindRadierDB(data.tank, data.id);
						if (raiderDB != null)
						{
							// Only the first bSkillNum slots are searched, and the first slot with
							// the skill id is updated. SKILLUP below is broadcast even when the
							// unit was not found.
							for (int i = 0; i < raiderDB.bSkillNum; i++)
							{
								if (raiderDB.astSkill[i].iID == skLevelUpSvr.iSkillID)
								{
									raiderDB.astSkill[i].nLevel = skLevelUpSvr.nTargetValue;
									break;
								}
							}
						}
					}

					//广播通知
					Messenger.Broadcast(NOTIFY_SOLDIER_SKILLUP, skLevelUpSvr.iID, skLevelUpSvr.iSkillID);
				}
				break;
			default:
				break;
		}

		// Cleared on every successful response, whatever the operation type, so the next Send call
		// can proceed.
		_requestPending = false;

		return HandleEventReturns.EVENT_CONTINUE;
	}

	/// <summary>
	/// Acts only on a successful BATTLE_END. Each raider in the returned tank that is owned gets
	/// its xp and level refreshed. The record is synced using the battle tank's id, not the unit's
	/// stored tank.
	/// </summary>
	private HandleEventReturns OnBattleEnd(EventBase eb)
	{
		cs.CSSvrPkgBody svrBody = eb.eventValue as cs.CSSvrPkgBody;
		if (svrBody == null)
		{
			return HandleEventReturns.EVENT_CONTINUE;
		}

		cs.CSBattleS battle = svrBody.stBattle;
		if (battle.nEno == 0 && battle.chOp == (byte)cs.BATTLE_CMD_TYPE.BATTLE_END)
		{
			ResCtrlSystem resSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
			cs.TankRoleDB role = battle.stBattleData.stBattleEnd.stTankRole;
			SoldierData data = null;
			if (role != null)
			{
				for (int i = 0; i < role.bRaiderNum && i < role.astRaiderList.Length; i++)
				{
					if (role.astRaiderList[i] == null)
					{
						continue;
					}

					data = GetActiveDataByID(role.astRaiderList[i].iID);
					if (data == null)
					{
						continue;
					}

					data.RefreshExp(resSys, role.astRaiderList[i].iXp, role.astRaiderList[i].nLevel);

					//下传进坦克数据
					SyncInnerData(role.iID, role.astRaiderList[i].iID, -1, -1, role.astRaiderList[i].iXp, role.astRaiderList[i].nLevel);
				}
			}
		}
		return HandleEventReturns.EVENT_CONTINUE;
	}

	private HandleEventReturns OnBagChanged(EventBase eb)
	{
		cs.CSSvrPkgBody svrBody = eb.eventValue as cs.CSSvrPkgBody;
		if (svrBody == null)
		{
			return HandleEventReturns.EVENT_CONTINUE;
		}

		cs.CSItemChgS itemChg = svrBody.stItemChg;
		// Only change type 1 with no error is handled. Raider items already owned are skipped, so
		// a repeated notice does not duplicate a unit.
		if (itemChg.nEno == 0 && itemChg.iType == 1)
		{
			for (int i = 0; i < itemChg.iNum; i++)
			{
				if (itemChg.astItems[i].chItemType != (byte)cs.ITEM_CTEGORY.ITEM_RAIDER)
				{
					continue;
				}

				if(GetActiveDataByID(itemChg.astItems[i].iID) != null)
				{
					continue;
				}

				// New bag units get tank 0. Removing them from the inactive list keeps an id from
				// appearing in both lists.
				SoldierData data = new SoldierData(itemChg.astItems[i].stItemSpecAttr.stRaiderAttr, 0);
				data.CalculateProperties(_ResSystem);
				_soldierList.Add(data);
				if (_inactiveList != null)
				{
					_inactiveList.RemoveAll(d => d.id == data.id);
				}

				// When one change adds several raiders, only the last one remains cached.
				_cacheNewSoldierData = data;
			}
		}

		return HandleEventReturns.EVENT_CONTINUE;
	}

	private HandleEventReturns OnReLogin(EventBase eb)
	{
		// Clears the flag after a reconnect, since a response to a request sent before it may
		// never be handled.
		this._requestPending = false;
		return HandleEventReturns.EVENT_CONTINUE;
	}

	#endregion

	#region private functions

	/// <summary>
	/// Moves the first inactive entry with the server's id into the owned list. It copies the
	/// server data in and recalculates properties only when the id is not already owned. The entry
	/// is returned either way. The result is null when the inactive list was never built or holds
	/// no such id.
	/// </summary>
	private SoldierData ChangeList(cs.RaiderDB rdb)
	{
		if (_inactiveList == null || rdb == null)
		{
			return null;
		}

		int count = _inactiveList.Count;
		SoldierData tmpData = null;
		for (int i = 0; i < count; i++)
		{
			tmpData = _inactiveList[i];
			if (tmpData.id == rdb.iID)
			{
				_inactiveList.RemoveAt(i);

				if (this.GetActiveDataByID(rdb.iID) == null)
				{
					_soldierList.Add(tmpData);
					tmpData.CopyFromSvrData(rdb);
					tmpData.CalculateProperties(_ResSystem);
				}

				return tmpData;
			}
		}

		return null;
	}

	private void SyncInnerData(int tankId, int raiderId, int star, int quality, int exp, int level)
	{
		cs.RaiderDB rdb = this.FindRadierDB(tankId, raiderId);
		if (rdb != null)
		{
			// Each field is written only when its value is above 0. For example, star 3 with the
			// others at -1 updates chStar alone. An exp of 0 is never written.
			if (star > 0)
			{
				rdb.chStar = (sbyte)star;
			}
			if (quality > 0)
			{
				rdb.chRank = (sbyte)quality;
			}
			if (exp > 0)
			{
				rdb.iXp = exp;
			}
			if (level > 0)
			{
				rdb.nLevel = (short)level;
			}
		}
		else
		{
			Debug.LogException(new Exception("数据异常，没有找到对应的奇兵 " + raiderId));
		}
	}

	/// <summary>
	/// A tankId above 0 searches that tank's slots, and anything else reads the bag item with that
	/// id. A tank that has no slot with this id returns null.
	/// </summary>
	private cs.RaiderDB FindRadierDB(int tankId, int raiderId)
	{
		cs.RaiderDB rdb = null;
		// A positive id means the unit sits in a tank slot. Only the first bRaiderNum slots of
		// that tank are searched.
		if (tankId > 0)
		{
			CTankRoleSystem tSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
			cs.TankRoleDB tDB = tSys.GetTankRoleInfoByID(tankId);
			for (int i = 0; i < tDB.bRaiderNum; i++)
			{
				rdb = tDB.astRaiderList[i];
				if (rdb.iID == raiderId)
				{
					return rdb;
				}
			}
		}
		else
		{
			// Tank 0 or a negative tank means a bag unit. The item is looked up by the raider id
			// and its raider attributes are returned.
			CItemSystem iSys = CGameRoot.GetGameSystem<CItemSystem>();
			cs.ItemDB iDB = iSys.GetItemDBByID(raiderId);
			rdb = iDB != null ? iDB.stItemSpecAttr.stRaiderAttr : null;
			return rdb;
		}

		return null;
	}

	private void ShowSoldierCardLootUI(SoldierData sd)
	{
		// A null unit means no bag change cached a new raider. The error is logged and no panel is
		// opened.
		if (sd == null)
		{
			Debug.LogError("收到了奇兵激活协议，但是没有更新背包，看看是不是协议不一致了");
			return;
		}

		GameObject panel = GUIControl.instance.ShowGUI(GUIState.GETWHOLECARD);
		WholeCardLoot wcLoot = panel.GetComponent<WholeCardLoot>();
		if (wcLoot != null)
		{
			// The card is given the unit's id, quality and star. If the opened panel lacks a
			// WholeCardLoot component, nothing more happens.
			wcLoot.ActiveSoldier(sd.id, sd.quality, sd.star);
		}
	}

	private void ReportError(UInt16 errNo)
	{
		// Five known codes get their own text. Any other code keeps this prefix with the number
		// appended, so code 42 shows the prefix followed by 42.
		string errMsg = "未知错误 - ";

		if (errNo == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_RAIDER_COMPOSED)
		{
			errMsg = "该奇兵已经激活过了";
		}
		else if (errNo == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_RAIDER_PIECE_NOT_ENOUGH)
		{
			errMsg = "没有足够的碎片来激活";
		}
		else if (errNo == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_RAIDER_NOT_EXIST)
		{
			errMsg = "您尚未拥有此奇兵";
		}
		else if (errNo == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_TANK_ROLE_LOCK)
		{
			errMsg = "无法移动此奇兵";
		}
		else if (errNo == (UInt16)cs.SERVER_NOTIFY_ERR_NO.EC_NO_ENOUGH_GOLD)
		{
			errMsg = "金币不足，无法完成指定操作";
		}
		else
		{
			errMsg += errNo;
		}

		MessageBox.ShowBox(string.Empty, errMsg);
	}
	#endregion

	#region property

	/// <summary>
	/// Reads 0 before InitializeData, otherwise the count of owned units including those added
	/// later.
	/// </summary>
	public int ActiveSoldierNum
	{
		get
		{
			return _soldierList == null ? 0 : _soldierList.Count;
		}
	}
	#endregion
}
