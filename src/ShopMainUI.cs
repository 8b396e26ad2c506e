/*
 * Drives the main shop window. A mall ID and tab pick a shop. Its item list is requested from the
 * server when that tab has not been requested yet or its data is obsolete; otherwise it is drawn
 * from CItemSystem into a fixed pool of cells. Every successful shop reply redraws the current
 * tab, which also closes the buy and refresh windows. Clicking a cell opens the buy window for
 * that index. Buy, refresh and view requests all carry the mall and tab, and the money type of the
 * last buy picks the sound played when its reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using conf;
using cs;

public class ShopMainUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; OnShopCmd redraws only while it is set.
    /// </summary>
    static public ShopMainUI instance;

    public UILabel title;               //大类型标题
    public GameObject[] tabGroup;       //三大类型子分类loading text
    public UIGrid grid;                 //商品栅格区
    public UILabel refreshTimeLabel;    //刷新时间标题
    public UISprite refreshMoneyIcon;  
    public GameObject refresh;

    public ShopItem buyWindow;
    public GameObject refreshWindow;

    public GameObject gameScore;        //上方游戏分数

    public UISprite gameScoreIcon;
    public UILabel gameScoreCount;

    //当前页数据
    private int _iMallID;
    private int _curTab;

    //商品缓存
    private List<ShopItem> _itemsCache = new List<ShopItem>();
    /// <summary>
    /// Tabs of the current mall already requested. OpenShopByID clears it, so a newly opened mall
    /// asks the server again for each tab.
    /// </summary>
    private Dictionary<int, bool> _dataRequested = new Dictionary<int, bool>();

    string[] _strTitle = new string[] { "军火商店",
        "兑换商店"
        };

    /// <summary>
    /// Tab counts per mall, indexed like _strTitle by mall ID minus one.
    /// </summary>
    int[] _iTabCount = new int[] { 4, //军火商店tab数量
        2, //兑换商店tab数量
        };

    //购买窗口下标
    private int _buyIndex = -1;
    /// <summary>
    /// Money type of the last buy request, kept so that PlayMoneySound can use it when the reply
    /// arrives.
    /// </summary>
    private int _buyMoneyType;
    /// <summary>
    /// Score type of the exchange shop tab, set by UpdateShopItemList and read when the refresh and
    /// score widgets are drawn; 0 for the arms shop.
    /// </summary>
    private int _iScoreType;

    void Awake()
    {
        instance = this;
        // Cells are created once here and reused for every tab.
        InitShopItemCache();
    }

    void OnDestroy()
    {
        instance = null;
        EventDispatcher eventDISP = CGameRoot.GetGameSystem<EventDispatcher>();
        if (eventDISP != null)
        {
            eventDISP.UnRegistEventListener((int)IGGGameEvent.GAME_EVENT_RECVSVRMSG, this.OnShopCmd);
        }
    }

    void OnEnable()
    {
        EventDispatcher eventDISP = CGameRoot.GetGameSystem<EventDispatcher>();
        // Registered on every enable (the dispatcher ignores a repeat) and removed at OnDestroy.
        eventDISP.RegistEventListener((int)IGGGameEvent.GAME_EVENT_RECVSVRMSG, this.OnShopCmd);
    }

    //外部添加入口
    public void OpenShopByID(int iMallID, int iTabID = 0)
    {
        // Mall IDs start at 1: ID 2 uses the title and tab count at index 1, and only IDs 1 and 2
        // pass.
        int iMallIndex = iMallID - 1;
        if (iMallIndex < 0 || iMallIndex >= _strTitle.Length || iTabID < 0 || iTabID > _iTabCount[iMallIndex])
        {
            return;
        }

        _iMallID = iMallID;
        _curTab = iTabID;
        ShowTabGroup(iMallID, iTabID);

        //显示标题
        if (null != title)
        {
            title.text = _strTitle[iMallIndex];
        }

        //先重置一下
        if (null == _dataRequested)
        {
            _dataRequested = new Dictionary<int, bool>();
        }
        else
        {
            _dataRequested.Clear();
        }
        //显示商品
        UpdateShopItemList();
    }

    //显示分类标签页
    void ShowTabGroup(int iMallID, int iTabID)
    {
        for (int i = 0; i < tabGroup.Length; i++)
        {
            tabGroup[i].SetActive(false);
        }

        // Only the opened mall's tab group stays visible. Every toggle in it is switched off
        // before the requested tab is switched on.
        tabGroup[iMallID - 1].SetActive(true);
        UIToggle[] tabs = tabGroup[iMallID - 1].GetComponentsInChildren<UIToggle>();
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].value = false;
        }
        //本地设置会打开的tab页
        tabs[iTabID].value = true;
    }

    //缓存商品
    void InitShopItemCache()
    {
        string itemStr = "Prefabs/GUI/ShopItem";
        //这里多初始化了4个，有需要的话再加，或者弄成动态
        for (int i = 0; i < 12; ++i)
        {
            // At most twelve cells are made, and the loop stops if loading fails.
            // SetCurShopItemList shows only as many entries as there are cells.
            GameObject item = GameObject.Instantiate(Resources.Load(itemStr)) as GameObject;
            if (null == item)
            {
                return;
            }

            item.name = "ItemCell" + i;
            if (null != grid)
            {
                item.transform.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
            }

            _itemsCache.Add(item.GetComponent<ShopItem>());
            // Every cell sends its clicks to OnItemClick, which finds the cell's index in
            // _itemsCache.
            UIEventListener.Get(item).onClick = OnItemClick;
            item.SetActive(false);
        }
    }

    //获取商品列表
    void UpdateShopItemList()
    {
        // Exchange shop tabs use the PVP score and the fort tab uses the fort score; the arms shop
        // leaves it at 0.
        _iScoreType = 0;
        if((int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_EXCHANGE_SHOP == _iMallID)
        {
            _iScoreType = (int)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_PVP;
            if(_curTab == (int)GOODS_EXCHANGE_SHOP_TAB_TYPE.GOODS_EXCHANGE_SHOP_TAB_TYPE_FORT)
            {
                _iScoreType = (int)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_FORT;
            }
        }


        // On the request path the list is drawn later, when the view reply reaches OnShopCmd.
        if (NeedReqNewData())
        {
            ReqShopViewData();
        }
        else
        {
            SetCurShopItemList();
        }
    }

    bool NeedReqNewData()
    {
        // A tab not yet requested since the mall was opened always asks the server; after that,
        // only obsolete data triggers a new view request.
        if (!_dataRequested.ContainsKey(_curTab))
        {
            return true;
        }

        int iShopID = GetCurShopID();

        //鉴定商店信息是否过期
        if (CItemSystem.instance.IsShopDataObsolete(iShopID))
        {
            return true;
        }

        return false;
    }

    void ReqShopViewData()
    {
        CSCltPkgBody reqPkg = new CSCltPkgBody();
        reqPkg.construct((int)CS_CMD_TYPE.CS_CMD_SHOP);
        reqPkg.stShop.chOperation = (sbyte)CSShopOp.CS_SHOP_OP_VIEW;
        reqPkg.stShop.stData.construct((byte)CSShopOp.CS_SHOP_OP_VIEW);
        reqPkg.stShop.stData.stShopView.bMallID = (byte)_iMallID;
        reqPkg.stShop.stData.stShopView.bMallTabID = (byte)_curTab;

        NetworkSystem netSystem = CGameRoot.GetGameSystem<NetworkSystem>();
        netSystem.SendMsg(reqPkg, CS_CMD_TYPE.CS_CMD_SHOP);
        
        // Marked as requested when the request is sent, so switching back before the reply arrives
        // sends no second request unless the data is obsolete.
        if (_dataRequested.ContainsKey(_curTab))
        {
            _dataRequested[_curTab] = true;
        }
        else
        {
            _dataRequested.Add(_curTab, true);
        }
    }

    void OnShopUpdate()
    {
        SetCurShopItemList();   
    }

    void SetCurShopItemList()
    {
        int iShopID = GetCurShopID();
        if (null == CItemSystem.instance)
        {
            return;
        }
        CSShopData shopData = CItemSystem.instance.GetShopData(iShopID);

        if (null == shopData)
        {
            return;
        }

        // Computed but never read.
        bool bIsNeedRefresh = (shopData.iNextSystemRefreshTime > 0);

        CSShopRefresh shopList = shopData.stShopData;

        // Cell i shows server entry i. Cells past bItemNum are hidden, and entries past the pool
        // size are not shown.
        for (int i = 0; i < _itemsCache.Count; i++)
        {
            ShopItem item = _itemsCache[i];
            if (null == item)
            {
                continue;
            }
            if (i >= shopList.bItemNum)
            {
                if (null != item.gameObject)
                {
                    item.gameObject.SetActive(false);
                }
            }
            else
            {
                item.Init(shopList.astItemInfo[i], _iMallID, _curTab);

                item.gameObject.SetActive(true);
            }
        }

        if (null != grid)
        {
            grid.Reposition();
        }

        //显示刷新相关
        int iRefreshHour = GetNextSystemRefreshHour(shopData);
        SetRefreshData(iRefreshHour);
        SetGameScore();

        //新加入判断，如果显示的tab页内容刷新，就默认取消
        if (null != refreshWindow)
        {
            // Any redraw, including the one after a buy or refresh reply, closes both the refresh
            // window and the buy window.
            refreshWindow.SetActive(false);
        }

        if (null != buyWindow)
        {
            buyWindow.gameObject.SetActive(false);
        }
    }

    //设置刷新数据，只有0级tab和兑换商店会显示
    void SetRefreshData(int iRefreshHour)
    {
        // Refresh controls appear for every exchange shop tab and for tab 0 of the arms shop.
        bool bShowRefresh = (_iMallID == (int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_EXCHANGE_SHOP || 
                             (_iMallID == (int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_ARMS_SHOP && _curTab == 0));

        if (null != refresh)
        {
            refresh.SetActive(bShowRefresh);
        }
        if (bShowRefresh)
        {
            if (null != refreshTimeLabel)
            {
                // Pads single-digit hours: 8 becomes 08:00 and 14 stays 14:00; a missing refresh
                // time shows 00:00.
                if (iRefreshHour < 10)
                {
                    refreshTimeLabel.text = "0" + iRefreshHour + ":00";
                }
                else
                {
                    refreshTimeLabel.text = iRefreshHour + ":00";
                }
            }

            //设置手动刷新钱币图标
            if (null != refreshMoneyIcon)
            {
                // The exchange shop shows the icon of the current score type; the arms shop uses a
                // fixed sprite name.
                if (_iMallID == (int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_EXCHANGE_SHOP)
                {
                    if (null != ResCtrlSystem.instance && null != ResCtrlSystem.instance.resGameScore)
                    {
                        ResGameScore resGameScore = ResCtrlSystem.instance.resGameScore.GetRecord(_iScoreType);
                        if(null != resGameScore)
                        {
                            refreshMoneyIcon.spriteName = Common.ByteToString(resGameScore.szIcon);
                        }
                    }
                }
                else
                {
                    refreshMoneyIcon.spriteName = "2";
                }
            }
        }
    }

    void SetGameScore()
    {
        // The score bar shows only for the exchange shop, with the player's amount and icon for
        // _iScoreType.
        if(_iMallID != (int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_EXCHANGE_SHOP)
        {
            gameScore.SetActive(false);
            return;
        }

        //根据当前商店类型，显示相应货币
        gameScore.SetActive(true);
        gameScoreCount.text = CPlayerSystem.instance.GetGameScore(_iScoreType).ToString();

        ResGameScore resGameScore = ResCtrlSystem.instance.resGameScore.GetRecord(_iScoreType);
        if(null != resGameScore)
        {
            gameScoreIcon.spriteName = Common.ByteToString(resGameScore.szIcon);
        }
    }

    int GetNextSystemRefreshHour(CSShopData shopData)
    {
        // Returns 0 when there is no refresh time; otherwise the hour of the converted time.
        if (null == shopData || 0 == shopData.iNextSystemRefreshTime)
        {
            return 0;
        }
        return Common.ConvertIntDateTime(shopData.iNextSystemRefreshTime).Hour;
    }

    //合成商店id
    int GetCurShopID()
    {
        // Example: mall 2, tab 1 gives shop ID 21. Tab numbers of 10 or more would overlap the
        // next mall's IDs.
        return _iMallID * 10 + _curTab;
    }

    //点击具体商品回调
    void OnItemClick(GameObject item)
    {
        // A cell's position in the pool equals its entry index, because SetCurShopItemList fills
        // cell i with entry i.
        int itemIndex = _itemsCache.IndexOf(item.GetComponent<ShopItem>());
        CSShopItemInfo buyItemInfo = GetItemInfo(itemIndex);
        // Sold-out entries and cells past the current list do not open the buy window.
        if (null == buyItemInfo || 1 == buyItemInfo.chIsSoldOut)
        {
            return;
        }

        _buyIndex = itemIndex;
        buyWindow.gameObject.SetActive(true);
        buyWindow.Init(buyItemInfo, _iMallID, _curTab);
        refreshWindow.SetActive(false);
    }

    //获取具体某个商品的数据
    CSShopItemInfo GetItemInfo(int index)
    {
        int iShopID = GetCurShopID();
        CSShopData shopData = CItemSystem.instance.GetShopData(iShopID);
        // Returns null for negative indices, including the starting -1, and for indices past the
        // current list.
        if (null == shopData || index < 0)
        {
            return null;
        }

        CSShopRefresh refresh = shopData.stShopData;
        if (index >= refresh.bItemNum)
        {
            return null;
        }
        return refresh.astItemInfo[index];
    }

    //切页
    void SwitchTab(int index)
    {
        if (index < 0)
        {
            return;
        }

        // Reselecting the current tab does nothing, so it neither redraws nor requests data.
        if (_curTab == index)
        {
            return;
        }

        _curTab = index;
        UpdateShopItemList();
    }

    #region UIInterface

    //部分UI按钮事件响应

    //切页回调
    public void OnTabActive()
    {
        UIToggle toggle = UIToggle.current;
        //不用点击所有页面函数都会调用
        if (!toggle.value)
        {
            return;
        }

        // The toggle's groupStop value is used as the tab index.
        SwitchTab(toggle.groupStop);
    }

    //打开刷新窗口
    public void OnOpenRefreshWindow()
    {
        //设置货币类型
        RefreshShop shop = refreshWindow.GetComponent<RefreshShop>();
        // ShopID is set before the window is activated because RefreshShop reads it in OnEnable;
        // the icon is copied from the main refresh icon.
        if (null != shop)
        {
            shop.ShopID = GetCurShopID();
            shop.SetScoreIcon(refreshMoneyIcon.spriteName);
        }
        
        
        refreshWindow.SetActive(true);
        buyWindow.gameObject.SetActive(false);
    }
    //取消刷新
    public void OnClickRefreshCancel()
    {
        refreshWindow.SetActive(false);
    }

    //跳转到vip界面
    public void GoToVIPRecharge()
    {
        GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
    }
    //确定刷新
    public void OnClickRefreshConfirm()
    {
        // The window is not closed here. The success reply redraws the tab through OnShopCmd, and
        // that redraw closes it.
        CSCltPkgBody reqPkg = new CSCltPkgBody();
        reqPkg.construct((int)CS_CMD_TYPE.CS_CMD_SHOP);
        reqPkg.stShop.chOperation = (sbyte)CSShopOp.CS_SHOP_OP_REFRESH;
        reqPkg.stShop.stData.construct((byte)CSShopOp.CS_SHOP_OP_REFRESH);
        reqPkg.stShop.stData.stShopRefresh.bMallID = (byte)_iMallID;
        reqPkg.stShop.stData.stShopRefresh.bMallTabID = (byte)_curTab;

        NetworkSystem netSystem = CGameRoot.GetGameSystem<NetworkSystem>();
        netSystem.SendMsg(reqPkg, CS_CMD_TYPE.CS_CMD_SHOP);
    }

    //确认购买
    public void OnClickBuyBtn()
    {
        CSShopItemInfo buyItemInfo = GetItemInfo(_buyIndex);
        if (null == buyItemInfo || buyItemInfo.iItemNum <= 0)
        {
            return;
        }

        // If the check fails, the notice ID depends on the money type, with 402 for types not
        // listed, and no request is sent.
        if (!CPlayerSystem.instance.CheckMoneyGuide(buyItemInfo.chMoneyType, buyItemInfo.iMoneyPrice, true))
        {
            int errorID = 402;
            if (buyItemInfo.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_PVP)
            {
                errorID = 1404;
            }
            else if (buyItemInfo.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_FORT)
            {
                errorID = 1405;
            }
            else if (buyItemInfo.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD)
            {
                errorID = 1403;
            }
            else if(buyItemInfo.chMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND)
            {
                errorID = 1402;
            }
            SysNotice.instance.AddNotice(errorID);
            return;
        }

        _buyMoneyType = buyItemInfo.chMoneyType;

        CSCltPkgBody reqPkg = new CSCltPkgBody();
        reqPkg.construct((int)CS_CMD_TYPE.CS_CMD_SHOP);
        reqPkg.stShop.chOperation = (sbyte)CSShopOp.CS_SHOP_OP_BUY_EX;
        reqPkg.stShop.stData.construct((byte)CSShopOp.CS_SHOP_OP_BUY_EX);
        // The server receives the cell index together with the item ID, count, mall and tab.
        reqPkg.stShop.stData.stShopBuyEx.bItemIndex = (byte)_buyIndex;
        reqPkg.stShop.stData.stShopBuyEx.iItemID = buyItemInfo.iItemID;
        reqPkg.stShop.stData.stShopBuyEx.iNum = buyItemInfo.iItemNum;
        reqPkg.stShop.stData.stShopBuyEx.bMallID = (byte)_iMallID;
        reqPkg.stShop.stData.stShopBuyEx.bMallTabID = (byte)_curTab;

        NetworkSystem netSystem = CGameRoot.GetGameSystem<NetworkSystem>();
        netSystem.SendMsg(reqPkg, CS_CMD_TYPE.CS_CMD_SHOP);
    }
    #endregion

    HandleEventReturns OnShopCmd(EventBase eventBase)
    {
        CSSvrPkgBody svrPkgBody = eventBase.eventValue as CSSvrPkgBody;
        if (null == svrPkgBody)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        CSShopS rsp = svrPkgBody.stShop;
        // Any successful shop reply redraws the current tab, whatever its operation; the event
        // always goes on to other listeners.
        if (rsp.nEno == 0)
        {
            //刷新
            if (null != instance)
            {
                OnShopUpdate();
            }

            //没有货币变化，不需要播放音效
            if (rsp.chOperation == (int)CSShopOp.CS_SHOP_OP_BUY_EX)
            {
                // Only buy replies play a sound.
                PlayMoneySound(rsp.stData.stShopBuyEx.stShopData);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    //播放购买时的对应货币音效
    void PlayMoneySound(CSShopRefresh shopData)
    {
        // The reply's list must be non-empty. The sound then depends on the money type stored by
        // OnClickBuyBtn, and other money types play none.
        if(null == shopData || 0 == shopData.bItemNum)
        {
            return;
        }
            
        if(_buyMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD)      //金币
        {
            AudioManager.instance.PlayEffectSoundByType(ClipType.GETCOIN, false, 0);
        }
        else if(_buyMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND)  //钻石
        {
            AudioManager.instance.PlayEffectSoundByType(ClipType.GETDIAMOND, false, 0);
        }
    }

    public void CloseBuyWindow()
    {
        buyWindow.gameObject.SetActive(false);
    }
}
