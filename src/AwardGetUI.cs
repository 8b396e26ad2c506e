/*
 * Popup that lists every item a milestone loot entry can drop and can let the player claim that
 * milestone. A caller opens it and passes days, loot id, milestone index and a claim flag through
 * OnSetData, which only stores them and raises b_HasChange. The next Update then rebuilds the list
 * by walking the loot record, its item pools and their drops, and creates one PackItem cell per
 * drop. The claim button sends the milestone index through CheckIn and closes the popup, and
 * closing it in any way reopens the sign-in window through OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using conf;

public class AwardGetUI : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so it points to the most recently awakened instance; other scripts reach the
    /// popup through it.
    /// </summary>
    public static AwardGetUI instance;
    public UIGrid m_listGrid;
    public UIScrollView m_scrollView;
    public UILabel m_LabTips;
    public GameObject m_Button;  // 离开按钮 领取奖励按钮

    /// <summary>
    /// Cells created by AddOneAwardItem, which clearList destroys before each rebuild. The list is
    /// created in Start, so it is null until then.
    /// </summary>
    private List<GameObject> m_ItemGoList;

    //是否有新的开启窗口，因为这个界面都是预制体，最早只有一个实例，可能会被挂起。所以需要使用这个做判断
    private bool b_HasChange = false;

    //是否可以领取奖励
    private bool m_bCanGet = false;
    private int m_days = 0;     // 连续签到的天数
    private int m_lootID = 0;   //需要显示的物品掉落Id
    int m_ListIndex = 0;    //在连续签到列表里排第几。（对应CSSignInGetContinusAwardC->chContinusAwardIndex

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        m_ItemGoList = new List<GameObject>(); 
    }

    void OnDisable()
    {
        // Closing the popup, whether by claiming or by the close button, brings the sign-in window
        // back.
        GUIControl.instance.ShowGUI(GUIState.CHECKIN, true);
    }

    void Update()
    {
        // Update only runs while the popup is enabled, so data set before opening is drawn on the
        // first frame after the popup becomes active.
        if (b_HasChange == true)
        {
            OnUpdateUI(m_days, m_lootID);
            b_HasChange = false;
        }
    }

    void clearList()
    {
        if (instance == null)
            return;

        foreach (var item in m_ItemGoList)
        {
            // DestroyImmediate removes the cells at once, so the Reposition that OnUpdateUI calls
            // next no longer counts them as grid children.
            DestroyImmediate(item);
        }
        m_ItemGoList.Clear();;
    }

    //告诉你要显示什么内容。打开界面前，可以先调这个。刷新一次界面
    public void OnSetData(int days, int lootID, int listIndex, bool CanGet)
    {
        b_HasChange = true;
        m_days = days;
        m_lootID = lootID;
        m_ListIndex = listIndex;
        m_bCanGet = CanGet;
    }

    void OnUpdateUI(int days, int lootID)
    {
        if (m_LabTips != null)
        {
            m_LabTips.text = string.Format("本月累计签到{0:d}次奖励", days);
        }

        // Layout is reset after clearing and again after adding, so an empty or missing loot
        // record still leaves the grid and scroll view at their start.
        clearList();
        m_listGrid.Reposition();
        m_scrollView.ResetPosition();

        if (m_Button != null)
        {
            m_Button.SetActive(m_bCanGet);
        }

        ResItemLootSolution loot = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLoot.GetRecord(lootID);
        if (loot == null)
            return;

        // Each pool id in the loot record is looked up; zero ids and missing pools are skipped, as
        // are zero item ids inside a pool.
        for (int i = 0; i < loot.astLootProbArray.Length; ++i)
        {
            int pollId = loot.astLootProbArray[i].iItemPoolId;
            if (pollId == 0)
                continue;

            ResItemPool itempool = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemPool.GetRecord(pollId);
            if(itempool== null)
                continue;
            for (int j = 0; j < itempool.astItemDropArray.Length; ++j)
            {
                int dropId = itempool.astItemDropArray[j].iItemID;
                int dropNum = itempool.astItemDropArray[j].iNum;
                int dropType = itempool.astItemDropArray[j].chIDType;
                if (dropId == 0)
                    continue;

                if (dropType == 1) //这个是掉落组的话，要获得它里面的 ResItemLootControl
                {
                    // If the loot control record is missing, the group id itself is shown as the
                    // item.
                    ResItemLootControl item = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLootControl.GetRecord(dropId);
                    if (item != null)
                    {
                        dropId = item.iItemID;
                    }
                }
                // dropNum is narrowed to ushort, so counts above 65535 wrap.
                AddOneAwardItem(dropId, (ushort)dropNum);

            }
        }

        m_listGrid.Reposition();
        m_scrollView.ResetPosition();
    }

    void AddOneAwardItem(int ItemID, ushort ItemNum)
    {
        GameObject item = COMMON.MapHelper.LoadResource("Prefabs/GUI/Items/PackItem",Vector3.zero, m_listGrid.transform);
        
        if (item == null)
            return;

        m_ItemGoList.Add(item);

        item.name = "ItemAward";
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.SetActive(true);   // 在AwardGetUI之后再启用了。

        ItemCell itemcell = item.GetComponent<ItemCell>();
        ItemDB itemdb = new ItemDB();
        itemdb.iID = ItemID;
        itemdb.wNum = ItemNum;
        itemcell.SetItemData(itemdb,false);

        UIEventListener.Get(item).onPress = OnPressAccItem;
        return;
    }

    public void OnPressAccItem(GameObject accItem, bool State)
    {
        // Pressing a cell shows its item tip and releasing it hides the tip.
        if (!State)
        {
            GUIControl.instance.HideItemTip();
            return;
        }

        if (accItem == null)
            return;

        ItemCell itemcell = accItem.GetComponent<ItemCell>();
        if(itemcell ==null)
            return;

        GUIControl.instance.ShowItemTip(itemcell.Data, accItem, 80f);
    }

    //领取奖励的按钮
    public void OnSendGetMsg()
    {
        // m_ListIndex is the milestone position stored by OnSetData; the server reply comes back
        // through CheckIn.OnNetMsg, which refreshes the sign-in lists.
        CheckIn.instance.SendCheckInMsg(CSSignInOp.CS_SIGN_IN_OP_GET_CONTINUS_AWARD, false, (sbyte)m_ListIndex);
        GUIControl.instance.ShowGUI(GUIState.AWARDGET, false);  //领完直接关界面。
    }

    public void OnCloseWindow()
    {
        GUIControl.instance.ShowGUI(GUIState.AWARDGET, false);
    }
}
