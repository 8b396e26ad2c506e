/*
 * Shows the rank-up view for the arm whose ID CTankArmSystem holds in CurOptArmID. UpdateUI reads
 * that arm's record and its level config for the current rank. It then fills the before and after
 * slots, the condition text, the material cells and the gold cost, and caches whether materials
 * and gold are sufficient. RefreshStuffItemPos moves the before slot and the material cells under
 * a one-material or two-material layout. UpdateCostMoeny re-checks gold whenever the
 * "RoleMoneyUpdate" message fires. OnClickRankUpBtn uses the cached record and flags to show a
 * notice, open the buy-gold screen or send the request.
 */
using UnityEngine;

public class ArmRankUpPanel : MonoBehaviour
{
    public GameObject NormalPanel;
    public GameObject MaxRankPanel;
    public UILabel CondTipsLab;
    public UIArmItemSlot RankAfterItem;
    public UIArmItemSlot RankBeforeItem;
    public GameObject[] StuffItem;
    public UILabel CostMoney;
    public GameObject RankUpBtn;

    public Transform OneStuffTrans;
    public Transform TwoStuffTrans;

    public ItemComposePanel ComposePanel;

    /// <summary>
    /// Cached by UpdateUI and read by OnClickRankUpBtn, so UpdateUI must have run for an arm before
    /// the button can act on it.
    /// </summary>
    private int m_iArmID;
    private cs.TankArmDB m_ArmDB;

    /// <summary>
    /// Filled by UpdateUI and UpdateCostMoeny; OnClickRankUpBtn trusts these flags and does not
    /// recount items or gold.
    /// </summary>
    private bool m_bItemEnough;
    private bool m_bGoldEnough;

    void Start()
    {
        // Lets the gold colour and m_bGoldEnough follow money changes without rerunning the whole
        // UpdateUI.
        Messenger.AddListener("RoleMoneyUpdate", UpdateCostMoeny);
    }

    public void UpdateUI()
    {
        // CurOptArmID is the arm chosen on the upgrade screen, so the caller must set it before
        // calling this method.
        int iArmID = CTankArmSystem.instance.CurOptArmID;

        CTankArmSystem tankArmSys = CGameRoot.GetGameSystem<CTankArmSystem>();
        CItemSystem itemSys = CGameRoot.GetGameSystem<CItemSystem>();
        if(tankArmSys == null || itemSys == null)
        {
            return;
        }

        m_iArmID = iArmID;

        cs.TankArmDB armDB = tankArmSys.GetTankArmDB(iArmID);
        if (armDB == null)
        {
            return;
        }
        m_ArmDB = armDB;

        // 最大等级不进阶面板
        bool bMaxRank = (armDB.chRank == 9);
        // A rank of 9 is treated as the top rank: only MaxRankPanel is shown and the method stops
        // before any config lookup.
        if(NormalPanel != null && MaxRankPanel != null)
        {
            NormalPanel.SetActive(!bMaxRank);
            MaxRankPanel.SetActive(bMaxRank);
        }
        if(bMaxRank)
        {
            return;
        }

        conf.ResTankArmLevelConf lvlConf = tankArmSys.GetTankArmLevelConf(armDB.iID, armDB.chRank);
        if(lvlConf == null)
        {
            return;
        }

        // 进阶条件
        if(CondTipsLab != null)
        {
            // A missing tank returns early, which also skips the slots, materials and cost below.
            cs.TankRoleDB roleDB = tankArmSys.GetTankRoleByArmID(iArmID);
            if(roleDB == null)
            {
                return;
            }

            // tank需求已经满足
            string leastClr = Common.GetNumCompareColor(lvlConf.bLeastTankLevel, roleDB.nLevel);
            // arm等级要求已经满足
            string maxClr = Common.GetNumCompareColor(lvlConf.bMaxLevel, armDB.chLevel);
            // The colours from GetNumCompareColor go in as {2} and {3}, just before the required
            // tank level {0} and arm level {1}.
            string condTips = string.Format("[B0D6DA]坦克达到[-]{2}{0}级[-][B0D6DA]，装备达到[-]{3}{1}级[-][B0D6DA]可进阶[-]", lvlConf.bLeastTankLevel, lvlConf.bMaxLevel, leastClr, maxClr);
            CondTipsLab.text = condTips;
        }

        // after arm item
        if(RankAfterItem != null)
        {
            // The after slot is a new record with the same level and rank + 1, so it previews the
            // arm at the next rank.
            RankAfterItem.SetArmItem(armDB.iID, armDB.chLevel, armDB.chRank + 1);
        }
        // before arm item
        if(RankBeforeItem != null)
        {
            RankBeforeItem.SetArmItem(armDB);
        }

        // Starts true and is cleared by any short material. For example, a cost of 5 with 3 owned
        // sets it to false.
        m_bItemEnough = true;
        int stuffNum = 0;
        // Runs up to the shorter of the config cost list and the StuffItem cells. Entries with
        // item ID <= 0 are skipped and not counted, so stuffNum counts only real materials.
        for (int i = 0; i < lvlConf.astAdvanceItemCost.Length && i < StuffItem.Length; i++)
        {
            conf.ArmAdvanceCostItemUnit costUnit = lvlConf.astAdvanceItemCost[i];
            if(costUnit.iItemID <= 0)
            {
                continue;
            }

            itemSys.SetItemCell(StuffItem[i], costUnit.iItemID);
            int existNum = itemSys.GetItemCount(costUnit.iItemID);
            itemSys.SetProgressNum(StuffItem[i], existNum, costUnit.wItemCost);
            if (existNum < costUnit.wItemCost)
            {
                m_bItemEnough = false;
            }

            stuffNum++;
        }
        // 根据stuff数量调整stuff位置
        RefreshStuffItemPos(stuffNum);

        // cost money
        if(CostMoney != null)
        {
            int costMoney = lvlConf.iAdvanceGoldCost;
            // The cost is written to the label first because UpdateCostMoeny parses it back from
            // the label text.
            CostMoney.text = costMoney.ToString();

            UpdateCostMoeny();
        }

        // 转回坦克icon按键显示
        if(ComposePanel != null)
        {
            // Shows this panel again and hides the compose view, which OnClickItemCell may have
            // opened.
            gameObject.SetActive(true);
            ComposePanel.gameObject.SetActive(false);
        }
    }

    // 根据stuff位置调整Stuff位置
    void RefreshStuffItemPos(int iStuffNum)
    {
        // Both layouts and all cells are hidden first. OneStuffTrans is used only when exactly one
        // material exists; any other count, zero included, uses TwoStuffTrans.
        if(OneStuffTrans == null || TwoStuffTrans == null)
        {
            return;
        }

        OneStuffTrans.gameObject.SetActive(false);
        TwoStuffTrans.gameObject.SetActive(false);
        for (int i = 0; i < StuffItem.Length; i++)
        {
            StuffItem[i].SetActive(false);
        }

        // 根据iStuffNum选择模型
        Transform trans = (iStuffNum == 1)? OneStuffTrans : TwoStuffTrans;
        trans.gameObject.SetActive(true);

        // before arm item位置
        Transform beforeArmPos = trans.FindChild("BeforeArm");
        // The before slot is reparented under the layout's "BeforeArm" child and its local
        // position zeroed, so it sits on that anchor.
        if(beforeArmPos != null)
        {
            RankBeforeItem.transform.parent = beforeArmPos;
            RankBeforeItem.transform.localPosition = Vector3.zero;
        }

        // stuff位置
        for (int i = 0; i < iStuffNum; i++)
        {
            // Material i goes under the child "Stuff" + i. A cell whose anchor is missing stays
            // hidden.
            Transform stuffPos = trans.FindChild("Stuff" + i);
            if(stuffPos != null)
            {
                StuffItem[i].SetActive(true);
                StuffItem[i].transform.parent = stuffPos;
                StuffItem[i].transform.localPosition = Vector3.zero;
            }
        }
    }

    // 更新消耗金币
    void UpdateCostMoeny()
    {
        // Runs only while the label is active; otherwise m_bGoldEnough keeps its previous value.
        if(CostMoney != null && CostMoney.gameObject.activeSelf)
        {
            int myGold = CPlayerSystem.instance.roleData.iGold;
            int costGold = 0;
            // If parsing fails, costGold stays 0 and gold counts as enough. For example, 800 gold
            // against "1000" sets the flag to false and turns the label red.
            int.TryParse(CostMoney.text, out costGold);

            m_bGoldEnough = (myGold >= costGold);
            CostMoney.color = (m_bGoldEnough) ? Color.yellow : Color.red;
        }
    }

    public void OnClickRankUpBtn()
    {
        // Checks run in this order: materials, arm level, tank level, gold. The first failure
        // stops the click.
        if(!m_bItemEnough)
        {
            SysNotice.instance.AddNotice("材料不足，无法进阶");
            return;
        }

        // The config is looked up again from the cached record's ID and rank, not taken from
        // UpdateUI.
        conf.ResTankArmLevelConf lvlConf = CTankArmSystem.instance.GetTankArmLevelConf(m_ArmDB.iID, m_ArmDB.chRank);
        if(lvlConf == null)
        {
            return;
        }

        // 装备达到可进阶等级
        if(m_ArmDB.chLevel < lvlConf.bMaxLevel)
        {
            //装备等级未达到要求级，无法进阶（即将升级）
            SysNotice.instance.AddNotice(10000, lvlConf.bMaxLevel);
            return;
        }

        // 坦克达到可进阶等级
        conf.ResTankArmItem resArmItem = ResCtrlSystem.instance.resTankArmItem.GetRecord(m_ArmDB.iID);
        // The tank is found through the arm's resource record iTankRoleID, unlike UpdateUI, which
        // uses GetTankRoleByArmID.
        if(resArmItem == null)
        {
            return;
        }
        cs.TankRoleDB roleDB = CTankRoleSystem.instance.GetTankRoleInfoByID(resArmItem.iTankRoleID);
        if(roleDB == null)
        {
            return;
        }
        if(roleDB.nLevel < lvlConf.bLeastTankLevel)
        {
            // 坦克等级未达到要求级，无法进阶
            SysNotice.instance.AddNotice(10001, lvlConf.bLeastTankLevel);
            return;
        }

        if(!m_bGoldEnough)
        {
            // 金币不足，打开金币购买界面
            GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);
            // A gold shortage is checked last and opens the buy-gold screen instead of a notice.
            return;
        }

        // 发送请求
        CTankArmSystem.instance.SendTankArmRankUpMsg(m_iArmID);
    }

    /// <summary>
    /// Handles a click on a material cell. Only items that have a compose config hide this panel
    /// and open ComposePanel for that item; ItemComposePanel returns here when its back button or
    /// animation ends.
    /// </summary>
    void OnClickItemCell(GameObject item)
    {
        ItemCell cell = item.GetComponent<ItemCell>();
        if(cell == null || cell.Data == null)
        {
            return;
        }

        conf.ResItemComposeConf composeConf = ResCtrlSystem.instance.resItemComposeConf.GetRecord(cell.Data.iID);
        if(composeConf == null)
        {
            return;
        }

        // 只有碎片可以点击
        gameObject.SetActive(false);
        if(ComposePanel != null)
        {
            ComposePanel.gameObject.SetActive(true);
            ComposePanel.UpdateUI(cell.Data.iID);
        }
    }
}
