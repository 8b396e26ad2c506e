/*
 * Shows the five soldier slots of one tank and lets the player inspect, replace or upgrade the
 * soldier in each. RerefeshContent loads the tank into _tank, then CalculateFight and
 * ShowSoldiersInfo draw the total fight value and every slot. Messenger events redraw all slots
 * after an equip, or only the changed slot after a level, quality or star change. Slots 0–2 carry
 * special attributes in Specials, while slot 3 drives LeftSkills and slot 4 drives RightSkills.
 * _slot holds the slot whose select popup is open, or -1; ClickSlot, HideSelectPanel and
 * OnReplaceSoldier read and reset it.
 */
using UnityEngine;
using cs;

public class SoldierEquipPanel : MonoBehaviour
{
	private const string SPRITE_NAME_ADD = "CM_jiahao";
	/// <summary>
	/// CheckClickLockedSlot treats a slot as locked only by its flag showing this sprite name, so
	/// the flag sprite is the lock state.
	/// </summary>
	private const string SPRITE_NAME_LOCK = "Perp_suo";
	public UILabel LbTankName;
	public UILabel LbFight;
	/// <summary>
	/// Indexed by slot; the range checks in ShowSoldierSelector, ShowUpgrade and OnReplaceSoldier
	/// accept slots 0–4.
	/// </summary>
	public SoldierIcon[] Soldiers;
	public UISprite[] SlotFlags;
	/// <summary>
	/// One entry per inner slot 0–2; SetProperty and Reset are given the 1-based slot number.
	/// </summary>
	public SoldierSpecialAttrs[] Specials;
	/// <summary>
	/// Four icons for the soldier in slot 3; RightSkills plays the same role for slot 4.
	/// </summary>
	public SoldierSkillIcon[] LeftSkills;
	public SoldierSkillIcon[] RightSkills;
	public UIPanel PanelSelectSolider;
	public UIPanel PanelSelectSkill1;
	public UIPanel PanelSelectSkill2;
	
	/// <summary>
	/// Tank whose slots are shown. It is null until RerefeshContent finds a record, and handlers
	/// that need it return early while it is null.
	/// </summary>
	private cs.TankRoleDB _tank;
	/// <summary>
	/// Slot whose select popup is open, or that was last picked for a new soldier; -1 means none.
	/// </summary>
	private int _slot;

	// Use this for initialization
	void Awake()
	{
		_tank = null;
		_slot = -1;
	
		// Listeners are added in Awake and never removed, so each instance registers once for its
		// lifetime.
		Messenger.AddListener("SoldierEquipped", onSoldierEquipped);
		Messenger.AddListener<SoldierData>("SoldierLevelUp", onSoldierUpdated);
		Messenger.AddListener<SoldierData>("SoldierQualityUp", onSoldierUpdated);
		Messenger.AddListener<SoldierData>("SoldierStarUp", onSoldierUpdated);
	}
	
	void OnEnable()
	{
		_slot = -1;
		// LockInnerSlots sets SoldierID to 0 on unlocked inner slots, so ShowSoldiersInfo (through
		// RerefeshContent or onSoldierEquipped) must run afterwards to fill them again.
		LockInnerSlots();
		
		// Popups left open when the panel was disabled are closed, matching the cleared _slot.
		NGUITools.SetActive(PanelSelectSolider.gameObject, false);
		NGUITools.SetActive(PanelSelectSkill1.gameObject, false);
		NGUITools.SetActive(PanelSelectSkill2.gameObject, false);
	}
	
	/// <summary>
	/// An unknown tank id leaves the panel and _tank as they were. Otherwise the title gets the
	/// configured name plus a rank suffix, coloured by rank.
	/// </summary>
	public void RerefeshContent(int tankId)
	{
		CTankRoleSystem sys = CGameRoot.GetGameSystem<CTankRoleSystem>();
		cs.TankRoleDB tank = sys.GetTankRoleInfoByID(tankId);
		if (tank == null)
		{
			return;
		}
		_tank = tank;
		
		string name = string.Empty;
		ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
		// rec is used without a null check, so the config table needs an entry for every tank id
		// the role system returns.
		conf.ResTankRole rec = res.resTankRole.GetRecord(tankId);
		name = Common.UTF8ByteToString(rec.szName);
		LbTankName.text = name + CItemSystem.GetColorSubRank(tank.chRank);
		LbTankName.color = CItemSystem.GetColorByRank(tank.chRank);
		
		CalculateFight(tank);
		
		ShowSoldiersInfo();
		
	}
	
	/// <summary>
	/// For each slot i it searches the raider list for the raider whose chRaiderRole is i + 1, so
	/// roles are 1-based slot numbers. For example, a raider with role 4 fills slot 3 and the left
	/// skill column.
	/// </summary>
	void ShowSoldiersInfo()
	{
		CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
		
		SoldierData data = null;
		bool containsSoldier = false;
		for (int i = 0; i < Soldiers.Length; i++)
		{
			containsSoldier = false;
			for (int j = 0; j < _tank.bRaiderNum; j++)
			{
				if (_tank.astRaiderList[j].chRaiderRole == i + 1)
				{
					// A raider without active data is skipped, so the slot is shown as empty.
					data = sys.GetActiveDataByID(_tank.astRaiderList[j].iID);
					if (data == null)
					{
						continue;
					}
					containsSoldier = true;
					Soldiers[i].SoldierID = data.id;
					// An empty flag sprite shows no add or lock marker over a filled slot, and the
					// collider stays on so the slot remains clickable.
					SlotFlags[i].spriteName = string.Empty;
					SlotFlags[i].collider.enabled = true;
					if (i < 3)
					{
						cs.BASE_ATTR_TYPE[] ts = data.SpeicialPropertyTypes;
						// The three special attribute types pair up in order with special0,
						// special1 and special2.
						Specials[i].SetProperty(i + 1, ts[0], data.special0, ts[1], data.special1, ts[2], data.special2);
					}
					else
					{
						SoldierSkillIcon[] skilltemplate = i == 3 ? LeftSkills : RightSkills;
						// Every icon is shown. A skill that is missing or at level 0 gets SkillID
						// -1, which SoldierSkillIcon draws with its lock icon.
						for (int k = 0; k < 4; k++ )
						{
                        	NGUITools.SetActive(skilltemplate[k].gameObject, true);
							if (data.skills != null && data.skills[k] != null && data.skills[k].nLevel > 0)
							{
								skilltemplate[k].SkillID = data.skills[k].iID;
								skilltemplate[k].Level = data.skills[k].nLevel;
							}
							else
							{
								skilltemplate[k].SkillID = -1;
								skilltemplate[k].Level = 0;
							}
						}
					}
				}
			}
			
			// An empty inner slot keeps its flag as LockInnerSlots or an earlier fill left it. An
			// empty outer slot always gets the add sprite, and its skill column is hidden.
			if (!containsSoldier)
			{
				if (i < 3)
				{
					Soldiers[i].SoldierID = 0;
					Specials[i].Reset(i + 1);
				}
				else
				{
					Soldiers[i].SoldierID = 0;
					SlotFlags[i].spriteName = SPRITE_NAME_ADD;
					SlotFlags[i].collider.enabled = true;
					for (int j = 0; j < 4; j++)
					{
						if (i == 3)
						{
							NGUITools.SetActive(LeftSkills[j].gameObject, false);
						}
						else
						{
							NGUITools.SetActive(RightSkills[j].gameObject, false);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sums fight over the raiders that have active data and skips the others. For example, fights
	/// of 120 and 80 plus one raider without data show 200.
	/// </summary>
	void CalculateFight(cs.TankRoleDB tankRoleDB)
	{
		CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
		int fight = 0;
		SoldierData data = null;
		for (int i = 0; i < tankRoleDB.bRaiderNum; i++)
		{
			data = sys.GetActiveDataByID(tankRoleDB.astRaiderList[i].iID);
			if (data == null)
			{
				continue;
			}
			fight += data.fight;
		}
		
		LbFight.text = fight.ToString();
	}

	// Click events
	#region Click events
	public void OnClickSlot1()
	{
		ClickSlot(0);
	}
	
	public void OnClickSlot2()
	{
		ClickSlot(1);
	}
	
	public void OnClickSlot3()
	{
		ClickSlot(2);
	}
	
	public void OnClickSlot4()
	{
		ClickSlot(3);
	}
	
	public void OnClickSlot5()
	{
		ClickSlot(4);
	}
	
	public void OnClickSkillLeft1()
	{
		ShowSkillPanel(true, 0);
	}
	
	public void OnClickSkillLeft2()
	{
		ShowSkillPanel(true, 1);
	}
	
	public void OnClickSkillLeft3()
	{
		ShowSkillPanel(true, 2);
	}
	
	public void OnClickSkillLeft4()
	{
		ShowSkillPanel(true, 3);
	}
	
	public void OnClickSkillRight1()
	{
		ShowSkillPanel(false, 0);
	}
	
	public void OnClickSkillRight2()
	{
		ShowSkillPanel(false, 1);
	}
	
	public void OnClickSkillRight3()
	{
		ShowSkillPanel(false, 2);
	}
	
	public void OnClickSkillRight4()
	{
		ShowSkillPanel(false, 3);
	}
	#endregion // Click events

	// Click events
	public void OnClickChangeSoldier()
	{
		HideSelectPanel();
		ShowSoldierSelector(_slot);
	}
	
	public void OnClickUpgradeSoldier()
	{
		HideSelectPanel();
		
		ShowUpgrade(_slot);
	}
	
	// Actions
	void ClickSlot(int index)
	{
		if (Soldiers[index].SoldierID == 0)
		{
			if (CheckClickLockedSlot(index))
			{
				return;
			}
			
			ShowSoldierSelector(index);
			_slot = index;
		}
		else
		{
			// Child names are 1-based, so index 0 looks up "Soldier Item 1". If that child is
			// absent, the click does nothing.
			Transform item = this.transform.FindChild("Soldier Item " + (index + 1));
			if (item == null)
			{
				return;
			}
			
			// Before the popup moves, the previously selected slot gets its specials or skill
			// icons back, because they were hidden when it was selected.
			if (PanelSelectSolider.gameObject.activeInHierarchy)
			{
				if (_slot != -1)
				{
					if (_slot < 3)
					{
						Specials[_slot].Show();	
					}
					else
					{
						for (int i = 0; i < 4; i++)
						{
							if (_slot == 3)
							{
								NGUITools.SetActive(LeftSkills[i].gameObject, true);
							}
							else
							{
								NGUITools.SetActive(RightSkills[i].gameObject, true);
							}
						}
					}
				}
				
				if (index == _slot)
				{
					NGUITools.SetActive(PanelSelectSolider.gameObject, false);
					_slot = -1;
					
					return;
				}
			}
			
			NGUITools.SetActive(PanelSelectSolider.gameObject, true);
			_slot = index;
			
			Transform ts = PanelSelectSolider.transform.FindChild("hilight");
			if (ts != null)
			{
				Vector3 pos = item.localPosition;
				// For inner slots the popup sits 3 units below the item. The highlight is turned
				// 180 degrees about y only for slot 3.
				pos.y -= index < 3 ? 3.0f : 0.0f;
				PanelSelectSolider.transform.localPosition = pos;
				
				ts.localEulerAngles = new Vector3(0.0f, index == 3 ? 180.0f : 0.0f, 0.0f);
			}

			// The selected slot's specials or skill icons stay hidden until HideSelectPanel or
			// another ClickSlot shows them again.
			if (_slot < 3)
			{
				Specials[_slot].Hide();	
			}
			else
			{
				for (int i = 0; i < 4; i++)
				{
					if (_slot == 3)
					{
						NGUITools.SetActive(LeftSkills[i].gameObject, false);
					}
					else
					{
						NGUITools.SetActive(RightSkills[i].gameObject, false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Icons with SkillID 0 or -1 (empty or locked) open nothing, and neither does a skill without
	/// a config record. The popup shows the record name, Common.GetSkillFunDesc for the icon's id
	/// and level, and the record description, and it is placed on the clicked icon.
	/// </summary>
	void ShowSkillPanel(bool left, int index)
	{
		ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
		
		if (left)
		{
			SoldierSkillIcon icon = LeftSkills[index].GetComponent<SoldierSkillIcon>();
			if (icon == null || icon.SkillID <= 0)
			{
				return;
			}
			conf.ResSkill rec = res.resSkill.GetRecord(icon.SkillID);
			if (rec != null)
			{
				UILabel lb = PanelSelectSkill1.transform.FindChild("name").GetComponent<UILabel>();
				lb.text = Common.UTF8ByteToString(rec.szName);
				lb = PanelSelectSkill1.transform.FindChild("desc 1").GetComponent<UILabel>();
				// icon.Level is parsed back from the level label's text, so it is -1 when that
				// label holds no "Lv." number.
				lb.text = Common.GetSkillFunDesc(icon.SkillID, icon.Level);
				lb = PanelSelectSkill1.transform.FindChild("desc 2").GetComponent<UILabel>();
				lb.text = Common.UTF8ByteToString(rec.szDesc);
				
				PanelSelectSkill1.transform.position = LeftSkills[index].transform.position;
				NGUITools.SetActive(PanelSelectSkill1.gameObject, true);
			}
		}
		else
		{
			SoldierSkillIcon icon = RightSkills[index].GetComponent<SoldierSkillIcon>();
			if (icon == null || icon.SkillID <= 0)
			{
				return;
			}
			conf.ResSkill rec = res.resSkill.GetRecord(icon.SkillID);
			if (rec != null)
			{
				UILabel lb = PanelSelectSkill2.transform.FindChild("name").GetComponent<UILabel>();
				lb.text = Common.UTF8ByteToString(rec.szName);
				lb = PanelSelectSkill2.transform.FindChild("desc 1").GetComponent<UILabel>();
				lb.text = Common.GetSkillFunDesc(icon.SkillID, icon.Level);
				lb = PanelSelectSkill2.transform.FindChild("desc 2").GetComponent<UILabel>();
				lb.text = Common.UTF8ByteToString(rec.szDesc);
				
				// set position
				PanelSelectSkill2.transform.position = RightSkills[index].transform.position;
				NGUITools.SetActive(PanelSelectSkill2.gameObject, true);
			}
		}
	}
	
	/// <summary>
	/// Requires _slot &gt;= 0: with -1 it indexes Specials out of range.
	/// </summary>
	void HideSelectPanel()
	{
		NGUITools.SetActive(PanelSelectSolider.gameObject, false);
		if (_slot < 3)
		{
			Specials[_slot].Show();	
		}
		else
		{
			for (int i = 0; i < 4; i++)
			{
				if (_slot == 3)
				{
					NGUITools.SetActive(LeftSkills[i].gameObject, true);
				}
				else
				{
					NGUITools.SetActive(RightSkills[i].gameObject, true);
				}
			}
		}
	}
	
	/// <summary>
	/// ComparedTarget gets the soldier already in the slot, or 0 when the slot is empty or outside
	/// 0–4 (such as -1).
	/// </summary>
	void ShowSoldierSelector(int slot)
	{
		if (_tank == null)
		{
			return;
		}
		
		GameObject go = GUIControl.instance.ShowGUI(GUIState.SOLDIERSELECT, true);
		if (go != null)
		{
			SoldiersPanel panel = go.GetComponent<SoldiersPanel>();
			if (panel != null)
			{
				int id = 0;
				if (slot >= 0 && slot <= 4)
				{
					id = Soldiers[slot].SoldierID;
				}
				
				panel.ComparedTarget = id;
			}
		}
	}
	
	/// <summary>
	/// Only a filled slot in 0–4 opens the upgrade GUI, which receives the soldier's active data
	/// and the tank id.
	/// </summary>
	void ShowUpgrade(int slot)
	{
		int id = 0;
		if (slot >= 0 && slot < 5)
		{
			id = Soldiers[slot].SoldierID;
		}
		
		if (id <= 0)
		{
			return;
		}
		
		GameObject go = GUIControl.instance.ShowGUI(GUIState.SOLDIERUPGRADE, true);
		SoldierUpgradePanel panel = go.GetComponent<SoldierUpgradePanel>();
		if (panel != null)
		{
			CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
			SoldierData data = sys.GetActiveDataByID(id);
			panel.RefreshContent(data);
			panel.ScrollInTank = _tank.iID;
		}
	}
	
	/// <summary>
	/// Equips selected into _slot of _tank by sending a request with the soldier's current tank and
	/// role, the id it replaces (0 if the slot is empty) and the 1-based target slot. Picking the
	/// soldier already in the slot does nothing. Slots are not redrawn here; that happens in
	/// onSoldierEquipped when "SoldierEquipped" is raised.
	/// </summary>
	void OnReplaceSoldier(SoldierData selected)
	{
		if (selected == null)
		{
			return;
		}
		
        //发送消息
		// 上阵
		if (_tank == null || _slot < 0 || _slot > 4)
		{
			return;
		}
		
		int originId = Soldiers[_slot].SoldierID;
		if (originId == selected.id)
		{
			return;
		}
		CSoldierSystem soldierSys = CGameRoot.GetGameSystem<CSoldierSystem>();
		if (soldierSys != null)
		{
			if (!soldierSys.SendEquipMessage(selected.id, selected.tank, selected.role, originId, _tank.iID, _slot + 1))
            {
                // A false return from SendEquipMessage only shows a message box; the popup is
                // still closed and _slot cleared below.
                MessageBox.ShowBox(string.Empty, "发送消息失败，请稍后再试");
			}
		}
		HideSelectPanel();
		_slot = -1;
	}
	
	void onSoldierEquipped()
	{
		if (_tank == null)
		{
			return;
		}
	
		CalculateFight(_tank);
		ShowSoldiersInfo();
	}	
	
	/// <summary>
	/// Redraws only the slot holding sd, found by matching the raider id and turning its 1-based
	/// role into an index, then recalculates fight. Unlike ShowSoldiersInfo, skills that are
	/// missing or at level 0 are left as they were. A soldier not in this tank changes nothing.
	/// </summary>
	void onSoldierUpdated(SoldierData sd)
	{
		if (_tank == null || sd == null)
		{
			return;
		}
		
		int index = 0;
		bool fightChange = false;
		for (int i = 0; i < _tank.bRaiderNum; i++)
		{
			index = _tank.astRaiderList[i].chRaiderRole - 1;
			if (_tank.astRaiderList[i].iID == sd.id && index >= 0)
			{
				// SetByData is called directly because setting SoldierID to the id it already
				// holds returns without a redraw.
				Soldiers[index].SetByData(sd);
				if (index < 3)
				{
					cs.BASE_ATTR_TYPE[] ts = sd.SpeicialPropertyTypes;
					Specials[index].SetProperty(index + 1, ts[0], sd.special0, ts[1], sd.special1, ts[2], sd.special2);
				}
				else
				{
					SoldierSkillIcon[] skilltemplate = index == 3 ? LeftSkills : RightSkills;
					for (int j = 0; j < 4; j++)
					{
						if (sd.skills != null && sd.skills[j] != null && sd.skills[j].nLevel > 0)
						{
							skilltemplate[j].SkillID = sd.skills[j].iID;
							skilltemplate[j].Level = sd.skills[j].nLevel;
						}
					}
				}
				
				fightChange = true;
				break;
			}
		}
		
		if (fightChange)
		{
			CalculateFight(_tank);
		}
	}
	
	/// <summary>
	/// Each inner slot unlocks at its own player level: slot 1 at 30, slot 0 at 40, slot 2 at 50.
	/// An unlocked slot is emptied and gets the add sprite with its labels shown; a locked slot
	/// gets the lock sprite with its labels hidden.
	/// </summary>
	void LockInnerSlots()
	{
		CPlayerSystem player = CGameRoot.GetGameSystem<CPlayerSystem>();
		if (player.roleData.iLevel >= 30)
		{
			Soldiers[1].SoldierID = 0;
			SlotFlags[1].spriteName = SPRITE_NAME_ADD;
			
			HideProperties(Soldiers[1].transform.parent, false);
		}
		else
		{
			SlotFlags[1].spriteName = SPRITE_NAME_LOCK;
			HideProperties(Soldiers[1].transform.parent, true);
		}
		
		if (player.roleData.iLevel >= 40)
		{
			Soldiers[0].SoldierID = 0;
			SlotFlags[0].spriteName = SPRITE_NAME_ADD;
			HideProperties(Soldiers[0].transform.parent, false);
		}
		else
		{
			SlotFlags[0].spriteName = SPRITE_NAME_LOCK;
			HideProperties(Soldiers[0].transform.parent, true);
		}
		
		if (player.roleData.iLevel >= 50)
		{
			Soldiers[2].SoldierID = 0;
			SlotFlags[2].spriteName = SPRITE_NAME_ADD;
			HideProperties(Soldiers[2].transform.parent, false);
		}
		else
		{
			SlotFlags[2].spriteName = SPRITE_NAME_LOCK;
			HideProperties(Soldiers[2].transform.parent, true);
		}
	}
	
	/// <summary>
	/// Only slots 0–2 can be locked. notices is indexed by slot, so its entries follow slot order,
	/// not the order of unlock levels.
	/// </summary>
	bool CheckClickLockedSlot(int index)
	{
		if (index >= 0 && index < 3)
		{
			if (SlotFlags[index].spriteName == SPRITE_NAME_LOCK)
			{
				string[] notices = { "指挥官等级达到40级才能解锁", "指挥官等级达到30级才能解锁", "指挥官等级达到50级才能解锁"};
				SysNotice.instance.AddNotice(notices[index]);
				
				return true;
			}
			
			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// When flag is true it hides every direct child of item, and when false it shows them, except
	/// children named "BG" and "Photo Icon", which stay as they are.
	/// </summary>
	void HideProperties(Transform item, bool flag)
	{
		Transform label = null;
		for (int i = 0; i < item.childCount; i++)
		{
			label = item.GetChild(i);
			if (label.name == "BG" || label.name == "Photo Icon")
			{
				continue;
			}
			
			NGUITools.SetActive(label.gameObject, !flag);
		}
	}
}
