/*
 * Builds a list of shop cells from the shop resource table and reacts to server shop replies. An
 * "OpenShop" message passes a shop ID to InitShopList. That method adds one prefab per table entry
 * to the grid, then shows the description of the buff tied to the first item of shop 7. Server
 * replies arrive through the event dispatcher: a successful buy refreshes the matching cell, the
 * buff text and a notice, and any error code becomes a notice. While _bInited is set, a later open
 * reuses the built list; OnDisable clears the flag unless the open shop is shop 7.
 */
using UnityEngine;
using System.Collections.Generic;
using conf;
using cs;
using COMMON;

public class EndlessShopUI : MonoBehaviour
{
    //相关UI控件
    public UILabel BlessBuffDesc;
    public GameObject ItemGrid;
    public UIScrollView ScrollView;

    //当前活动所使用的商店ID
    int _iEndlesShopID = 7;

    //条目存储容器
    List<GameObject> _shopItemList;

    //表格实例
    private int _shopID;
    /// <summary>
    /// True once InitShopList has passed its guard; while it is set, InitShopList returns at once.
    /// </summary>
    bool _bInited;
    ResCtrlSystem _resSystem;

    /// <summary>
    /// 是否打开钻石充值界面
    /// </summary>
    bool _showRechargeDlg;

    /// <summary>
    /// Item ID of the first entry of shop 7, looked up once; 0 means it has not been looked up yet.
    /// </summary>
    int _iBlessItemID;

    void Awake()
    {
        _resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        EventDispatcher eventDISP = CGameRoot.GetGameSystem<EventDispatcher>();
        // Registered in Awake and never removed, so buy results are handled even while the panel is
        // hidden.
        eventDISP.RegistEventListener((int)IGGGameEvent.GAME_EVENT_RECVSVRMSG, this.onReceiveShopRes);

        _shopItemList = new List<GameObject>();

        _bInited = false;

        // Other code opens the shop by broadcasting "OpenShop" with a shop ID.
        Messenger.AddListener<int>("OpenShop", OnOpenShop); 
    }

    void OnDisable()
    {
        //防止其他地方打开商店
        if ((_shopID != _iEndlesShopID))
        {
            // With the flag cleared, the next OnOpenShop rebuilds the list, so a shop opened later
            // does not keep old cells. _shopID starts at 0, so hiding before any open also clears
            // the flag.
            _bInited = false;
        }
    }

    public void OnOpenShop(int iShopID)
    {

        this.InitShopList(iShopID);

    }

    void InitShopList(int iShopID)
    {
        // Returns while a list is built, so opening the same or another shop again changes nothing
        // until OnDisable clears _bInited.
        if(_bInited || null == _resSystem)
        {
            return;
        }

        _bInited = true;

        _shopID = iShopID;

        ResShopDesc resDesc = _resSystem.resShop.GetRecord(_shopID);
        if(null == resDesc)
        {
            Debug.Log("EndlessShopUI: InitShopList: get shop res by[" + _shopID + "] fail");
            return;
        }

        if(resDesc.astItems[0].chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND)
        {
            _showRechargeDlg = true;
        }

        ClearShopItemUI();
        
        string strItemPath = "Prefabs/GUI/ShopItemCell"; ;
        if(_iEndlesShopID == _shopID)
        {
            strItemPath = "Prefabs/GUI/EndlessItem";
        }

        // Entries are read in table order and the loop stops at the first empty ID, so cell i
        // always shows table entry i. onReceiveShopRes relies on this when it maps a buy index
        // into _shopItemList. Example: IDs 5, 9, 0, 12 give two cells, and entry 3 is never shown.
        for(int i=0; i<(int)ESHOP_ITEM.MAX_SHOPITEM; i++)
        {
            if(resDesc.astItems[i].iItemID <= 0)
            {
                break;
            }

            GameObject itemObj = MapHelper.CreateGameObjWithPerfab(strItemPath);
            if( null == itemObj )
            {
                Debug.Log("instance shop item cell fail");
                return;
            }

            itemObj.name = "ShopItem" + i;
            // The cell is parented under the grid with local position and scale reset so that the
            // grid's Reposition lays it out.
            itemObj.transform.parent = this.ItemGrid.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;

            EndlessShopItem itemCell = itemObj.GetComponent<EndlessShopItem>();
            itemCell.InitItem(iShopID, i);

            _shopItemList.Add(itemObj);
        }

        if ((null != this.ItemGrid) && null != this.ItemGrid.GetComponent<UIGrid>())
        {
            this.ItemGrid.GetComponent<UIGrid>().Reposition();
        }

        //更新年兽buff显示
        ShowBlessBuffDesc();
    }

    void GetBlessBuffItemID()
    {
        if(0 != _iBlessItemID)
        {
            return;
        }

        ResShopDesc res = _resSystem.resShop.GetRecord(_iEndlesShopID);
        if(null == res)
        {
            return;
        }

        // The first entry of shop 7 is taken as the item whose buff is described.
        _iBlessItemID = res.astItems[0].iItemID;        
    }

    void ShowBlessBuffDesc()
    {
        if(null == BlessBuffDesc)
        {
            return;
        }

        GetBlessBuffItemID();

        CItemSystem itemSys = CGameRoot.GetGameSystem<CItemSystem>();
        // Cleared first, so the label stays empty when the item has no buff record.
        BlessBuffDesc.text = string.Empty;
        //已经购买
        int iBuffID = itemSys.GetItemBuffID(_iBlessItemID);
        // The item's buff ID picks the buff record whose description is shown.
        ResBuff resBuff = _resSystem.resBuff.GetRecord(iBuffID);
        if(null == resBuff)
        {
            return;
        }

        BlessBuffDesc.text = Common.UTF8ByteToString(resBuff.szDesc);
    }

    void ClearShopItemUI()
    {
        for (int i=0; i<_shopItemList.Count; i++)
        {
            // Each cell leaves the grid before it is destroyed at once, so the Reposition that
            // follows sees only the new cells.
            _shopItemList[i].transform.parent = null;
            GameObject.DestroyImmediate(_shopItemList[i]);
        }

        _shopItemList.Clear();
    }

    void ShowShopSuccessNotice(CSShopBuyS rsp)
    {
        // Looks up the shop named in the reply, not the open one, so the notice matches what was
        // bought.
        ResShopDesc res = _resSystem.resShop.GetRecord(rsp.iShopID);
        if(null == res)
        {
            return;
        }

        //开始战斗后不显示提示
        if(1 == res.chInFight)
        {
            return;
        }

        // The server's item index picks the table entry that supplies price, money type, count and
        // item name. Money types other than the two named, and missing item records, show as
        // "???".
        ResShopItemDesc resShopItem = res.astItems[(int)rsp.bItemIndex];
        string strMoneyType = "???";
        if (resShopItem.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND)
        {
            strMoneyType = "钻石";
        }
        else if (resShopItem.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD)
        {
            strMoneyType = "金币";
        }
        string strItemName = "???";
        ResItem resItem = _resSystem.resItemBag.GetRecord(resShopItem.iItemID);
        if (null != resItem)
        {
            strItemName = Common.UTF8ByteToString(resItem.szName);
        }
        int iItemNum = resShopItem.iItemNum;
        int iPrice = resShopItem.iMoneyPrice;
        // Example: a price of 50 in diamonds for item A with count 3 gives 花费50钻石获得Ax3.
        string strNotice = "花费" + iPrice + strMoneyType + "获得" + strItemName + "x" + iItemNum;

        SysNotice.instance.AddNotice(strNotice);
    }

    HandleEventReturns onReceiveShopRes(EventBase eventBase)
    {
        // Events whose value is not a server packet pass through untouched.
        CSSvrPkgBody svrPkgBody = eventBase.eventValue as CSSvrPkgBody;
        if (null == svrPkgBody)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        CSShopS rsp = svrPkgBody.stShop;
        if (0 == rsp.nEno)
        {
            // Only successful buys outside a fight are handled here and end the event; other
            // successful operations pass on to later listeners.
            if ((CSShopOp)rsp.chOperation == CSShopOp.CS_SHOP_OP_BUY && !PointsSystem.instance.IsInFight())
            {
                Debug.Log("====== Recv Shop Buy Res succ from Svr: ItemIdx[" + rsp.stData.stShopBuy.bItemIndex + "] Shop[" + rsp.stData.stShopBuy.iShopID + "] ======");
                int iIndex = rsp.stData.stShopBuy.bItemIndex;
                // The index comes from the server, so it is checked against the built cells; the
                // cell is chosen by index alone.
                if ((iIndex >= 0 && iIndex < _shopItemList.Count) && null != _shopItemList[iIndex] && null != _shopItemList[iIndex].GetComponent<EndlessShopItem>())
                {
                    _shopItemList[iIndex].GetComponent<EndlessShopItem>().UpdateShopItemOwnInfo();
                }

                //更新年兽buff显示
                ShowBlessBuffDesc();

                //Show购买成功提示框
                ShowShopSuccessNotice(rsp.stData.stShopBuy);

                return HandleEventReturns.EVENT_END;
            }
        }
        else
        {
            // A failed shop operation of any kind is reported by its error code and ends the
            // event.
            SysNotice.instance.AddNotice((int)rsp.nEno);
            return HandleEventReturns.EVENT_END;
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }


    //响应界面按钮回调
    public void OnClickCloseBtn()
    {
        // Hiding the panel runs OnDisable, which decides whether the next open rebuilds the list.
        this.gameObject.SetActive(false);
    }
}
