/*
 * Client-side bag and shop cache. The player's item slots live in one array in which null marks a
 * free slot; lookups check that array against the resource tables, and sell and compose requests
 * are sent to the server. SysInitial must run first: it registers OnNetworkMessage for the
 * item-change, item-op and shop commands and resolves the network and resource systems.
 * InitlizeData loads the bag, and server pushes then go through OnNetworkMessage into
 * ProcessItemsChange, which merges entries by instance ID, compacts the array, inserts new entries
 * through AddNewItems and broadcasts through Messenger. Shop snapshots are cached under
 * GenerateShopID keys and read by the refresh helpers, and static helpers map ranks to sprites,
 * colors and labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using conf;
using cs;
using UnityEngine;

public class CItemSystem : CGameSystem
{
    /// <summary>
    /// Set in SysInitial rather than the constructor; static helpers such as GetSkillItemLeftNum
    /// read through it, so they need SysInitial to have run.
    /// </summary>
    public static CItemSystem instance;
    /// <summary>
    /// A null entry is a free slot, and every lookup skips nulls. AddNewItems fills nulls from the
    /// end and grows the array only when none are left.
    /// </summary>
    private ItemDB[] _items;   // 背包列表
    /// <summary>
    /// Created on the first UpdateNewArriveItem call, so readers treat null as an empty list.
    /// </summary>
    private List<int> newArriveItemID;
    public int SlotCount { get { return _slotCount; } } // 当前背包的物品数

    public static int BOMB_SKILLID = 1;   // 枪炮瞄准镜的技能ID
    public static int BOMB_ITEMID = 104;  // 枪炮瞄准镜的物品ID
    public static int LOOT_ITEM_TYPE_SCORE = 100;   // 掉落为积分类型

    /// <summary>
    /// Set from wItemNum on load and recounted in ProcessItemsChange; AddItemCount does not change
    /// it.
    /// </summary>
    private int _slotCount;
    /// <summary>
    /// Latest full shop snapshot per GenerateShopID key, replaced wholesale by UpdateShopData.
    /// </summary>
    private Dictionary<int, CSShopData> _shopData;
    /// <summary>
    /// Only these four types have labels; any other type gives an empty string in
    /// GetItemTypeStrByType.
    /// </summary>
    private Dictionary<ResItemType, string> _typeName;

    private INetworkSystem _network;
    private ResCtrlSystem _resSystem;

    /// <summary>
    /// Messenger event names broadcast after a server item change, together with the success flag
    /// and the changed items.
    /// </summary>
    public const string SC_MSG_REMOVE = "OnItemsRemove";
    public const string SC_MSG_ADD = "OnItemsAdd";

    public const int ONE_DAY_SECONDS = 24 * 60 * 60;
    /// <summary>
    /// Display cap used by GetShowNum.
    /// </summary>
    public const int MAX_SHOW_NUM = 999;

    public CItemSystem()
    {
        // A one-slot array holding null, so lookups before InitlizeData find nothing instead of
        // failing on a null array.
        _items = new ItemDB[1];
        _shopData = new Dictionary<int, CSShopData>();
        _typeName = new Dictionary<ResItemType, string>() 
        {
            {ResItemType.RES_ITEM_TYPE_DRIVERMATERIAL, "英魂"},
            {ResItemType.RES_ITEM_TYPE_ORE, "矿石"},
            {ResItemType.RES_ITEM_TYPE_ARM, "装备"},
            {ResItemType.RES_ITEM_TYPE_OTHER, "其他"},
        };
    }

    public override void SysInitial()
    {
        instance = this;
        szSysName = this.GetType().ToString();

        if (m_GameEventDispatcher != null)
        {
            // All three commands share one handler, which switches on the event ID.
            m_GameEventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_ITEM_CHG, OnNetworkMessage);   // 协议: 物品改变推送
            m_GameEventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_ITEM_OP, OnNetworkMessage);    // 协议: 道具操作
            m_GameEventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_SHOP, OnNetworkMessage);       // 协议: 商店操作
        }

        _slotCount = 0;
        // Most lookups go through _resSystem, so they depend on this having run.
        _network = CGameRoot.GetGameSystem<NetworkSystem>();
        _resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
    }

    // 初始化背包物品数据
    public void InitlizeData(Bag data)
    {
        // A null bag leaves the previous contents untouched.
        if (data == null)
            return;
        _slotCount = data.wItemNum;
        // Eight spare slots let new items be placed without growing the array; e.g. wItemNum 20
        // gives 28 slots with 20..27 null.
        int ex = 8;
        _items = Common.ArrayResize(data.astItemList, data.wItemNum + ex);
        // The spare tail is nulled explicitly so AddNewItems sees it as free slots.
        for (int i = data.wItemNum; i < data.wItemNum + ex; ++i)
        {
            _items[i] = null;
        }
    }

    // 获取当前背包的所有物品ID, 排除空格数据
    public int[] GetAllItemsID()
    {
        int origin = _items.GetLength(0);
        // An empty slot array returns null rather than an empty result.
        if (origin == 0)
            return null;

        // ret has one entry per slot, not per item; IDs are packed to the front and the remaining
        // entries keep 0.
        int[] ret = new int[origin];
        int count = 0; int retCount = 0;
        for (; count < origin; ++count)
        {
            if (_items[count] == null)
                continue;
            ret[retCount++] = _items[count].iID;
        }
        return ret;
    }

    // 取得道具以物品ID
    public ResItem GetItemByID(int id)
    {
        // Returns the table record only when the bag holds the item; GetItemFromTableByID skips
        // this bag check.
        ItemDB item = null;
        for (int count = 0; count < _items.Length; ++count)
        {
            item = _items[count];
            if (item != null && item.iID == id)
            {
                return _resSystem.resItemBag.GetRecord(id);
            }
        }
        return null;
    }

    // 通过实例ID获取物品
    public ItemDB GetItemByInstID(int instID)
    {
        // Same key that ProcessItemsChange uses to merge server updates; the first matching
        // non-null slot wins.
        ItemDB item = null;
        for (int i = 0; i < _items.Length; ++i)
        {
            item = _items[i];
            if (item != null && item.dwInstID == instID)
                return item;
        }
        return null;
    }

    // 取得物品是通过表中的ID
    public ResItem GetItemFromTableByID(int id)
    {
        return _resSystem.resItemBag.GetRecord(id);
    }

    // 取得道具名字以物品ID
    public string GetItemNameByID(int id)
    {
        // Names are stored as UTF-8 bytes; a missing record gives an empty string.
        ResItem item = _resSystem.resItemBag.GetRecord(id);
        if (item != null)
        {
            return Common.UTF8ByteToString(item.szName);
        }
        return String.Empty;
    }

    // 取得积分道具名字以物品ID
    public string GetScoreNameByID(int id)
    {
        // Reads the score table, not the item table.
        ResGameScore score = _resSystem.resGameScore.GetRecord(id);
        if (score != null)
        {
            return Common.UTF8ByteToString(score.szName);
        }
        return String.Empty;
    }

    public string GetItemTypeStrByID(int id)
    {
        ResItem item = _resSystem.resItemBag.GetRecord(id);
        if (item != null)
        {
            // The table's chItemType is cast to ResItemType for the label lookup.
            return GetItemTypeStrByType(item.chItemType);
        }
        return String.Empty;
    }

    public string GetItemTypeStrByType(int iType)
    {
        if (_typeName.ContainsKey((ResItemType)iType))
        {
            return _typeName[(ResItemType)iType];
        }

        return String.Empty;
    }

    // 取得物品数量以物品ID
    public int GetItemCount(int id)
    {
        // Returns the count of the first matching slot only; other slots with the same ID are not
        // summed.
        foreach (ItemDB item in _items)
        {
            if (item == null)
                continue;
            if (item.iID == id)
                return item.wNum;
        }
        return 0;
    }

    public ItemDB GetItemDBByID(int id)
    {
        foreach (ItemDB item in _items)
        {
            if (item == null)
                continue;
            if (item.iID == id)
                return item;
        }
        return null;
    }

    /// <summary>
    /// Keeps IDs unique: adding an ID already present does nothing, and removing an absent ID does
    /// nothing.
    /// </summary>
    public void UpdateNewArriveItem(int iItemID, bool bAdd)
    {
        if (newArriveItemID == null)
        {
            newArriveItemID = new List<int>();
        }

        foreach (int value in newArriveItemID)
        {
            if (value == iItemID)
            {
                if (!bAdd)
                {
                    // The return right after Remove stops the foreach from continuing over the
                    // changed list.
                    newArriveItemID.Remove(value);
                }

                return;
            }
        }

        if (bAdd)
        {
            newArriveItemID.Add(iItemID);
        }
    }

    public bool IsItemNewArrive(int iItemID)
    {
        if (newArriveItemID == null)
        {
            return false;
        }

        foreach (int value in newArriveItemID)
        {
            if (value == iItemID)
            {
                return true;
            }
        }

        return false;
    }

    public void ClearNewArriveList()
    {
        if (newArriveItemID == null)
        {
            return;
        }

        newArriveItemID.Clear();
    }

    // 客户端拾取物品时调用
    public void AddItemCount(int iItemID, int iCount)
    {
        // Only a positive count flags the item as new, so deductions never mark it.
        if (iCount > 0)
        {
            UpdateNewArriveItem(iItemID, true);
        }

        // Only the first slot with this ID is adjusted.
        foreach (ItemDB item in _items)
        {
            if (item == null || item.iID != iItemID)
                continue;

            // 该doodad的物品在背包中, 增加个数
            int newTotal = iCount + item.wNum;
            // The total must stay within 0..99; e.g. 95 + 10 = 105 logs an error and leaves wNum
            // at 95, and 3 - 5 = -2 does the same.
            if (newTotal < 0)
                Debug.LogError("物品数量错误，扣除个数" + iCount + "大于背包中的物品个数" + item.wNum);
            else if (newTotal > 99)
                Debug.LogError("物品数量错误，超过物品堆叠上限，背包中的物品个数:" + item.wNum
                    + "增加物品个数: " + iCount);
            else
                item.wNum = (ushort)newTotal;
            return;
        }

        // 该doodad不在背包中
        ItemDB newItem = new ItemDB();
        // Instance ID 0 because no server instance exists yet; the entry goes into a free slot
        // through AddNewItems.
        newItem.dwInstID = 0;
        newItem.iID = iItemID;
        newItem.wNum = (ushort)iCount;

        ArrayList itemList = new ArrayList();
        itemList.Add(newItem);
        AddNewItems(itemList);
    }

    /// <summary>
    /// Returns 0 if no slot holds the resource ID.
    /// </summary>
    public uint GetInstIDByResID(int iResID)
    {
        foreach (ItemDB item in _items)
        {
            if (item != null && item.iID == iResID)
            {
                return item.dwInstID;
            }
        }

        return 0;
    }

    // 取得物品
    public List<ItemDB> GetItemsByTabtype(int tabtype)
    {
        // Tab 0 returns every occupied slot. Tabs up to 4 keep items whose table classify type
        // equals the tab, skipping items with no record. Higher tabs return an empty list.
        List<ItemDB> ret = new List<ItemDB>();
        int origin = _items.Length;
        for (int index = 0; index < origin; ++index)
        {
            if (_items[index] == null)
                continue;

            if (tabtype == 0)   // TABTYPE_ALL
                ret.Add(_items[index]);
			else if (tabtype <= 4)
            {
                ResItem record = _resSystem.resItemBag.GetRecord(_items[index].iID);
                if (record != null && record.chItemClassifyType == tabtype)
                    ret.Add(_items[index]);
            }
        }

        return ret;
    }

    // 出售物品
    public bool SellItem(int id, int count)
    {
        // Check if argument is invalid.
        if (id <= 0 || count <= 0)
        {
            Debug.LogError("Invalid parameter.");
            return false;
        }

        // Get item info and check if count of item is availiable.
        ResItem info = GetItemByID(id);
        if (info == null)
        {
            Debug.LogError("Can not find item of id(" + id + ").");
            return false;
        }

        int itemCount = GetItemCount(id);
        if (count > itemCount)
        {
            Debug.LogError("Can not sell more than " + itemCount);
            return false;
        }

        // Send msg.
        CSCltPkgBody msg = new CSCltPkgBody();
        msg.construct((int)CS_CMD_TYPE.CS_CMD_ITEM_OP);
        msg.stItemOp.chType = (sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL;
        msg.stItemOp.stItemOpData.construct((int)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL);
        msg.stItemOp.stItemOpData.stItemSell.iResID = id;
        msg.stItemOp.stItemOpData.stItemSell.wNum = (ushort)count;
        // A non-zero SendMsg result counts as failure; true means only that the request went out,
        // not that the sale succeeded.
        if (_network.SendMsg(msg, CS_CMD_TYPE.CS_CMD_ITEM_OP) != 0)
            return false;

        return true;
    }

    public bool IsComposeItem(int iItemID)
    {
        // Any item with a compose config record counts as composable.
        ResItemComposeConf resConfig = _resSystem.resItemComposeConf.GetRecord(iItemID);

        if (resConfig != null)
        {
            return true;
        }

        return false;
    }

    public bool CheckItemComposeCond(int iItemID)
    {
        ResItemComposeConf resConfig = _resSystem.resItemComposeConf.GetRecord(iItemID);

        if (resConfig == null)
        {
            return false;
        }

        // Material entries with ID 0 or less are skipped, and every other entry needs at least
        // iCount in the bag; e.g. needing 5 while holding 3 returns false.
        for (int i = 0; i < resConfig.astMaterials.Length; i++)
        {
            ComposeMaterial material = resConfig.astMaterials[i];

            if (material.iItemID > 0)
            {
                int curCount = GetItemCount(material.iItemID);

                if (curCount < material.iCount)
                {
                    return false;
                }
            }
        }

        return true;
    }

    // 通知后台合成
    public void SendItemComposeMsg(int iItemID)
    {
        // Sends without checking CheckItemComposeCond or the send result; success is reported
        // later by the OnItemCompose broadcast.
        CSCltPkgBody msg = new CSCltPkgBody();
        msg.construct((int)CS_CMD_TYPE.CS_CMD_ITEM_OP);
        msg.stItemOp.chType = (sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE;
        msg.stItemOp.stItemOpData.construct((int)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE);
        msg.stItemOp.stItemOpData.stItemCompose.iComposeItemID = iItemID;
        _network.SendMsg(msg, CS_CMD_TYPE.CS_CMD_ITEM_OP);
    }

    // 使用消耗品带buff的物品
    public int GetItemBuffID(int id)
    {
        // Reads the buff from the bag entry's special attributes, so an item not in the bag gives
        // 0.
        foreach (ItemDB item in _items)
        {
            if (item == null)
                continue;
            if (item.iID == id)
                return item.stItemSpecAttr.iBuffID;
        }
        return 0;
    }

    // 取得技能物品
    public int GetSkillItemID(int iSkillID)
    {
        // Scans the whole item table in index order and returns the first record using this skill,
        // or 0 if none does.
        for (int i = 0; i < _resSystem.resItemBag.GetCount(); ++i)
        {
            ResItem item = _resSystem.resItemBag.GetRecordByIndex(i);
            if (item == null)
                continue;
            if (item.iSkillID != iSkillID)
                continue;
            return item.iID;
        }
        return 0;
    }

    // 响应服务端
    private HandleEventReturns OnNetworkMessage(EventBase eb)
    {
        // Each case reads only its own sub-structure of the server package.
        CSSvrPkgBody body = (CSSvrPkgBody)eb.eventValue;
        switch ((CS_CMD_TYPE)eb.iEventID)
        {
            // 物品改变
            case CS_CMD_TYPE.CS_CMD_ITEM_CHG:
                {
                    // A zero error code means success; on failure no bag change is applied and ret
                    // stays null.
                    bool status = body.stItemChg.nEno == 0;
                    CS_ITEM_CHG_TYPE type = (CS_ITEM_CHG_TYPE)body.stItemChg.iType;
                    // Change types other than add and delete are broadcast under an empty message
                    // name.
                    string message = type == CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_DEL ? SC_MSG_REMOVE :
                        type == CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_ADD ? SC_MSG_ADD : String.Empty;
                    ItemDB[] ret = status ? ProcessItemsChange(type, body.stItemChg.iNum, 
                         body.stItemChg.astItems, body.stItemChg.chHideSysNotice) : null;

                    Messenger.Broadcast(message, status, ret);
                }
                break;
            // 道具操作返回
            case CS_CMD_TYPE.CS_CMD_ITEM_OP:
                {
                    bool success = body.stItemOp.wEno == 0;
                    CS_ITEM_OP_TYPE type = (CS_ITEM_OP_TYPE)body.stItemOp.chType;
                    if (success)
                    {
                        if (type == CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL)
                        {
                            // A successful sale shows the gold earned, refreshes the open bag tab
                            // and plays the coin sound.
                            SysNotice.instance.AddNotice("出售成功获得" + body.stItemOp.stItemOpData.stItemSell.iGoldGet + "金币");
                            ItemsPanel.instance.UpdateCurTab();
                            AudioManager.instance.PlayEffectSoundByType(ClipType.GETCOIN, false, 0);
                        }
                        else if (type == CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE)
                        {
                            Messenger.Broadcast("OnItemCompose");
                        }
                    }
                }
                break;
            // 商店
            case CS_CMD_TYPE.CS_CMD_SHOP:
                {
                    // View, refresh and extended-buy replies each carry a full shop snapshot that
                    // replaces the cached one.
                    bool status = body.stShop.nEno == 0;
                    CSShopOp operationType = (CSShopOp)body.stShop.chOperation;
                    if (status)
                    {
                        if (operationType == CSShopOp.CS_SHOP_OP_VIEW)
                        {
                            UpdateShopData(body.stShop.stData.stShopView);
                        }
                        else if (operationType == CSShopOp.CS_SHOP_OP_REFRESH)
                        {
                            UpdateShopData(body.stShop.stData.stShopRefresh);
                        }
                        else if (operationType == CSShopOp.CS_SHOP_OP_BUY_EX)
                        {
                            UpdateShopData(body.stShop.stData.stShopBuyEx);
                        }
                    }

                    // A failed shop op shows its error code as a notice and returns EVENT_END, the
                    // only case here that stops further handlers.
                    if (!status)
                    {
                        SysNotice.instance.AddNotice((int)body.stShop.nEno);
                        return HandleEventReturns.EVENT_END;
                    }
                }
                break;
            default:
                break;
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }

    private void UpdateShopData(CSShopData shopData)
    {
        // Removing first matters because Dictionary.Add throws on an existing key.
        int iShopID = GenerateShopID(shopData.bMallID, shopData.bMallTabID);
        if (_shopData.ContainsKey(iShopID))
        {
            _shopData.Remove(iShopID);
        }
        _shopData.Add(iShopID, shopData);
    }

    public int GenerateShopID(int iMallID, int iTabID)
    {
        // Packs mall and tab into one key, e.g. mall 2 and tab 1 give 21; the tab must stay below
        // 10 for GetHardcodeIDWithShopID to split the key back.
        return iMallID * 10 + iTabID;
    }

    // 服务端数据改变推送
    private ItemDB[] ProcessItemsChange(CS_ITEM_CHG_TYPE type, int num, ItemDB[] items, sbyte chHideSysNotice)
    {
        // An empty push changes nothing and returns null.
        if (num == 0 || items == null || items.Length == 0)
            return null;

        int i = 0, j = 0; bool isAdd = false;
        int origin = _items.Length;
        ArrayList toAdd = new ArrayList();  // 要添加的
        for (; i < num; i++)
        {
            int addNum = 0;
            isAdd = true;
            // Matches by instance ID. A match replaces the slot with the server entry, and addNum
            // is the gain, e.g. 3 held and 7 received gives 4.
            for (j = 0; j < origin; j++)
            {
                if (_items[j] != null && _items[j].dwInstID == items[i].dwInstID)
                {
                    isAdd = false;
                    addNum = items[i].wNum - _items[j].wNum;
                    _items[j] = items[i];
                    break;
                }
            }

            // Unmatched entries are queued for insertion only on an add push; a delete push
            // ignores them.
            if (isAdd && type == CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_ADD)
            {
                toAdd.Add(items[i]);
                addNum = items[i].wNum;
            }

            // Only a positive gain flags the item as new.
            if (addNum > 0)
            {
                UpdateNewArriveItem(items[i].iID, true);
            }

            // 增加物品提示
            if (type == CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_ADD && chHideSysNotice == 0)
            {
                ResItem resInfo = ResCtrlSystem.instance.resItemBag.GetRecord(items[i].iID);
                if (resInfo != null && resInfo.chAutoUse != 1)
                {
                    SysNotice.instance.AddNotice("获得 " + Common.UTF8ByteToString(resInfo.szName) + " x " + addNum);
                }
            }
        }

        // 将空格数据移到背包末尾
        _slotCount = 0;
        i = 0; j = 0;
        for (; i < origin; i++)
        {
            if (_items[i] == null)
                continue;
            _slotCount++;
            if (_items[i].wNum > 0)
            {
                _items[j++] = _items[i];
            }
        }
        for (; j < origin; j++)
        {
            _items[j] = null;
        }
        _slotCount += toAdd.Count;  //增加的格数

        // 将 toAdd 中的数据插入 _items 中
        AddNewItems(toAdd);

        // Fires once the array is consistent; the caller then broadcasts the add or remove
        // message.
        Messenger.Broadcast("OnItemChange");
        return items;
    }

    // 将添加的数入库
    private void AddNewItems(ArrayList toAdd)
    {
        if (toAdd == null || toAdd.Count == 0)
            return;
        // Free slots are searched from the end, so entries fill the null tail starting with the
        // last slot.
        int origin = _items.GetLength(0);
        bool isfull = false;
        foreach (ItemDB item in toAdd)
        {
            isfull = false;
            // 优先查找空格数据
            for (int j = _items.Length - 1; j >= 0; j--)
            {
                if (_items[j] == null)
                {
                    isfull = true;
                    _items[j] = item;
                    break;
                }
            }
            if (!isfull)
            {
                // 直接分配扩充堆栈
                _items = Common.ArrayResize(_items, origin + toAdd.Count);
                _items[origin] = item;
            }
        }
    }

    public bool IsShopDataObsolete(int iShopID)
    {
        // A shop with no cached snapshot counts as obsolete, so callers request a fresh view.
        if (_shopData == null || !_shopData.ContainsKey(iShopID))
        {
            return true;
        }

        CSShopData data = _shopData[iShopID];

        // Snapshots without a positive day end time never expire. e.g. a day end more than
        // ONE_DAY_SECONDS ahead of now also counts as obsolete.
        if (data.iDayEndTime > 0)
        {
            // 商店下一个刷新时间已过
            if (data.iNextSystemRefreshTime <= Common.ConvertDateTimeInt(DateTime.Now)
                // 本周期结束时间已过
                || data.iDayEndTime < Common.GetCurrentUnixTimeStamp()
                // 接收到的有效数据早于24小时
                || (data.iDayEndTime - ONE_DAY_SECONDS) > Common.GetCurrentUnixTimeStamp())
            {
                return true;
            }
        }

        return false;
    }

    public int GetSelfRefreshCount(int iShopID)
    {
        // An unknown shop reports 0 refreshes used.
        if (_shopData == null || !_shopData.ContainsKey(iShopID))
        {
            return 0;
        }
        
        return _shopData[iShopID].iSelfRefreshCount;
    }

    // 转换商店ID到硬编码使用
	//  商店ID从 mall.tab.xml读取，因此是固定的
    // 目前规定, 商店ID除以10后结果为商城ID
    private int GetHardcodeIDWithShopID(int iShopID)
    {
        // Splits the GenerateShopID key: 21 gives mall 2 and tab 1, so hardcode 21; 20 gives 20;
        // any mall other than 2 gives 12.
        int mall = iShopID / 10;
        int tab = iShopID - (mall * 10);
        int iHardcodeID = 12;  // 摩西拉克商店的硬编码ID
        if (mall == 2)
        {
            if (tab == 0)
            {
                iHardcodeID = 20;   // 作战活动商店的硬编码ID
            }
            else
            {
                iHardcodeID = 21;   // 专业赛商店的硬编码ID
            }
        }

        return iHardcodeID;
    }

    // 获得商店当前刷新的花费
    public int GetSelfRefreshCost(int iShopID)
    {
        // 硬编码ID
        int iHC = GetHardcodeIDWithShopID(iShopID);
        // 刷新次数
        int iCount = GetSelfRefreshCount(iShopID);

        ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
        // The record's Value array is indexed by the number of refreshes already used.
        SvrHardCodeOption option = res.resHardCode.GetRecord(iHC);
        if (option == null)
        {
            return -1;
        }

        // Trailing zeros are trimmed so the last non-zero cost repeats; e.g. with Value
        // {10,20,50,0}, count 1 costs 20 and count 5 costs 50. An all-zero array costs 0, and a
        // missing record gives -1.
        int iLen = option.Value.Length;
        while (iLen > 0)
        {
            if (option.Value[iLen - 1] != 0)
            {
                break;
            }
            iLen--;
        }

        if (iLen == 0)
        {
            return 0;
        }

        if (iCount < iLen)
        {
            return option.Value[iCount];
        }

        return option.Value[iLen - 1];
    }

    // 判断商店当前刷新次数是否已用完
    public bool IsSelfRefreshUseOut(int iShopID)
    {
        // The allowance comes from the VIP table for the player's level; a missing VIP record
        // reports not used up.
        int iVIPLevel = CPlayerSystem.instance.payInfo.iVipLevel;
        ResVipDesc vipDesc = ResCtrlSystem.instance.resVipDesc.GetRecord(iVIPLevel);
        if (vipDesc == null)
        {
            return false;
        }

        return vipDesc.nShopRefreshTime <= GetSelfRefreshCount(iShopID);
    }

    // 颜色定义
    // 品质对应颜色 : 白，绿，蓝色，紫色，金色
    public enum ItemRankType 
    {
        ITEM_RANK_WHITE = 1,
        ITEM_RANK_GREEN = 2,
        ITEM_RANK_BLUE = 3,
        ITEM_RANK_PURPLE = 4,
        ITEM_RANK_ORANGE = 5,
        ITEM_RANK_RED = 6,
    }

    /// <summary>
    /// Qualities 1..6 map to sprites, and anything else falls back to white.
    /// </summary>
    public static string GetItemQualitySpriteName(int quality)
    {
        switch(quality)
        {
            case (int)ItemRankType.ITEM_RANK_WHITE:
                return "quality white";
            case (int)ItemRankType.ITEM_RANK_GREEN:
                return "quality green";
            case (int)ItemRankType.ITEM_RANK_BLUE:
                return "quality blue 0";
            case (int)ItemRankType.ITEM_RANK_PURPLE:
                return "quality purple 0";
            case (int)ItemRankType.ITEM_RANK_ORANGE:
                return "quality gold";
            case (int)ItemRankType.ITEM_RANK_RED:
                return "quality teshu";
        }

        return "quality white";
    }

    public static string GetRankSpriteName(int iRank)
    {
        // Ranks outside 1..10 return a single space, not an empty string.
        string szRankSpirteName = " ";
        switch (iRank)
        {
            case 1:
                szRankSpirteName = "quality white";
                break;
            case 2:
                szRankSpirteName = "quality green";
                break;
            case 3:
                szRankSpirteName = "quality blue 0";
                break;
            case 4:
                szRankSpirteName = "quality blue 1";
                break;
            case 5:
                szRankSpirteName = "quality blue 2";
                break;
            case 6:
                szRankSpirteName = "quality purple 0";
                break;
            case 7:
                szRankSpirteName = "quality purple 1";
                break;
            case 8:
                szRankSpirteName = "quality purple 2";
                break;
            case 9:
                szRankSpirteName = "quality purple 3";
                break;
            case 10:
                szRankSpirteName = "quality gold";
                break;
        }

        return szRankSpirteName;
    }

    public static Color GetColorByRank(int iRank)
    {
        // Ranks 3..5 share blue and 6..9 share purple, matching the +n suffix from
        // GetColorSubRank; other ranks stay Color.white.
        Color ret = Color.white;
        switch (iRank)
        {
            case 1:
                ret = new Color(170f / 255, 201f / 255, 205f / 255);  // 白
                break;
            case 2:
                ret = new Color(105f / 255, 255f / 255, 183f / 255);  // 绿
                break;
            case 3:
            case 4:
            case 5:
                ret = new Color(51f / 255, 166f / 255, 238f / 255);  // 蓝
                break;
            case 6:
            case 7:
            case 8:
            case 9:
                ret = new Color(202f / 255, 62f / 255, 238f / 255);  // 紫
                break;
            case 10:
                ret = new Color(255f / 255, 213f / 255, 59f / 255);  // 金
                break;
        }

        return ret;
    }

    public static string GetColorSubRank(int iRank)
    {
        // The sub-rank is the offset within the blue or purple band: 4 gives +1 and 9 gives +3,
        // while 3, 6 and ranks outside the bands give an empty string.
        int rankIndex = 0;
        switch (iRank)
        {
            case 3:
            case 4:
            case 5:
                rankIndex = iRank - 3;
                break;
            case 6:
            case 7:
            case 8:
            case 9:
                rankIndex = iRank - 6;
                break;
        }

        string szSubRank = String.Empty;
        if (rankIndex > 0)
        {
            szSubRank = "+" + rankIndex;
        }

        return szSubRank;
    }

    public static string GetColorItemNameByID(int id, int iRank = 1)
    {
        // Wraps the name in NGUI color markup, e.g. "[color]name+1[-]" for rank 4; the default
        // rank 1 adds no suffix. An unknown ID gives an empty string.
        ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
        ResItem item = res.resItemBag.GetRecord(id);
        if (item != null)
        {
            Color clr = GetColorByRank(iRank);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("[");
            sb.Append(NGUIText.EncodeColor(clr));
            sb.Append("]");
            sb.Append(Common.UTF8ByteToString(item.szName));
            sb.Append(GetColorSubRank(iRank));
            sb.Append("[-]");

            return sb.ToString();
        }

        return String.Empty;
    }

    public void SetItemCell(GameObject go, int iItemID)
    {
        ItemCell component = go.GetComponent<ItemCell>();
        if (component != null)
        {
            // A temporary entry with only iID set, so the cell shows the item by table ID alone.
            ItemDB item = new ItemDB();
            item.iID = iItemID;
            component.gameObject.SetActive(true);
            component.SetItemData(item, false);
		}
    }

    public void SetProgressNum(GameObject go, int existNum, int needNum)
    {
        ItemCell component = go.GetComponent<ItemCell>();
        if (component != null)
        {
            component.SetProgressNum(existNum, needNum);
        }
    }

    public static string GetShowNum(int num)
    {
        // e.g. 1000 shows as "999+", while 999 stays "999".
        String szNum = num.ToString();

        if (num > MAX_SHOW_NUM)
        {
            szNum = MAX_SHOW_NUM + "+";
        }

        return szNum;
    }

    // 是否整卡类 (战车卡，武装，精灵)
    public static bool IsWholeCard(int iResID)
    {
        // An item missing from the table is not a whole card.
        ResItem resItem = ResCtrlSystem.instance.resItemBag.GetRecord(iResID);
        if (resItem == null)
        {
            return false;
        }

        sbyte chItemType = resItem.chItemType;
        return chItemType == (sbyte)ResItemType.RES_ITEM_TYPE_TANK_CARD ||
            chItemType == (sbyte)ResItemType.RES_ITEM_TYPE_ARM ||
            chItemType == (sbyte)ResItemType.RES_ITEM_TYPE_RAIDER;
    }

    // 白天技能物品剩余数量
    public static int GetSkillItemLeftNum(int iSkillID)
    {
        // Bag count minus the battle usage recorded by PointsSystem, with no clamp at 0.
        int iBagNum = instance.GetItemCount(iSkillID);
        int iUsedNum = PointsSystem.instance.GetBattleUseItem(iSkillID);
        
        return iBagNum - iUsedNum;
    }

    public CSShopData GetShopData(int iShopID)
    {
        // Returns null for a shop never received.
        if (!_shopData.ContainsKey(iShopID))
        {
            return null;
        }
        return _shopData[iShopID];
    }
}

/// <summary>
/// Numeric role attribute codes kept as shared constants.
/// </summary>
public class RoleAttrDefs
{
    public const int ATTR_GOLD = 1;
    public const int ATTR_DIAMOND = 2;
    public const int ATTR_VIGOR = 3;
    public const int ATTR_LEVEL = 4;
}

public class TankClientPayInfo
{
    public int iPayFlag;            // 支付标识，0：普通玩家，1：曾经支付过的玩家
    public int iVipLevel;           // VIP等级
    public int iMonthCardExpire;    // 月卡过期时间，当前时间小于此时间表示处于有月卡状态，为0表示没有月卡
};
