/*
 * Shows the player's bag as a fixed pool of item cells that Awake creates once and that are
 * refilled for each tab. OnEnable subscribes to item add and remove messages and opens tab 0.
 * Toggles call OnTabActive to switch tabs, and clicking a cell opens the UIItem popup on the same
 * object. UpdateCurTab rebuilds every cell from CItemSystem. Remove messages patch cells in place
 * and then compact them, while insert messages trigger a full rebuild only when the current tab is
 * affected. A _curTab of -1 means no tab is shown.
 */
using UnityEngine;
using cs;
using System.Collections.Generic;
using System.Linq;
using conf;

public class ItemsPanel : MonoBehaviour
{
    /// <summary>
    /// Pool size. The 100 is replaced in Awake by the bag slot count plus 50, and every loop over
    /// the cells uses this value.
    /// </summary>
    private int CELLS = 100;

    public static ItemsPanel instance;
    /// <summary>
    /// 所有cell放的grid
    /// </summary>
    public UIGrid Grid;
    /// <summary>
    /// 全部的tab
    /// </summary>
    public UIToggle WholeToggle;
    /// <summary>
    /// grid所在的scrollview
    /// </summary>
    public UIScrollView scrollView;
    /// <summary>
    /// 当前tab没有物品时显示的背景
    /// </summary>
    public GameObject EmptyBK;

    /// <summary>
    /// 当前Tab index
    /// </summary>
    private int _curTab = -1;
    /// <summary>
    /// One entry per pooled cell, in grid order. An entry stays null if the prefab has no ItemCell
    /// or if creation stopped early.
    /// </summary>
    private ItemCell[] _cellsCache = null;

    /// <summary>
    /// Set after the first Update, so the scroll view is reset only once, after the grid has laid
    /// out its children.
    /// </summary>
    private bool bUpdateOnce = false;

    void Awake()
    {
        instance = this;
        _curTab = -1;
        // A single delegate is shared by every cell button. OnItemClick finds the clicked cell
        // through UIButton.current.
        EventDelegate eventDelegate = new EventDelegate(this, "OnItemClick");

        CELLS = CItemSystem.instance.SlotCount + 50;
        _cellsCache = new ItemCell[CELLS];
        // 创建CELLS个 Cell
        if (Grid != null)
        {
            // 读取模版
            string path = "Prefabs/GUI/Items/PackItem";

            for (int i = 0; i < CELLS; ++i)
            {
                GameObject go = COMMON.MapHelper.LoadResource(path, Vector3.zero, Grid.transform);
                // Stopping here leaves the later cache entries null and also skips
                // Grid.Reposition, so the loops below must tolerate null cells.
                if (go == null) // 资源错误，直接返回
                    return;

                go.name = "ItemCell" + i;
                go.transform.localPosition = new Vector3(0f, 0f, 0f);
                go.transform.localScale = new Vector3(1f, 1f, 1f);

                _cellsCache[i] = go.GetComponent<ItemCell>();

                UIButton btn = go.GetComponent<UIButton>();
                if (btn != null)
                {
                    // When a Frame child exists, the button's tween is pointed at it; otherwise
                    // the button keeps its default tween target.
                    Transform frame = go.transform.FindChild("Frame");
                    if (frame != null)
                    {
                        btn.tweenTarget = frame.gameObject;
                    }

                    btn.onClick.Add(eventDelegate);
                }
            }

            Grid.Reposition();
        }
    }

    void Update()
    {
        if (bUpdateOnce)
            return;

        scrollView.ResetPosition();
        bUpdateOnce = true;
    }

    //------------------------
    // 以下是各种回调事件
    //------------------------
    /// <summary>
    /// 入口点，设置某tab为激活状态时调用
    /// </summary>    
    void OnEnable()
    {
        Messenger.AddListener<bool, ItemDB[]>("OnItemsRemove", OnItemsChanged);
        Messenger.AddListener<bool, ItemDB[]>("OnItemsAdd", OnItemsInserted);
        Messenger.AddListener<int, bool>("ShowUI", OnShowGUI);

        // OnDisable sets _curTab back to -1, so this SwitchTab(0) is never skipped as a repeat,
        // and the bag redraws on every enable.
        SwitchTab(0);
    }

    /// <summary>
    /// 当消失时调用
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<bool, ItemDB[]>("OnItemsRemove", OnItemsChanged);
        Messenger.RemoveListener<bool, ItemDB[]>("OnItemsAdd", OnItemsInserted);

        _curTab = -1;

        // 在消失之前就reset掉
        for (int j = 0; j < CELLS; ++j)
        {
            if (_cellsCache[j] != null)
            {
                _cellsCache[j].Reset();
            }
        }
        CItemSystem.instance.ClearNewArriveList();
    }

    /// <summary>
    /// 返回按钮事件
    /// </summary>
    public void OnReturnClicked()
    {
        UIButton btn = UIButton.current;
        if (btn == null)
            return;

        // The handler is shared, so only the button named exactly "Button Return" hides the popup.
        if (btn.name != "Button Return")
            return;

        GetComponent<UIItem>().Hide();
    }

    /// <summary>
    /// 当某tab激活时调用的函数
    /// </summary>
    public void OnTabActive()
    {
        UIToggle btn = UIToggle.current;
        // groupStop is used directly as the tab index, so each toggle's group must match a
        // CItemSystem tab type; 0 is the whole-bag tab.
        if (btn.value)// 只有active的情况下调用
            SwitchTab(btn.groupStop);
    }
    /// <summary>显示物品的详细信息</summary>
    public void OnItemClick()
    {
        UIButton btn = UIButton.current;
        if (btn == null)
            return;

        ItemCell cell = btn.GetComponent<ItemCell>();
        if (cell == null || cell.Data == null)
            return;

        GetComponent<UIItem>().Show(cell.Data);        
        // Clears the new-arrival mark for this item id, then redraws the cell so its marker
        // updates.
        CItemSystem.instance.UpdateNewArriveItem(cell.Data.iID, false);
        cell.Refresh();
    }

    //------------------------
    // 以下是相关功能函数
    //------------------------
    
    private void OnShowGUI(int state, bool bShow)
    {
        if (state == (int)GUIState.ITEMS)
        {
            if (bShow)
            {
                ActiveWholeToggle();
            }
        }
    }
    void ActiveWholeToggle()
    {
        if (WholeToggle != null)//显示背包，激活全部的tab
        {
            WholeToggle.value = true;
        }
    }
    /// <summary>
    /// 设置Tab值
    /// </summary>
    void SwitchTab(int index)
    {//同一次切换，不重复设置Tab
        // Negative indexes are ignored. Reselecting the current tab does nothing, so an open popup
        // stays open.
        if (index < 0)
        {
            return;
        }
        if (_curTab == index)
        {
            return;
        }

        _curTab = index;

        // The popup is hidden before refilling, since its item may not belong to the new tab.
        GetComponent<UIItem>().Hide();

        this.UpdateCurTab();
        scrollView.ResetPosition();
    }

    /// <summary> 显示该tab上的物品 </summary>
    public void UpdateCurTab()
    {                
        List<ItemDB> items = CItemSystem.instance.GetItemsByTabtype(_curTab);
        if (items != null)
        {            
            // Sorts newest first by update time. ToList makes a new list, so the removals below do
            // not change the list that CItemSystem returned.
            items = items.OrderByDescending(x => x.iUpdateTime).ToList();            
            List<ItemDB> toRemove = new List<ItemDB>();
            foreach (var itemDB in items)
            {                
                ResItem resItem = CItemSystem.instance.GetItemByID(itemDB.iID);
                // Items whose config has chIsNotShowInBag set to 1 are collected first and removed
                // afterwards, because removing during the foreach would throw.
                if (resItem != null && resItem.chIsNotShowInBag == 1)
                {
                    toRemove.Add(itemDB);
                }                
            }
            foreach (var itemDB in toRemove)
            {
                items.Remove(itemDB);
            }
        }

        for (int i = 0; i < CELLS; ++i)
        {
            if (_cellsCache[i] == null)
                continue;

            // Cells past the item count are reset, and items beyond CELLS are not shown. Example:
            // with 3 items, cells 0 to 2 get data and cells 3 onward are reset.
            if (items == null || i >= items.Count || items[i] == null)
            {
                _cellsCache[i].Reset();                
            }
            else
            {
                _cellsCache[i].gameObject.SetActive(true);
                _cellsCache[i].Data = items[i];               
            }     
        }
        Grid.Reposition();
        // The empty background shows when the list, after filtering, is null or has no items.
        EmptyBK.SetActive(items == null || items.Count == 0);
    }

    /// <summary> 当物品发生变化时候跳出来的事件 </summary>
    void OnItemsChanged(bool suc, ItemDB[] items)
    {
        // On failure a message box is shown and no cell changes.
        if (!suc)
        {
            MessageBox.ShowBox("服务器错误", "道具卖出操作失败，请稍后再试");
            return;            
        }        
                            
        if (items == null || items.Length == 0)
            return;

        int i = 0, j = 0;
        bool needRepos = false;

        for (; i < items.Length; ++i)
        {
            if (items[i] == null)
                continue;

            // Every cell holding the same item id is updated, not only the first one.
            for (j = 0; j < CELLS; ++j)
            {
                if (_cellsCache[j].Data != null && _cellsCache[j].Data.iID == items[i].iID)
                {
                    _cellsCache[j].Data = items[i];

                    // Count is read after the new data is assigned, so a stack sold down to zero
                    // clears its cell and asks for compaction.
                    if (_cellsCache[j].Count <= 0)
                    {
                        _cellsCache[j].Reset();
                        needRepos = true;
                    }
                }
            }
        }

        // 如果需要重整位置，重整掉该位置
        if (needRepos)
        {
            // j trails i, copying each filled cell's data forward, then every cell from j to the
            // end is reset. Example: data in cells 0, 2 and 3 ends up in cells 0, 1 and 2, and
            // cells 3 onward are reset.
            i = 0;
            j = 0;

            for (; i < CELLS; ++i)
            {
                if (_cellsCache[i].Data != null)
                {
                    _cellsCache[j].Data = _cellsCache[i].Data;
                    ++j;
                }
            }

            for (; j < CELLS; ++j)
                _cellsCache[j].Reset();
        }
    }

    /// <summary> 当物品发生插入的时候调用的事件 </summary>
    void OnItemsInserted(bool suc, ItemDB[] items)
    {                        
        if (!suc || items == null || items.Length == 0)
            return;

        // With no tab shown there is nothing to refresh; OnEnable will rebuild the view anyway.
        if (_curTab == -1)
        {            
            return;
        }

        // 只需刷新tab tab是这次插入的itemType 或 是全部tab
        foreach (var item in items)
        {

            ResItem itemCfg = CItemSystem.instance.GetItemByID(item.iID);
            if (itemCfg == null)
            {                
                continue;
            }
            // Tab 0 takes every item; otherwise the item's classify type must equal the tab index.
            // One match is enough to rebuild once and stop.
            if (_curTab == 0 || itemCfg.chItemClassifyType == _curTab)
            {
                this.UpdateCurTab();
                return;
            }
        }
    }



}
