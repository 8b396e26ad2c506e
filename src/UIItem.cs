/*
 * Item popup for the bag, holding a description window, a detail window and a sell window in one
 * object. ItemsPanel calls Show with an ItemDB. SetItemInfo gives the item to three cells built in
 * Start, looks up its config record and sets the sell amount to the whole stack; each window is
 * then filled from that record. Update turns press-and-hold on the add and reduce buttons into
 * repeated steps. A remove message either refreshes the item or hides the popup once the stack is
 * gone.
 */
using UnityEngine;
using conf;
using cs;

public class UIItem : MonoBehaviour
{        
    #region UI_ELEMENT

    public UIButton detailButtonInDescWindow;
    public UIButton sellButtonInDescWindow;
    
    public UIButton hideButtonInDetailWindow;

    public UIButton hideButtonInSellWindow;
    public UIButton addButtonInSellWindow;
    public UIButton reduceButtonInSellWindow;
    public UIButton sellButtonInSellWindow;

    public GameObject CharacterTip;
    public GameObject descWindow;
    public GameObject detailWindow;
    public GameObject sellWindow;
    /// <summary> 描述窗口中的背景图片 </summary>
    public UISprite funcBKInDescWindow;
    /// <summary> 描述窗口中的名称label </summary>
    public UILabel nameLabelInDescWindow;
    /// <summary> 描述窗口中的功能label </summary>
    public UILabel funcLabelInDescWindow;
    /// <summary> 描述窗口中的描述label </summary>
    public UILabel descLabelInDescWindow;
    /// <summary> 描述窗口中的价格label </summary>
    public UILabel unitPriceLabelInDescWindow;

    public ItemDetailInfo infoInDetailWindow;

    /// <summary> 卖出窗口中的价格label </summary>
    public UILabel unitPriceLabelInSellWindow;
    /// <summary> 卖出窗口中的总价格label </summary>
    public UILabel totalPriceLabelInSellWindow;
    /// <summary> 卖出窗口中的卖出数量label </summary>
    public UILabel sellCountLabelInSellWindow;
    #endregion

    #region PRIVATE
    /// <summary> 描述窗口中的cell </summary>
    private ItemCell DescItemCell;
    /// <summary> 详细信息窗口中的cell </summary>
    private ItemCell DetailItemCell;
    /// <summary> 卖出窗口中的cell </summary>
    private ItemCell SellItemCell;
    
    /// <summary> 当前显示的物品 </summary>
    private ResItem resItem = null;
    /// <summary> 卖出窗口中物品的数量 </summary>
    private int itemSellNum = 0;
    /// <summary> 卖出窗口点击加减按钮时，物品数量变化速度 </summary>
    private int addReduceNum = 0;
    /// <summary> 持续按住加减按钮时间 </summary>
    private int frameCount = 0;
    #endregion

    #region MONO
    void Start()
    {   
        // Show relies on these three cells, so it needs Start to have run first.
        DescItemCell   = CreateItemCell(descWindow.transform, new Vector3(-96f, 214f, 0f), 1f);
        DetailItemCell = CreateItemCell(detailWindow.transform, new Vector3(0f, 200f, 0f), 1f);
        SellItemCell   = CreateItemCell(sellWindow.transform, new Vector3(0f, 160f, 0f), 1f);
    }

    ItemCell CreateItemCell(Transform parent, Vector3 pos, float scale)
    {
        GameObject go = COMMON.MapHelper.LoadResource("Prefabs/GUI/Items/PackItem", pos, parent);

        if (go == null)
            return null;

        go.SetActive(true);
        go.name = "ItemCell";
        go.transform.localScale = Vector3.one * scale;
        go.transform.localPosition = pos;
        return go.GetComponent<ItemCell>();        
    }

    void Awake()
    {
        // Handlers are assigned rather than added, so each button's UIEventListener holds only
        // this one handler.
        UIEventListener.Get(detailButtonInDescWindow.gameObject).onClick  = OnDetailButtonInDescWindowClick;
        UIEventListener.Get(sellButtonInDescWindow.gameObject).onClick    = OnSellButtonInDescWindowClick;

        UIEventListener.Get(hideButtonInDetailWindow.gameObject).onClick  = OnHideButtonInDetailWindowClick;

        UIEventListener.Get(hideButtonInSellWindow.gameObject).onClick    = OnHideButtonInSellWindowClick;
        UIEventListener.Get(sellButtonInSellWindow.gameObject).onClick    = OnSellButtonInSellWindowClick;
        UIEventListener.Get(addButtonInSellWindow.gameObject).onPress     = OnAddButtonInSellWindowPress;
        UIEventListener.Get(reduceButtonInSellWindow.gameObject).onPress  = OnReduceButtonInSellWindowPress;
    }

    void OnEnable()
    {
        Messenger.AddListener<bool, ItemDB[]>("OnItemsRemove", OnItemsChanged);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<bool, ItemDB[]>("OnItemsRemove", OnItemsChanged);
    }

    void Update()
    {        
        AdjustChangeSellNum();
    }
    #endregion


    #region FUNCTION
    /// <summary>
    /// Hold-to-repeat: a step happens whenever frameCount is 0, and each step grows the step size
    /// by one. Example: holding add with 1 of 10 goes to 2, waits 15 frames, goes to 4, waits 3
    /// frames, goes to 7, then reaches 11 and is clamped to 10, which stops the stepping.
    /// </summary>
    void AdjustChangeSellNum()
    {
        if (addReduceNum != 0 && SellItemCell != null)
        {
            if (frameCount == 0)
            {
                itemSellNum += addReduceNum;

                if (itemSellNum < 1)
                { 
                    itemSellNum = 1;
                    addReduceNum = 0;
                }
                else if (itemSellNum > SellItemCell.Data.wNum)
                {
                    itemSellNum = SellItemCell.Data.wNum;
                    addReduceNum = 0;
                }
                else
                    addReduceNum += addReduceNum > 0 ? 1 : -1;

                RefreshSellWindow();
            }

            // The long 15-frame wait applies only after the first step, when the size is ±2; every
            // later step waits 3 frames.
            if (addReduceNum == 2 || addReduceNum == -2)        
                frameCount = (frameCount + 1) % 15;
            else
                frameCount = (frameCount + 1) % 3;
        }
        else
        {
            frameCount = 0;
        }
    }

    void OnItemsChanged(bool suc, ItemDB[] items)
    {
        if (!suc || items == null || items.Length == 0)
            return;
        
        for (int i = 0; i < items.Length; ++i)
        {
            if (items[i] == null)
                continue;

            // resItem is set only by SetItemInfo, so until Show has run there is no item to match.
            if (resItem != null && items[i].iID == resItem.iID)
            {
                // An id of 0 or less, or a count of 0, means the stack is gone, so the popup
                // closes. Otherwise SetItemInfo reloads the item, resets the sell amount to the
                // new count, shows the description window and closes the sell window.
                if (items[i].iID <= 0 || items[i].wNum == 0)
                    Hide();
                else
                    SetItemInfo(items[i]);
                
                // Stops at the first matching entry.
                return;
            }
        }
    }
    /// <summary> 进入详细信息界面 </summary>
    void OnDetailButtonInDescWindowClick(GameObject go)
    {
        descWindow.SetActive(false);
        detailWindow.SetActive(true);
    }
    /// <summary> 进入卖出界面 </summary>
    void OnSellButtonInDescWindowClick(GameObject go)
    {
        descWindow.SetActive(false);
        sellWindow.SetActive(true);
        // The sell window always opens at the whole stack.
        itemSellNum = SellItemCell.Data.wNum;
        RefreshSellWindow();
    } 
    /// <summary> 退出物品详细信息 </summary>   
    void OnHideButtonInDetailWindowClick(GameObject go)
    {        
        descWindow.SetActive(true);
        detailWindow.SetActive(false);
    }
    /// <summary> 退出物品出售界面 </summary>   
    void OnHideButtonInSellWindowClick(GameObject go)
    {        
        descWindow.SetActive(true);
        sellWindow.SetActive(false);
    }
    /// <summary> 发送出售请求到服务端 </summary>
    void OnSellButtonInSellWindowClick(GameObject go)
    {
        if (resItem == null)
            return;
        
        // Sends the config id and the current amount. Both this popup and ItemsPanel react to the
        // OnItemsRemove message.
        CItemSystem.instance.SellItem(resItem.iID, itemSellNum);
    }
    /// <summary> 按住增加按钮 </summary>
    void OnAddButtonInSellWindowPress(GameObject go, bool isPress)
    {   
        // Pressing starts stepping by 1 and releasing stops it; AdjustChangeSellNum does the
        // actual stepping.
        addReduceNum = isPress ? 1 : 0;
        RefreshSellWindow();
    }

    /// <summary> 按住减少按钮 </summary>
    void OnReduceButtonInSellWindowPress(GameObject go, bool isPress)
    {        
        addReduceNum = isPress ? -1 : 0;
        RefreshSellWindow();
    }



    /// <summary> 设置Desc窗口的显示 </summary>
    void SetDescWindow()
    {        
        if (resItem == null)
            return;

        nameLabelInDescWindow.text = Common.UTF8ByteToString(resItem.szName);
        funcLabelInDescWindow.text = Common.UTF8ByteToString(resItem.szFuncDesc);
        // The background is sized to the function text plus 40, and the description label is
        // placed that far below the background's parent, so a longer function text pushes the
        // description down.
        funcBKInDescWindow.height = funcLabelInDescWindow.height + 40;
        descLabelInDescWindow.transform.localPosition = funcBKInDescWindow.transform.parent.localPosition - new Vector3(0f,funcBKInDescWindow.height,0f);
        descLabelInDescWindow.text = Common.UTF8ByteToString(resItem.szDesc);
        
        unitPriceLabelInDescWindow.text = "售价:       " + resItem.iSellPrice.ToString() ;
    }
    
    /// <summary> 设置Sell窗口的显示 </summary>
    void SetSellWindow()
    {
        if (resItem == null)
            return;
        unitPriceLabelInSellWindow.text = resItem.iSellPrice.ToString();

        RefreshSellWindow();
    }
    /// <summary> 
    /// 刷新sell窗口的显示 
    /// </summary>
    void RefreshSellWindow()
    {        
        if (this.SellItemCell == null || resItem == null)
            return;

        // The total is the unit price times the amount. Example: price 25 and amount 4 give 100.
        totalPriceLabelInSellWindow.text = (this.resItem.iSellPrice * itemSellNum).ToString();
        sellCountLabelInSellWindow.text  = itemSellNum.ToString();

        // At the whole stack only reduce is enabled, and at 1 only add is enabled. With a stack of
        // 1 the first branch wins, so reduce stays enabled.
        if (itemSellNum >= this.SellItemCell.Data.wNum)        
        {            
            addButtonInSellWindow.isEnabled = false;
            reduceButtonInSellWindow.isEnabled = true;
        }
        else if (itemSellNum <= 1)        
        {            
            addButtonInSellWindow.isEnabled = true;
            reduceButtonInSellWindow.isEnabled = false;
        }        
        else
        {
            addButtonInSellWindow.isEnabled = true;
            reduceButtonInSellWindow.isEnabled = true;
        }
    }

    /// <summary> 设置详细信息窗口的显示 </summary>
    void SetDetailWindow()
    {
        if (resItem == null)
            return;

        // Only the config id is passed to the detail view.
        infoInDetailWindow.itemID = resItem.iID;
    }


    /// <summary> 显示窗口 </summary>
    public void Show(ItemDB item)
    {
        // Show always opens on the description window.
        descWindow.SetActive(true);
        detailWindow.SetActive(false);
        sellWindow.SetActive(false);
        
        CharacterTip.SetActive(false);
        // SetItemInfo must run first, because the three window setters read resItem and the sell
        // cell's data.
        SetItemInfo(item);
        SetDescWindow();
        SetSellWindow();
        SetDetailWindow();
    }

    /// <summary> 隐藏窗口 </summary>
    public void Hide()
    {
        descWindow.SetActive(false);
        detailWindow.SetActive(false);
        sellWindow.SetActive(false);

        CharacterTip.SetActive(true);
    }

    void SetItemInfo(ItemDB item)
    {   
        // All three cells show the same ItemDB.
        DescItemCell.Data   = item;
        DetailItemCell.Data = item;
        SellItemCell.Data   = item;

        int iItemResId    = item.iID;
        // If the config lookup fails, resItem is null and every window setter returns without
        // changing anything.
        resItem           = ResCtrlSystem.instance.resItemBag.GetRecord(iItemResId);        
        itemSellNum       = item.wNum;

        descWindow.SetActive(true);
        sellWindow.SetActive(false);
    }
    #endregion
}
