/*
 * Lets the player pick experience-granting items from a grid and spend them to level up the
 * soldier set by RefreshContent. Start fills the grid with owned items whose first function type
 * is 4 and subscribes to the level-up and item-removal messages. Clicking a cell adds one unit,
 * clicking its corner removes one, and the auto button fills or clears the selection. Each change
 * edits the shared _selected list, and RefreshLevel then redraws the preview from _exp plus the
 * selected experience. The preview is capped at level 90 and at one level above the commander's
 * level. OnClickUpgrade sends the selection, and the level-up and item-removal replies reset the
 * selection and update or remove cells.
 */
using UnityEngine;
using cs;
using conf;
using System.Collections.Generic;

public class SoldierStuffPanel : MonoBehaviour
{
    public UISprite Border;
    public UILabel LbEmpty;
    public UILabel LbProgress;
    public UILabel LbLvProgress;
    public UISlider Progress;
    public UIButton BtnUpgrade;
    public UIButton BtnAuto;
    public UIGrid StuffList;
    public GameObject PrefabStuffCell;

    /// <summary>
    /// Pending materials, one ItemDB per item id: wNum is the chosen count and dwInstID holds the
    /// item's first function parameter, used as experience per unit.
    /// </summary>
    List<ItemDB> _selected;
    /// <summary>
    /// Chooses what the auto button does next: true runs AutoSelect, false clears the selection.
    /// CheckSelection keeps it in step with whether _selected is empty.
    /// </summary>
    bool _autoMode;
    /// <summary>
    /// Soldier id, experience and level. RefreshContent sets them and OnSvrLevelUp updates
    /// experience and level. RefreshLevel starts counting from _level + 1.
    /// </summary>
    int _id;
    int _exp;
    int _level;
    /// <summary>
    /// Time of the last upgrade request, used for the half-second debounce; 0 means nothing has
    /// been sent yet.
    /// </summary>
    float _sendTime;


    void Start()
    {
        // _selected is only created here, which is why RefreshContent and CheckSelection check it
        // for null.
        _selected = new List<ItemDB>();
        _autoMode = true;

        FillGrid();

        // Both listeners are removed in OnDestroy, so a destroyed panel gets no more server
        // callbacks.
        Messenger.AddListener<SoldierData>("SoldierLevelUp", OnSvrLevelUp);
        Messenger.AddListener<bool, ItemDB[]>("OnItemsRemove", OnItemsRemoved);
        _sendTime = 0f;
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<SoldierData>("SoldierLevelUp", OnSvrLevelUp);
        Messenger.RemoveListener<bool, ItemDB[]>("OnItemsRemove", OnItemsRemoved);
    }

    public void RefreshContent(int id, int exp, int lv)
    {
        // Clears the list without recreating it; if Start has not run yet, _selected stays null
        // until Start creates it.
        if (_selected != null)
        {
            _selected.Clear();
        }

        _id = id;
        _exp = exp;
        _level = lv;

        RefreshLevel(id, exp);
        DisableUpgradeBtn(true);
    }

    public void OnClickAutoSelect()
    {
        // The same button either selects automatically or cancels, depending on _autoMode;
        // CheckSelection afterwards flips the mode and relabels the button.
        if (_autoMode)
        {
            AutoSelect();
        }
        else
        {
            ClearSelection();
            RefreshLevel(_id, _exp);
        }

        CheckSelection();
    }

    public void OnClickUpgrade()
    {
        // Shows a notice instead of sending when nothing is selected. The upgrade button is only
        // restyled when disabled and still receives clicks, so this check stops empty requests.
        if (_selected.Count <= 0)
        {
            SysNotice.instance.AddNotice("材料不足不能升级，请先选择材料");
            return;
        }

        float curTime = Time.realtimeSinceStartup;
        // Drops a second click within 0.5 seconds of the last send. realtimeSinceStartup is not
        // affected by the game's time scale.
        if (_sendTime > 0f && (curTime - _sendTime) < 0.5f)
        {
            return;
        }
        _sendTime = curTime;

        CSoldierSystem ss = CGameRoot.GetGameSystem<CSoldierSystem>();
        ss.SendUpgradeLevelMessage(_id, _selected);
    }

    public void OnClose()
    {
        SendMessageUpwards("OnSelectPanelClosed");
    }

    /// <summary>
    /// Walks the level table from _level + 1, subtracting each level's iXp from exp until the rest
    /// fits into one level. It returns the level whose bar is being filled, so realLv - 1 is the
    /// level reached. Example: _level 5, exp 150, level 6 needs 100 and level 7 needs 200: 150 &gt;
    /// 100 leaves 50, and 50 &lt;= 200 returns 7. The bar shows "50/200" and the label "Lv.5 -&gt;
    /// Lv.6".
    /// </summary>
    private int RefreshLevel(int id, int exp)
    {
        ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
        ResRaiderLevelUpConf resCost = null;
        int ratio = exp;
        int realLv = -1;
        int i = _level + 1;
        for (; i <= 90; i++)
        {
            resCost = res.resRaiderLevelCost.GetRecord(i);
            // A missing record ends the table, so the last level that exists counts as the one
            // being filled.
            if (resCost == null)
            {
                realLv = (i - 1);
                break;
            }

            // Experience exactly equal to a level's cost stops here and shows a full bar for that
            // level without counting it as reached.
            if (ratio <= resCost.iXp)
            {
                realLv = i;
                break;
            }

            ratio -= resCost.iXp;
        }

        // The loop ran past level 90 without stopping, or did not run at level 90, so level 90's
        // record is used. The bar is shown full and 91 is returned so callers can detect the cap
        // with "> 90".
        if (i == 91)
        {
            if (resCost == null)
            {
                resCost = res.resRaiderLevelCost.GetRecord(90);
            }
            ratio = resCost.iXp;
            realLv = 91;
        }

        LbProgress.text = ratio.ToString() + "/" + resCost.iXp.ToString();
        Progress.value = ratio / (float)resCost.iXp;
        // Shows the arrow only when the selection gains at least one level; otherwise only the
        // current level is shown.
        if (realLv - 1 > _level)
        {
            LbLvProgress.text = "Lv." + _level.ToString() + " -> Lv." + (realLv-1).ToString();
        }
        else
        {
            LbLvProgress.text = "Lv." + _level.ToString();
        }

        return realLv;
    }

    private void FillGrid()
    {
        CItemSystem item = CGameRoot.GetGameSystem<CItemSystem>();
        int[] ids = item.GetAllItemsID();

        ResItem ri = null;
        List<ResItem> sorted = new List<ResItem>();
        for (int i = 0; i < ids.Length; i++)
        {
            ri = item.GetItemByID(ids[i]);
            if (ri == null)
            {
                continue;
            }
            // Keeps only items whose first function has type 4; items with no functions are
            // skipped so the astItemFunc[0] reads elsewhere have an entry.
            if (ri.astItemFunc == null || ri.astItemFunc.Length == 0 || ri.astItemFunc[0].chFuncType != 4)
            {
                continue;
            }

            sorted.Add(ri);
        }

        // Sorts by quality, then id, both ascending. AutoSelect walks the grid children in this
        // creation order, so lower-quality items are used first.
        sorted.Sort(StuffItemCompare);

        if (sorted.Count > 0)
        {
            ItemCell cell = null;
            ItemDB db = null;
            for (int i = 0; i < sorted.Count; i++)
            {
                // A cell is only made for items the player holds an ItemDB for; the ItemDB gives
                // the count the cell shows.
                db = item.GetItemDBByID(sorted[i].iID);
                if (db == null)
                {
                    continue;
                }
                cell = CreateCellItem(sorted[i]);
                cell.SetSoldierExpCard(db, sorted[i]);
            }
            // Asks the grid to lay out the new children. With no cells, the empty label shows and
            // auto select is disabled.
            StuffList.repositionNow = true;
            LbEmpty.gameObject.SetActive(false);
            BtnAuto.isEnabled = true;
        }
        else
        {
            LbEmpty.gameObject.SetActive(true);
            BtnAuto.isEnabled = false;
        }
    }

    /// <summary>
    /// Adds one unit of the clicked item to the selection, previews the result, and undoes that
    /// unit if it would pass a level cap.
    /// </summary>
    private void OnClickItemCell(GameObject item)
    {
        ItemCell cell = item.GetComponent<ItemCell>();
        if (cell == null || cell.Data == null)
        {
            return;
        }

        int oldselect = cell.SelectedCount;
        cell.SelectedCount = oldselect+1;

        ItemDB db = null;
        for (int i = 0; i < _selected.Count; i++)
        {
            if (_selected[i].iID == cell.Data.iID)
            {
                db = _selected[i];
                db.wNum = (ushort)cell.SelectedCount;
                break;
            }
        }

        if (db == null)
        {
            db = new ItemDB();
            db.iID = cell.Data.iID;
            db.wNum = (ushort)cell.SelectedCount;

            CItemSystem itemSystem = CGameRoot.GetGameSystem<CItemSystem>();
            ResItem ri = itemSystem.GetItemByID(cell.Data.iID);
            // Experience per unit is read from the item table rather than the cell.
            db.dwInstID = (uint)ri.astItemFunc[0].iFuncParam1;

            _selected.Add(db);
        }

        if (_selected.Count > 0)
        {
            DisableUpgradeBtn(false);

            int exp = 0;
            for (int i = 0; i < _selected.Count; i++)
            {
                // Total selected experience is the sum of count times per-unit experience.
                // Example: 3 units worth 50 and 1 worth 200 give 350.
                exp += _selected[i].wNum * (int)_selected[i].dwInstID;
            }
            
            int realLv = RefreshLevel(_id, _exp + exp);

            bool exceedExp = false;
            if (realLv > 90)
            {
                MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
                exceedExp = true;
            }


            CPlayerSystem cp = CGameRoot.GetGameSystem<CPlayerSystem>();
            // realLv - 1 is the level reached, so this rejects passing the commander's level.
            // Example: commander level 20, realLv 22 means reaching 21, which is rejected.
            if (realLv > cp.roleData.iLevel + 1)
            {
                MessageBox.ShowBox(string.Empty, "级别不能超过指挥官等级，不需要再选择升级材料");
                exceedExp = true;
            }

            if (exceedExp)
            {
                // Undoes only the unit just added: the cell count is restored, the entry is
                // dropped when it reaches zero, and the preview is redrawn without that unit's
                // experience.
                cell.SelectedCount = oldselect;
                if (db != null)
                {
                    db.wNum--;
                    if (db.wNum <= 0)
                    {
                        _selected.Remove(db);
                    }
                    exp -= (int)db.dwInstID;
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

    /// <summary>
    /// Removes one unit of the clicked item. The entry is dropped when the count reaches zero,
    /// otherwise its wNum is updated, and the preview is redrawn.
    /// </summary>
    private void OnClickItemCorner(GameObject item)
    {
        ItemCell cell = item.GetComponent<ItemCell>();
        if (cell == null || cell.Data == null)
        {
            return;
        }

        int oldselect = cell.SelectedCount;
        cell.SelectedCount = oldselect-1;

        for (int i = 0; i < _selected.Count; i++)
        {
            if (_selected[i].iID == cell.Data.iID)
            {
                if (cell.SelectedCount == 0)
                {
                    _selected.RemoveAt(i);
                }
                else
                {
                    _selected[i].wNum = (ushort)cell.SelectedCount;
                }
                break;
            }
        }

        if (_selected.Count > 0)
        {
            DisableUpgradeBtn(false);

            int exp = 0;
            for (int i = 0; i < _selected.Count; i++)
            {
                exp += _selected[i].wNum * (int)_selected[i].dwInstID;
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
    /// Starts from an empty selection and adds units one at a time, walking the grid in child
    /// order. It tracks the leftover experience in ratio against the current level's cost and moves
    /// to the next level whenever the cost is met.
    /// </summary>
    private void AutoSelect()
    {
        if (_selected != null && _selected.Count > 0)
        {
            ClearSelection();
        }
        
        ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
        CPlayerSystem cp = CGameRoot.GetGameSystem<CPlayerSystem>();

        int ratio = _exp;
        // realLv here is the level being filled. At _level 90 it is already 91, so nothing is
        // selected.
        int realLv = _level + 1;
        if (realLv > 90)
        {
            MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
            return;
        }

        ResRaiderLevelUpConf resCost = res.resRaiderLevelCost.GetRecord(realLv);
        if (resCost == null)
        {
            //数据表错误
            return;
        }

        ItemCell cell = null;
        ResItem ri = null;
        ItemDB db = null;
        uint exp = 0;
        bool breakout = false;

        int count = StuffList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            cell = StuffList.transform.GetChild(i).GetComponent<ItemCell>();
            if (cell == null)
            {
                continue;
            }

            ri = res.resItemBag.GetRecord(cell.Data.iID);
            if (ri == null)
            {
                continue;
            }

            // Items of quality 4 or higher are never picked automatically.
            if (ri.chQuality >= 4)
            {
                continue;
            }

            db = new ItemDB();
            db.iID = cell.Data.iID;
            db.wNum = 0;
            db.dwInstID = (uint)ri.astItemFunc[0].iFuncParam1;
            _selected.Add(db);

            for (int j = 0; j < cell.Data.wNum; j++)
            {
                db.wNum++;
                cell.SelectedCount = db.wNum;
                exp += db.dwInstID;
                ratio += (int)db.dwInstID;

                // Unlike RefreshLevel, an exact match counts as reaching the level here.
                if (ratio >= resCost.iXp)
                {
                    realLv++;
                    // Passing level 90 or the commander's level + 1 undoes the last unit and sets
                    // breakout, so the outer loop stops after this cell.
                    if (realLv > 90
                        || realLv > cp.roleData.iLevel + 1)
                    {
                        db.wNum--;
                        cell.SelectedCount = db.wNum;
                        if (db.wNum <= 0)
                        {
                            _selected.Remove(db);
                        }
                        exp -= db.dwInstID;
                        RefreshLevel(_id, _exp + (int)exp);

                        breakout = true;
                    }
                    else
                    {
                        ratio -= resCost.iXp;
                        resCost = res.resRaiderLevelCost.GetRecord(realLv);
                    }
                }
            }

            if (breakout)
            {
                break;
            }
        }

        // An empty selection means the first unit already hit a cap; the message depends on which
        // one, judged by whether realLv passed 90.
        if (_selected.Count == 0)
        {
            if (realLv > 90)
            {
                MessageBox.ShowBox(string.Empty, "已经达到最大等级，不需要再选择升级材料");
            }
            else
            {
                MessageBox.ShowBox(string.Empty, "级别不能超过指挥官等级，不需要再选择升级材料");
            }
        }
        else
        {
            // When breakout was set, the preview was already redrawn during the undo.
            if (!breakout)
            {
                RefreshLevel(_id, _exp + (int)exp);
            }
        }
    }

    /// <summary>
    /// Empties the list and zeroes every cell's counter so the cells and the list agree.
    /// </summary>
    private void ClearSelection()
    {
        _selected.Clear();

        if (StuffList == null
            || StuffList.transform == null)
        {
            return;
        }

        int count = StuffList.transform.childCount;
        ItemCell cell = null;
        for (int i = 0; i < count; i++)
        {
            cell = StuffList.transform.GetChild(i).GetComponent<ItemCell>();
            if (cell == null)
            {
                continue;
            }
            cell.SelectedCount = 0;
        }
    }

    /// <summary>
    /// Keeps the button label, upgrade button style and _autoMode in step with whether anything is
    /// selected. With an empty selection the level label goes back to the current level.
    /// </summary>
    private void CheckSelection()
    {
        if (_selected == null || _selected.Count == 0)
        {
            _autoMode = true;
            if (BtnAuto != null)
            {
                UILabel label = BtnAuto.GetComponentInChildren<UILabel>();
                label.text = "自动选材";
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
                UILabel label = BtnAuto.GetComponentInChildren<UILabel>();
                label.text = "取消所选";
            }
            DisableUpgradeBtn(false);
        }
    }

    private void OnSvrLevelUp(SoldierData sd)
    {
        // Below or at the cap, the panel stays open with a cleared selection and the new
        // experience and level. Above it, the panel asks its parents to close it.
        if (sd.level <= 90)
        {
            SysNotice.instance.AddNotice("恭喜，奇兵升级成功！");

            ClearSelection();
            CheckSelection();

            _exp = sd.exp;
            _level = sd.level;
            RefreshLevel(_id, _exp);
        }
        else
        {
            OnClose();
        }
    }

    /// <summary>
    /// Updates cell counts from the removed-items message: a cell whose item reaches zero is
    /// destroyed, others get the new ItemDB.
    /// </summary>
    void OnItemsRemoved(bool suc, ItemDB[] items)
    {
        if (!suc || items == null || items.Length == 0)
        {
            return;
        }

        if (StuffList == null
            || StuffList.transform == null)
        {
            return;
        }

        int count = StuffList.transform.childCount;
        ItemCell cell = null;
        List<GameObject> destroyCell = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            cell = StuffList.transform.GetChild(i).GetComponent<ItemCell>();
            if (cell == null)
            {
                continue;
            }

            for (int j = 0; j < items.Length; j++)
            {
                if (cell.Data.iID == items[j].iID)
                {
                    if (items[j].wNum <= 0)
                    {
                        destroyCell.Add(cell.gameObject);
                    }
                    else
                    {
                        cell.SetSoldierExpCard(items[j], null);
                    }
                    break;
                }
            }
        }

        // Cells are collected first and destroyed afterwards so the index loop over the children
        // is not disturbed. DestroyImmediate makes the childCount check below see the removal.
        for (int i = 0; i < destroyCell.Count; i++)
        {
            if (destroyCell[i] != null)
            {
                NGUITools.DestroyImmediate(destroyCell[i]);
            }
        }

        if (StuffList.transform.childCount == 0)
        {
            LbEmpty.gameObject.SetActive(true);
        }
        else
        {
            LbEmpty.gameObject.SetActive(false);
            StuffList.Reposition();
        }
    }

    private ItemCell CreateCellItem(ResItem ri)
    {
        // New cells are parented under the grid with unit scale and zero position; the grid
        // positions them later.
        GameObject go = GameObject.Instantiate(PrefabStuffCell) as GameObject;
        go.transform.parent = StuffList.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        // The name joins the quality as 2 digits, the experience parameter as 4 digits and the id.
        // Example: quality 3, parameter 50, id 1001 gives "0300501001".
        go.name = ri.chQuality.ToString("D2") + ri.astItemFunc[0].iFuncParam1.ToString("D4") + ri.iID.ToString();

        ItemCell cell = go.GetComponent<ItemCell>();
        // EventBubble is set on every cell created here.
        cell.EventBubble = true;
        return cell;
    }

    //uibutton有bounds问题
    //特意给禁用状态设置灰色底色
    private void DisableUpgradeBtn(bool flag)
    {
        // Only restyles the button: flag true gives the grey disabled look, false the yellow look.
        // isEnabled is never changed, so clicks still reach OnClickUpgrade.
        if (BtnUpgrade == null)
        {
            return;
        }

        UISprite bg = BtnUpgrade.GetComponentInChildren<UISprite>();
        if (bg != null)
        {
            bg.spriteName = flag ? "Cm_Btn01_Dis" : "CM_Btn01_yel";
        }

        UILabel label = BtnUpgrade.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            if (flag)
            {
                label.gradientTop = new Color(0.4627451f, 0.5372549f, 0.49019608f);
                label.gradientBottom = new Color(0.2f, 0.23529412f, 0.21568628f);
                label.effectColor = new Color(0.6431373f, 0.7019608f, 0.6666667f, 0.7058824f);
            }
            else
            {
                label.gradientTop = new Color(0.47058824f, 0.22352941f, 0.22352941f);
                label.gradientBottom = new Color(0.11764706f, 0, 0);
                label.effectColor = new Color(0.98039216f, 1, 0.64705884f, 0.4117647f);
            }
        }
    }

    /// <summary>
    /// Orders by quality, then id, both ascending; a null item sorts before any other.
    /// </summary>
    private int StuffItemCompare(ResItem a, ResItem b)
    {
        if(a == null)
        {
            return (-1);
        }
        if (b == null)
        {
            return 1;
        }

        if (a == null && b == null)
        {
            return 0;
        }
        if (a.chQuality < b.chQuality)
        {
            return -1;
        }
        if (a.chQuality > b.chQuality)
        {
            return 1;
        }
        if (a.iID < b.iID)
        {
            return -1;
        }
        return 1;
    }
}
