/*
 * Lets the player feed tank experience cards to one tank role and previews the resulting level
 * before the request is sent. UpdateUI loads the tank's stored level and experience, lists every
 * owned item whose first function grants tank experience, and resets the selection. Clicks on a
 * cell or its corner add or remove one card in _selected, AutoSelect fills it from the grid, and
 * each change recomputes the total experience and calls RefreshLevel to redraw the progress bar,
 * level text and attribute comparison. OnClickUpgrade sends _selected to CTankRoleSystem, and the
 * TankRoleLevelUp message brings the server result back through OnSvrLevelUp into UpdateUI.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using conf;

public class TankRoleUpgradePanel : MonoBehaviour
{
	public UILabel LbEmpty;
	public UILabel LbProgress;
	public UILabel LbLvProgress;
	public UISlider Progress;
	public UIButton BtnUpgrade;
	public UIButton BtnAuto;
	public UIGridEx StuffList;
	public GameObject PrefabStuffCell;

	public UIAttrListEx AttrList;

	/// <summary>
	/// True while nothing is selected, so the auto button means select; CheckSelection keeps it in
	/// step with _selected.
	/// </summary>
	private bool _autoMode = false;
	/// <summary>
	/// Pending cards: iID is the item, wNum how many, and dwInstID holds the experience one card
	/// grants (the first item function's iFuncParam1), so the total gain is the sum of wNum times
	/// dwInstID.
	/// </summary>
	private List<ItemDB> _selected = new List<ItemDB>();
	int _id;
	/// <summary>
	/// RefreshLevel treats _exp as progress toward level _level + 1; previews add the selected
	/// experience on top of it.
	/// </summary>
	int _exp;
	int _level;
	/// <summary>
	/// Time of the last send in seconds since startup; 0 means nothing has been sent yet.
	/// </summary>
	float _sendTime = 0.0f;
	/// <summary>
	/// Item IDs shown in the grid, in grid order; UpdateStuffItem indexes it by cell index.
	/// </summary>
	List<int> m_StuffItem = new List<int>();

	void Start()
	{
		_autoMode = true;
		// The server's level-up confirmation arrives on this message with the tank ID.
		Messenger.AddListener<int>("TankRoleLevelUp", OnSvrLevelUp);

		_sendTime = 0.0f;
	}

	public void UpdateUI(int id)
	{
		TankRoleDB tankRoleData = CTankRoleSystem.instance.GetTankRoleInfoByID(id);
		if (tankRoleData == null)
			return;

		// _id, _exp and _level must be set before RefreshLevel, which reads _level; ClearSelection
		// runs after the grid is rebuilt so the counts on the newly bound cells are reset.
		_id = id;
		_exp = tankRoleData.iXp;
		_level = tankRoleData.nLevel;

		//等级、材料、升级属性
		FillStuffGrid();
		RefreshLevel(id, _exp);

		ClearSelection();
		CheckSelection();
	}

	/// <summary>
	/// The auto button toggles: with an empty selection it auto-selects, otherwise it drops the
	/// selection and restores the preview to the stored experience, then CheckSelection updates the
	/// label and _autoMode.
	/// </summary>
	public void OnClickAutoSelect()
	{
		if (_autoMode)
			AutoSelect();
		else
		{
			ClearSelection();
			RefreshLevel(_id, _exp);
		}

		CheckSelection();
	}

	public void OnClickUpgrade()
	{
		if (_selected.Count <= 0)
		{
			SysNotice.instance.AddNotice("材料不足不能升级，请先选择材料");
			return;
		}

		// Ignores clicks within half a second of the previous send; a _sendTime of 0 lets the
		// first click through.
		float time = Time.realtimeSinceStartup;
		if (_sendTime > 0.0f && time - _sendTime < 0.5f)
			return;

		//send message
		_sendTime = time;
		CTankRoleSystem system = CGameRoot.GetGameSystem<CTankRoleSystem>();
		system.SendTankRoleLevelUpMsg(_id, _selected);
	}

	public void OnClose()
	{
		if (TankRoleActivedPanel.instance)
			TankRoleActivedPanel.instance.ShowUpgradePanel(false);
	}

	/// <summary>
	/// Walks the level-cost table from _level + 1, subtracting each level's requirement from exp
	/// until the remainder fits, and returns that level, which is the one being worked toward; the
	/// reached level is the return minus 1. Example: _level 5, exp 150, costs 100 for level 6 and
	/// 200 for level 7 leave 50, return 7, and show 50/200 and Lv.5 -&gt; Lv.6. A remainder equal
	/// to a requirement stops there, so exactly 100 returns 6 with a full bar but no level gained.
	/// </summary>
	int RefreshLevel(int id, int exp)
	{
		ResCtrlSystem system = CGameRoot.GetGameSystem<ResCtrlSystem>();
		ResTankRoleLevelCostConf levelConf = null;

		int _TotalExp = exp;
		int newLv = -1;
		int i = _level + 1;
		for (; i <= confMacros.RES_MAX_TANK_ROLE_LEVEL; ++i)
		{
			levelConf = system.resTankRoleLevelCost.GetRecord(i);
			// A missing row ends the table, and the level before it is the result.
			if (levelConf == null)
			{
				newLv = i - 1;
				break;
			}

			if (_TotalExp <= levelConf.iXP)
			{
				newLv = i;
				break;
			}
			else
				_TotalExp -= levelConf.iXP;
		}
		// When i ends at 91, the bar is pinned full against the RES_MAX_TANK_ROLE_LEVEL row and 91
		// is returned.
		if (i == 91)
		{
			if (levelConf == null)
				levelConf = system.resTankRoleLevelCost.GetRecord(confMacros.RES_MAX_TANK_ROLE_LEVEL);
			_TotalExp = levelConf.iXP;
			newLv = 91;
		}

		LbProgress.text = _TotalExp.ToString() + "/" + levelConf.iXP.ToString();
		Progress.value = (float)_TotalExp / (float)levelConf.iXP;

		//属性变化
		if (newLv - 1 > _level)
		{
			// Attributes are compared against the reached level only when it is above the stored
			// one; otherwise both columns use _level.
			RefreshLevelAttrInfo(newLv - 1);
			LbLvProgress.text = "Lv." + _level.ToString() + " -> Lv." + (newLv - 1).ToString();
		}
		else
		{
			RefreshLevelAttrInfo(_level);
			LbLvProgress.text = "Lv." + _level.ToString();
		}


		return newLv;
	}

	private void FillStuffGrid()
	{
		CItemSystem itemSystem = CGameRoot.GetGameSystem<CItemSystem>();
		if (itemSystem == null)
		{
			return;
		}

		// Keeps only items whose first function is tank-role experience and skips items with no
		// functions; AutoSelect and OnClickItemCell read that same first function's iFuncParam1 as
		// the card's experience.
		m_StuffItem.Clear();
		int[] itemIDList = itemSystem.GetAllItemsID();
		ResItem itemRes = null; 
		for (int i = 0; i < itemIDList.Length; i++)
		{
			itemRes = itemSystem.GetItemByID(itemIDList[i]);
			if (itemRes == null)
			{
				continue;
			}

			//排除非战车经验卡
			if (itemRes.astItemFunc == null || itemRes.astItemFunc.Length == 0 || itemRes.astItemFunc[0].chFuncType != (int)ResItemFuncType.ITEM_FUNC_GET_TANKROLEXP)
			{
				continue;
			}

			m_StuffItem.Add(itemRes.iID);
		}

		if (null != StuffList)
		{
			// Lowest quality first; UpdateGridInfo then binds each cell through UpdateStuffItem by
			// index.
			m_StuffItem.Sort(CompareByColor);
			StuffList.UpdateGridInfo(m_StuffItem.Count, UpdateStuffItem);
		}

		// With no cards, the empty notice shows and auto-select is disabled.
		if (m_StuffItem.Count > 0)
		{
			LbEmpty.gameObject.SetActive(false);
			BtnAuto.isEnabled = true;
		}
		else
		{
			LbEmpty.gameObject.SetActive(true);
			BtnAuto.isEnabled = false;
		}
	}

	public void UpdateStuffItem(Transform tran, int index)
	{
		// The grid may ask for more cells than there are IDs; the extra ones are left as they are.
		if (index >= m_StuffItem.Count)
		{
			return;
		}

		ItemCell itemCell = tran.GetComponent<ItemCell>();
		if (itemCell != null)
		{
			itemCell.EventBubble = true;

			ItemDB itemDB = CItemSystem.instance.GetItemDBByID(m_StuffItem[index]);
			ResItem itemRes = CItemSystem.instance.GetItemByID(m_StuffItem[index]);
			if (itemDB != null && itemRes != null)
			{
				itemCell.SetSoldierExpCard(itemDB, itemRes);
			}
		}
	}

	/// <summary>
	/// Orders by chQuality ascending; a pair where either record is missing compares equal.
	/// </summary>
	private static int CompareByColor(int a, int b)
	{
		ResItem itemRes_A = CItemSystem.instance.GetItemByID(a);
		ResItem itemRes_B = CItemSystem.instance.GetItemByID(b);

		if (itemRes_A != null && itemRes_B != null)
		{
			if (itemRes_A.chQuality > itemRes_B.chQuality)
			{
				return 1;
			}
			else if (itemRes_A.chQuality < itemRes_B.chQuality)
			{
				return -1;
			}
		}

		return 0;
	}

	void OnClickItemCell(GameObject item)
	{
		ItemCell cell = item.GetComponent<ItemCell>();
		if (cell == null || cell.Data == null)
			return;

		//增加选择
		int curVal = cell.SelectedCount + 1;
		cell.SelectedCount = curVal;

		ItemDB newItem = null;
		for (int i = 0; i < _selected.Count; ++i)
		{
			if (_selected[i].iID == cell.Data.iID)
			{
				newItem = _selected[i];
				newItem.wNum = (ushort)cell.SelectedCount;
				break;
			}
		}
		if (newItem == null)
		{
			newItem = new ItemDB();
			newItem.iID = cell.Data.iID;
			newItem.wNum = (ushort)cell.SelectedCount;
			CItemSystem system = CGameRoot.GetGameSystem<CItemSystem>();
			ResItem itemRes = system.GetItemByID(cell.Data.iID);
			newItem.dwInstID = (uint)(itemRes.astItemFunc[0].iFuncParam1);
			_selected.Add(newItem);
		}

		if (_selected.Count > 0)
		{
			DisableUpgradeBtn(false);

			//属性变化 + limit
			int exp = 0;
			for (int i = 0; i < _selected.Count; ++i)
			{
				exp += (int)(_selected[i].wNum) * (int)_selected[i].dwInstID;
			}

			// The returned level minus 1 is the reached level, so a return above
			// RES_MAX_TANK_ROLE_LEVEL passes the cap, and a return above the player's
			// roleData.iLevel plus 1 would put the tank above the player's level.
			int newLevel = RefreshLevel(_id, _exp + exp);
			bool limit = false;
			//等级是否已到上限
			if (newLevel > confMacros.RES_MAX_TANK_ROLE_LEVEL)
			{
				MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
				limit = true;
			}
			//是否超过遥控器等级
			CPlayerSystem system = CGameRoot.GetGameSystem<CPlayerSystem>();
			if (newLevel > system.roleData.iLevel + 1)
			{
				MessageBox.ShowBox(string.Empty, "级别不能超过指挥官等级，不需要再选择升级材料");
				limit = true;
			}

			if (limit)
			{
				// Either limit undoes this click: the cell count, the entry's wNum (removing the
				// entry at 0) and one card's experience are taken back, then the preview is
				// redrawn.
				cell.SelectedCount = curVal - 1;
				if (newItem != null)
				{
					newItem.wNum--;
					if (newItem.wNum <= 0)
					{
						_selected.Remove(newItem);
					}

					exp -= (int)newItem.dwInstID;
					RefreshLevel(_id, _exp + exp);
				}
			}
		}
		else
		{
			DisableUpgradeBtn(true);
			RefreshLevel(_id, _exp);
		}

		CheckSelection();
	}

	void OnClickItemCorner(GameObject item)
	{
		ItemCell cell = item.GetComponent<ItemCell>();
		if (cell == null || cell.Data == null)
			return;

		//减少选择
		int curVal = cell.SelectedCount - 1;
		cell.SelectedCount = curVal;

		for (int i = 0; i < _selected.Count; ++i)
		{
			if (_selected[i].iID == cell.Data.iID)
			{
				if (cell.SelectedCount == 0)
					_selected.RemoveAt(i);
				else
					_selected[i].wNum = (ushort)cell.SelectedCount;

				break;
			}
		}

		if (_selected.Count > 0)
		{
			DisableUpgradeBtn(false);

			//属性变化
			int exp = 0;
			// Same total-experience recompute as in OnClickItemCell, with no limit checks because
			// removing cards only lowers the level.
			for (int i = 0; i < _selected.Count; ++i)
			{
				exp += (int)(_selected[i].wNum) * (int)_selected[i].dwInstID;
			}
			RefreshLevel(_id, _exp + exp);
		}
		else
		{
			DisableUpgradeBtn(true);
			RefreshLevel(_id, _exp);
		}

		CheckSelection();
	}

	/// <summary>
	/// Automatically selects stuff up to the level limit.
	/// </summary>
	private void AutoSelect()
	{
		if (_selected != null && _selected.Count > 0)
		{
			ClearSelection();
		}

		// curvalue is the progress within the level being filled, starting from the stored _exp;
		// the local _level shadows the field and is the next level to reach.
		int curvalue = _exp;

		int _level = this._level + 1;

		//部队等级是否已到上限
		if (_level > confMacros.RES_MAX_TANK_ROLE_LEVEL)
		{
			MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
			return;
		}

		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		ResTankRoleLevelCostConf levelConf = resSystem.resTankRoleLevelCost.GetRecord(_level);
		if (levelConf == null)
		{
			return;
		}

		ItemCell itemCell = null;
		ResItem resItem = null;
		ItemDB itemDB = null;
		uint totaladd = 0;

		bool limitExp = false;
		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

		int lCount = StuffList.transform.childCount;
		for (int i = 0; i < lCount; ++i)
		{
			itemCell = StuffList.transform.GetChild(i).GetComponent<ItemCell>();
			if( itemCell == null )
				continue;

			resItem = resSystem.resItemBag.GetRecord(itemCell.Data.iID);
			if( resItem == null )
				continue;

			// 品质
			if (resItem.chQuality >= (byte)GAME_ITEM_QUALITY.ITEM_QUALITY_PURPLE)
				continue;

			// Cards of purple quality or above are passed over; every other cell gets an entry
			// starting at 0, and cards are added one at a time up to the owned wNum.
			itemDB = new ItemDB();
			itemDB.iID = itemCell.Data.iID;
			itemDB.wNum = 0;
			itemDB.dwInstID = (uint)resItem.astItemFunc[0].iFuncParam1;

			_selected.Add(itemDB);

			for (int j = 0; j < itemCell.Data.wNum; ++j)
			{
				itemDB.wNum += 1;
				itemCell.SelectedCount = itemDB.wNum;
				totaladd += itemDB.dwInstID;			//Get experience value
				curvalue += (int)(itemDB.dwInstID);
				// Meeting the current requirement moves to the next level and carries the
				// overflow, e.g. requirement 100 and curvalue 80 plus a 50 card give 130, one
				// level up and 30 carried into the next row.
				if (curvalue >= levelConf.iXP)
				{
					_level++;
					// If the new level passes the cap or the player's level plus 1, the last card
					// is taken back, the preview is drawn with what remains, and the whole scan
					// stops.
					if (_level > confMacros.RES_MAX_TANK_ROLE_LEVEL
						|| _level > playerSystem.roleData.iLevel + 1)
					{
						//删除最后一次
						itemDB.wNum--;
						itemCell.SelectedCount = itemDB.wNum;
						if (itemDB.wNum <= 0)
						{
							_selected.Remove(itemDB);
						}

						totaladd -= itemDB.dwInstID;
						// totaladd is unsigned, so it is widened to long before adding to _exp and
						// casting back to int.
						RefreshLevel(_id, (int)(_exp + (long)totaladd));

						limitExp = true;
						break;
					}
					else
					{
						curvalue -= levelConf.iXP;

						levelConf = resSystem.resTankRoleLevelCost.GetRecord(_level);
					}
				}
			}

			//已到上限
			if (limitExp)
				break;
		}

		// With nothing selected, the message names the level cap when the local level passed it,
		// and the player-level limit otherwise.
		if (_selected.Count == 0)
		{
			//等级是否已到上限
			if (_level > confMacros.RES_MAX_TANK_ROLE_LEVEL)
			{
				MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
			}
			else
			{
				MessageBox.ShowBox(string.Empty, "级别不能超过指挥官等级，不需要再选择升级材料");
			}
		}
		else if (!limitExp)
		{
			// Without a limit stop, the preview is drawn once for all added cards; the limit path
			// has already drawn it.
			RefreshLevel(_id, (int)(_exp + (long)totaladd));
		}
	}

	//服务器消息反馈
	void OnSvrLevelUp(int iTankID)
	{
		// The server reply reloads everything from stored data, which also empties the selection.
		SysNotice.instance.AddNotice("恭喜，坦克升级成功！");

		UpdateUI(iTankID);
	}

	public void RefreshLevelAttrInfo(int nextLv)
	{
		CTankRoleSystem system = CGameRoot.GetGameSystem<CTankRoleSystem>();
		if (system == null)
			return;

		TankRoleDB tankRoleData = system.GetTankRoleInfoByID(_id);
		if (tankRoleData == null)
			return;

		int[] arrAttrOld = null;
		int[] arrAttrNew = null;

		// Old attributes use the stored level and new ones nextLv, both at the tank's current rank
		// and star, so only the effect of the level is compared.
		system.GetTankRoleAttrs(tankRoleData.iID, out arrAttrOld, tankRoleData.nLevel, (int)tankRoleData.chRank, (int)tankRoleData.chStar);
		system.GetTankRoleAttrs(tankRoleData.iID, out arrAttrNew, nextLv, (int)tankRoleData.chRank, (int)tankRoleData.chStar);

		if (AttrList != null)
			AttrList.UpdateAttrListUI(arrAttrOld, arrAttrNew);
	}

	private void ClearSelection()
	{
		// The list is emptied before the grid check, so the selection is cleared even without a
		// grid; the cells' counts are then zeroed.
		_selected.Clear();

		if (StuffList == null || StuffList.transform == null)
		{
			return;
		}

		int lCount = StuffList.transform.childCount;
		ItemCell itemCell = null;
		for (int i = 0; i < lCount; ++i)
		{
			itemCell = StuffList.transform.GetChild(i).GetComponent<ItemCell>();
			if (itemCell == null)
			{
				continue;
			}
			itemCell.SelectedCount = 0;
		}
	}

	private void CheckSelection()
	{
		// Empty selection turns auto mode on, sets the auto-select label, styles the upgrade
		// button off and drops the arrow from the level text; otherwise the label becomes
		// cancel-selection and the button is styled on.
		if (_selected == null || _selected.Count == 0)
		{
			_autoMode = true;

			if (BtnAuto != null)
			{
				UILabel lb = BtnAuto.GetComponentInChildren<UILabel>();
				if (lb != null)
					lb.text = "自动选材";
			}

			DisableUpgradeBtn(true);

			if (LbLvProgress != null)
			{
				LbLvProgress.text = "Lv." + _level.ToString();
			}
		}
		else
		{
			_autoMode = false;

			if (BtnAuto != null)
			{
				UILabel lb = BtnAuto.GetComponentInChildren<UILabel>();
				if (lb != null)
					lb.text = "取消所选";
			}

			DisableUpgradeBtn(false);
		}
	}

	private void DisableUpgradeBtn(bool flag)
	{
		if (BtnUpgrade == null)
			return;

		// Only restyles the sprite and label colors (true gives the disabled look); the button
		// still receives clicks, which is why OnClickUpgrade checks the selection itself.
		UISprite sprite = BtnUpgrade.GetComponentInChildren<UISprite>();
		if (sprite != null)
			sprite.spriteName = flag ? "Cm_Btn01_Dis" : "CM_Btn01_yel";

		UILabel label = BtnUpgrade.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			if (!flag)
			{
				label.gradientTop		= new Color(120.0f / 255.0f, 57.0f / 255.0f, 57.0f / 255.0f);
				label.gradientBottom	= new Color(30.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);
				label.effectColor		= new Color(250.0f / 255.0f, 255.0f / 255.0f, 165.0f / 255.0f, 105.0f / 255.0f);
			}
			else
			{
				label.gradientTop		= new Color(118.0f / 255.0f, 137.0f / 255.0f, 125.0f / 255.0f);
				label.gradientBottom	= new Color(51.0f / 255.0f, 60.0f / 255.0f, 55.0f / 255.0f);
				label.effectColor		= new Color(164.0f / 255.0f, 179.0f / 255.0f, 170.0f / 255.0f, 180.0f / 255.0f);
			}
		}
	}
}
