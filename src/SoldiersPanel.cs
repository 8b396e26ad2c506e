/*
 * Lists soldiers in a grid of pooled cells: tab 0 shows active soldiers and tab 1 inactive ones.
 * In Mode 0, selecting an active soldier opens the upgrade panel; in other modes, selecting sends
 * a replacement to the equip screen, either directly or after a compare panel when ComparedTarget
 * is set. Cells that are no longer needed are hidden and kept in _prefabCache for reuse instead of
 * being destroyed.
 */
using System.Collections.Generic;
using COMMON;
using UnityEngine;

public class SoldiersPanel : MonoBehaviour {
#region Inspector
    [Tooltip("显示模式，0激活界面，1选择界面")]
    public int Mode = 0;

    [Tooltip("比较奇兵面板的prefab")]
    public GameObject PrefabComparePanel;
#endregion

    /// <summary>
    /// Id of the soldier being replaced; 0 means no comparison. It is cleared whenever the panel is
    /// disabled.
    /// </summary>
    [HideInInspector]
    public int ComparedTarget = 0;

    int _tab;
    CSoldierSystem _data;
    /// <summary>
    /// Set in Start: Awake already fills the grid, and the first OnEnable runs before Start, so
    /// this avoids a second fill.
    /// </summary>
    bool _inited;
    UIGrid _grid;
    /// <summary>
    /// Hidden cells waiting for reuse; most are detached from the grid.
    /// </summary>
    List<Transform> _prefabCache;

    private void Awake() {
        _tab = 0;
        _data = CGameRoot.GetGameSystem<CSoldierSystem>();
        _inited = false;

        _grid = GetComponentInChildren<UIGrid>();
        _prefabCache = new List<Transform>();
        FillInGridData();
    }

	private void Start () {
        Messenger.AddListener<SoldierData>("SoliderActived", onSoldierActived);
        _inited = true;
	}

    void OnDestroy() {
        Messenger.RemoveListener<SoldierData>("SoliderActived", onSoldierActived);
    }

    void OnEnable() {
        if (!_inited) return;

        if (Mode == 0) _data.RefreshPieceCount();
        FillInGridData();
    }

    void OnDisable() {
        ComparedTarget = 0;
        Transform grid_trans = _grid.transform;
        SoldierCellSmall s = null;
        for (int i = 0, iMax = grid_trans.childCount; i < iMax; ++i) {
            s = grid_trans.GetChild(i).GetComponent<SoldierCellSmall>();
            if (s != null) s.DeSelect();
        }
    }

    public void OnTabActive() {
        UIToggle target = UIToggle.current;
        if (target.value == false) return;

        if (target.groupStop == 0) {
            if (_tab != 0) {
                _tab = 0;
                this.FillInGridData();
            }
        }
        else {
            if (_tab != 1) {
                _tab = 1;
                this.FillInGridData();
            }
        }
    }

    /// <summary>
    /// Reuses existing children in order. Extra children are hidden and cached, and missing cells
    /// are taken from the cache before a new prefab is loaded. When nothing matches the tab, every
    /// child is moved to the cache.
    /// </summary>
    void FillInGridData() {
        // Tab 0 lists active soldiers and tab 1 inactive ones.
        CSoldierSystem.FilterMode filter = _tab == 0 ? CSoldierSystem.FilterMode.OnlyActive : CSoldierSystem.FilterMode.OnlyInactive;
        List<SoldierData> filtered_data = _data.GetFilteredData(filter);
        Transform grid_trans = _grid.transform;
        Transform child = null;
        SoldierCellSmall c = null;
        int child_count = grid_trans.childCount;

        bool has_unused = false;
        if (filtered_data != null && filtered_data.Count > 0) {
            // 尽量重用已有的对象
            for (int i = 0; i < child_count; ++i) {
                child = grid_trans.GetChild(i);
                c = child.GetComponent<SoldierCellSmall>();

                if (i < filtered_data.Count) {
                    // Cells get mode 1 on the active tab and 0 on the inactive tab.
                    c.SwitchMode(_tab == 0 ? 1 : 0);
                    c.Data = filtered_data[i];
                    child.gameObject.name = filtered_data[i].FortmatSortName();
                }
                else {
                    has_unused = true;
                    child.gameObject.name = "unused";
                    NGUITools.SetActive(child.gameObject, false);
                    // Still parented to the grid at this point; the detach below, or reuse by the
                    // next loop, moves them out.
                    _prefabCache.Add(child);
                }
            }

            var prefab_path = "Prefabs/GUI/Soldier/" + (Mode == 0 ? "SoldierCell" : "SoldierCellActive");
            // 如果现有数量不够，新增
            if (child_count < filtered_data.Count) {
                GameObject go = null;
                for (int i = child_count; i < filtered_data.Count; ++i) {
                    if (_prefabCache.Count > 0) {
                        c = _prefabCache[0].GetComponent<SoldierCellSmall>();
                        c.transform.parent = grid_trans;
                        NGUITools.SetActive(c.gameObject, true);

                        _prefabCache.RemoveAt(0);
                    }
                    else {
                        go = MapHelper.LoadResource(prefab_path, Vector3.zero, grid_trans);
                        c = go.GetComponent<SoldierCellSmall>();
                    }

                    c.transform.localScale = Vector3.one;
                    c.SwitchMode(_tab == 0 ? 1 : 0);
                    c.Data = filtered_data[i];
                    c.gameObject.name = filtered_data[i].FortmatSortName();
                }
            }
            else if (has_unused){
                // Detaching the hidden cells keeps them out of the grid's children.
                for (int i = 0; i < _prefabCache.Count; ++i) {
                    _prefabCache[i].transform.parent = null;
                }
            }
        }
        else {
            while (grid_trans.childCount > 0) {
                child = grid_trans.GetChild(0);
                RemoveItemToCache(child);
            }
        }

        _grid.Reposition();
    }

    void RemoveItemToCache(Transform child) {
        NGUITools.SetActive(child.gameObject, false);
        child.gameObject.name = "unused";
        child.parent = null;
        _prefabCache.Add(child);
    }

    /// <summary>
    /// Only the inactive tab reacts: the newly activated soldier's cell is cached and the grid is
    /// laid out again.
    /// </summary>
    void onSoldierActived(SoldierData sd) {
        if (sd == null) return;

        if (_tab == 1) {
            Transform grid_trans = _grid.transform;
            Transform child = null;
            SoldierCellSmall c = null;
            for (int i = 0, iMax = grid_trans.childCount; i < iMax; ++i) {
                child = grid_trans.GetChild(i);
                c = child.GetComponent<SoldierCellSmall>();
                if (c != null && c.Data != null && c.Data.id == sd.id) {
                    RemoveItemToCache(child);
                    this._grid.Reposition();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// In Mode 0, only the active tab opens the upgrade panel, and ScrollInTank is reset so
    /// scrolling covers all active soldiers.
    /// </summary>
    void OnSoldierItemSelected(SoldierData sd) {
        if (sd == null) return;

        if (Mode == 0) {
            if (_tab == 0) {
                GameObject soldier_upgrade_go = GUIControl.instance.ShowGUI(GUIState.SOLDIERUPGRADE, true);
                if (soldier_upgrade_go == null) return;

                SoldierUpgradePanel panel = soldier_upgrade_go.GetComponent<SoldierUpgradePanel>();
                if (panel != null) {
                    panel.RefreshContent(sd);
                    panel.ScrollInTank = 0;
                }
            }
        }
        else {
            if (ComparedTarget == 0) {
                GameObject go = GUIControl.instance.GetUIInstance(GUIState.SOLDIEREQUIP);
                if (go == null) return;
                // RequireReceiver makes Unity log an error if the equip screen has no handler.
                go.SendMessage("OnReplaceSoldier", sd, SendMessageOptions.RequireReceiver);
                GUIControl.instance.ShowGUI(GUIState.SOLDIERSELECT, false);
            }
            else {
                // Picking the soldier already being replaced does nothing.
                if (ComparedTarget == sd.id) return;

                SoldierComparePanel comp = null;
                if (PrefabComparePanel != null) {
                    GameObject go = GameObject.Instantiate(PrefabComparePanel) as GameObject;
                    go.layer = 8;
                    go.transform.parent = transform.parent;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(0, 0, -100);
                    comp = go.GetComponent<SoldierComparePanel>();
                }
                if (comp != null) {
                    CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
                    SoldierData source = sys.GetActiveDataByID(ComparedTarget);
                    comp.RefreshContent(source, sd, OnComparedOK);
                }
            }
        }
    }

    void OnComparedOK(SoldierData selected) {
        GameObject go = GUIControl.instance.GetUIInstance(GUIState.SOLDIEREQUIP);
        if (go == null) return;
        go.SendMessage("OnReplaceSoldier", selected, SendMessageOptions.RequireReceiver);
        GUIControl.instance.ShowGUI(GUIState.SOLDIERSELECT, false);
    }
}
