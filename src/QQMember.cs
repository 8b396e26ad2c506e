/*
 * Fills a membership rewards panel when it is enabled. Each of two loot IDs is resolved through
 * its loot solution's item pools into up to three item cells. Pressing a cell shows its item tip
 * and releasing hides it.
 */
using UnityEngine;

public class QQMember : MonoBehaviour
{
    public GameObject m_AwardQQMember, m_AwardSuperMemberMember; //显示普通会员奖励和高级会员
    public GameObject m_btnMember, m_btnSuperMember;//普通会员开通按钮，高级会员开通

    public UISprite m_BkImage;
    public int m_MemberLootID = 5025;
    public int m_SuperMemberLootID = 5026;



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        OnUpdateUI();
    }

    void OnUpdateUI()
    {
        OnUpdateAwardList();
    }

    void OnUpdateAwardList()
    {
        UpdateAwardList(m_AwardQQMember, m_MemberLootID);
        UpdateAwardList(m_AwardSuperMemberMember, m_SuperMemberLootID);
    }

    /// <summary>
    /// A null list, a loot ID of 0, no ItemCell children or a missing loot record leaves the cells
    /// as they are.
    /// </summary>
    void UpdateAwardList(GameObject itemList, int lootID)
    {
        if (itemList == null || lootID == 0)
        {
            return;
        }

        // Cells are taken in child order, and the drop's index within its pool picks the cell.
        ItemCell[] itemCells = itemList.transform.GetComponentsInChildren<ItemCell>();
        if (itemCells.Length == 0)
        {
            return;
        }

        conf.ResItemLootSolution rec = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLoot.GetRecord(lootID);
        if (rec == null)
        {
            return;
        }

        for (int i = 0; i < rec.astLootProbArray.Length; ++i)//上层循环
        {
            int poolID = rec.astLootProbArray[i].iItemPoolId;
            if (poolID == 0)
            {
                continue;
            }

            conf.ResItemPool rp = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemPool.GetRecord(poolID);
            if (rp == null)
            {
                continue;
            }

            for (int j = 0; j < rp.astItemDropArray.Length; ++j) //内层循环
            {
                // This return ends the whole method, so no later pool is handled once any pool
                // reaches its fourth drop. A pool with three or fewer drops lets the next pool
                // write into the same first cells again.
                if (j > 2)
                {
                    return;
                }

                int itemID = rp.astItemDropArray[j].iItemID;
                int iItemNum = rp.astItemDropArray[j].iNum;
                int chIDType = rp.astItemDropArray[j].chIDType;
                if (itemID == 0)
                {
                    continue;
                }

                // With ID type 1, the ID is resolved through the loot control table to the actual
                // item ID. If that record is missing, the original ID is kept.
                if (chIDType == 1)//获得id
                {
                    conf.ResItemLootControl RILC = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLootControl.GetRecord(itemID);
                    if (RILC != null)
                    {
                        itemID = RILC.iItemID;
                    }
                }

                if (itemCells.Length > j)
                {
                    ItemCell accItemCell = itemCells[j];
                    UpdateAItem(accItemCell, itemID, (ushort)iItemNum);
                }
            }
        }
    }

    /// <summary>
    /// Shows the cell and binds it to the item. The press handler is set on every call, replacing
    /// any earlier one.
    /// </summary>
    void UpdateAItem(ItemCell IC,int ItemID,ushort ItemNum)
    {
        IC.gameObject.SetActive(true);
        cs.ItemDB data = new cs.ItemDB();
        data.iID = ItemID;
        data.wNum = ItemNum;
        IC.SetItemData(data, false);

        UIEventListener.Get(IC.gameObject).onPress = OnPressAccItem;
    }

    public void OnPressAccItem(GameObject accItem, bool State)
    {
        // A release hides the tip before the other checks, so hiding never depends on the cell.
        if (!State)
        {
            GUIControl.instance.HideItemTip();
            return;
        }

        if (accItem == null)
        {
            return;
        }

        ItemCell itemInfo = accItem.GetComponent<ItemCell>();
        if (itemInfo == null)
        {
            return;
        }
        GUIControl.instance.ShowItemTip(itemInfo.Data, accItem, 80);
    }

    public void OnClickRegQQMember()
    {
    }

    void OnUpdateButtonState()
    {
    }

    public void OnClickRegSuperQQMember()
    {
    }

    public void OnRenewalsQQMember()
    {
    }

    public void OnRenewalSuperQQMember()
    {
    }
}
