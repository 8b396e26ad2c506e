/*
 * Shows one mail in the reading pane and sends the delete or fetch-attachment request for it.
 * SetData stores the mail's index and sorts its attachments into resource amounts and item
 * entries. It then toggles and lays out the matching widgets, picks one of three text panels by
 * which attachment kinds exist, and fills that panel with the title and body. DelMail and
 * FetchMailAcc reuse the stored index, so SetData must run first; both hide the panel as soon as
 * the request is sent. Item attachments become grid cells that are destroyed and rebuilt on every
 * SetData and show a tip while pressed.
 */
using UnityEngine;
using System.Text;
using cs;
using System.Collections.Generic;

public class MailReadPanel : MonoBehaviour
{
    public GameObject btnGet;
    public GameObject btnDel;

    public GameObject textGoWithNoAcc;
    public GameObject textGoWith1Acc;
    public GameObject textGoWith2Acc;

    public GameObject divideLine;

    public GameObject accMisc; 
    public GameObject accPhysics;
    public GameObject accGold;
    public GameObject accDiamond;
    public GameObject accXP;
    public GameObject accPVPScore;
    public GameObject accFortScore;

    public UIGrid accItemGrid;

    public UIScrollBar scrollbar;

    /// <summary>
    /// Holds -1 until SetData sets it; both requests send whatever value it holds.
    /// </summary>
    public short nMailIndex = -1;
    /// <summary>
    /// Item cells made by SetAccItems, kept so the next mail can destroy exactly those cells.
    /// </summary>
    private List<GameObject> accItemGoList = new List<GameObject>();

    public void DelMail()
    {
        INetworkSystem ins = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;

        CSCltPkgBody cspb = new CSCltPkgBody();
        // Builds a mail-command packet whose operation byte selects delete; the panel hides
        // without waiting for a reply.
        cspb.construct((long)CS_CMD_TYPE.CS_CMD_MAIL);
        cspb.stMail.chOperation = (sbyte)MAIL_CMD_GROUP.MAIL_CMD_DEL; //删除邮件  
        cspb.stMail.stData.nDelMailIndex = nMailIndex;  //index 显示邮件时有给出
        ins.SendMsg(cspb, CS_CMD_TYPE.CS_CMD_MAIL);
        this.gameObject.SetActive(false);
    }

    public void FetchMailAcc()
    { 
        INetworkSystem ins = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;

        CSCltPkgBody cspb = new CSCltPkgBody();
        cspb.construct((long)CS_CMD_TYPE.CS_CMD_MAIL);
        cspb.stMail.chOperation = (sbyte)MAIL_CMD_GROUP.MAIL_CMD_FETCH_ACC; //提取附件操作  nFetchMailIndex

        cspb.stMail.stData.nFetchMailIndex = nMailIndex;  //index 显示邮件时有给出
        ins.SendMsg(cspb, CS_CMD_TYPE.CS_CMD_MAIL);
        this.gameObject.SetActive(false);
    }

    public void SetData(short idx, OffMsg msg)
    {
        this.nMailIndex = idx;
        OffMsgMail ommData = msg.stData.stMail;
        bool bHasAcc = ommData.stAccData.chNum > 0;

        //提取各类附件
        List<MailItemInfo> accItems = new List<MailItemInfo>();
        // Type 5 entries go to accItems; types 1–4 and 6 each set one amount and bump iMiscAcc. If
        // a mail carries two entries of the same type, the later amount replaces the earlier one
        // while both are counted, so the count drives visibility, not totals.
        int iMiscAcc = 0;
        int iAp = 0;
        int iGold = 0;
        int iDiamond = 0;
        int iXP = 0;
        int iPVPScore = 0;
        int iFortScore = 0;
        foreach (MailAccItem accItem in ommData.stAccData.astData)
        {
            if (accItem.chType == 1)
            {
                iAp = accItem.stData.iAp;
                iMiscAcc++;
            }
            else if (accItem.chType == 2)
            {
                iGold = accItem.stData.iGold;
                iMiscAcc++;
            }
            else if (accItem.chType == 3)
            {
                iDiamond = accItem.stData.iDiamond;
                iMiscAcc++;
            }
            else if (accItem.chType == 4)
            {
                iXP = accItem.stData.iXp;
                iMiscAcc++;
            }
            else if (accItem.chType == 6)
            {
                // 积分附件
                if (accItem.stData.stScore.iType == 1)
                {
                    iPVPScore = accItem.stData.stScore.iValue;
                }
                else if (accItem.stData.stScore.iType == 2)
                {
                    iFortScore = accItem.stData.stScore.iValue;
                }
                iMiscAcc++;
            }
            else if (accItem.chType == 5)
            {
                accItems.Add(accItem.stData.stItem);
            }
        }

        //物品条目
        accItemGrid.gameObject.SetActive(accItems.Count > 0);

        //杂项附件
        accMisc.gameObject.SetActive(iMiscAcc > 0);
        //刷新杂项附件界面
        List<GameObject> accMiscList = new List<GameObject>();
        // UI排序规则：从上到下：从左到右显示
        accPhysics.SetActive(iAp > 0);
        // Each resource widget is shown only for a positive amount and is then appended to
        // accMiscList in a fixed order (AP, gold, diamond, XP, PVP, fort), so hidden widgets leave
        // no gap in the layout below.
        if (iAp > 0)
        {
            accMiscList.Add(accPhysics);
            UILabel label_accPhysics = accPhysics.GetComponentInChildren<UILabel>();
            if (label_accPhysics != null)
            {
                label_accPhysics.text = iAp.ToString();
            }
        }
        accGold.SetActive(iGold > 0);
        if (iGold > 0)
        {
            accMiscList.Add(accGold);
            UILabel label_accGold = accGold.GetComponentInChildren<UILabel>();
            if (label_accGold != null)
            {
                label_accGold.text = iGold.ToString();
            }
        }
        accDiamond.SetActive(iDiamond > 0);
        if (iDiamond > 0)
        {
            accMiscList.Add(accDiamond);
            UILabel label_accDiamond = accDiamond.GetComponentInChildren<UILabel>();
            if (label_accDiamond != null)
            {
                label_accDiamond.text = iDiamond.ToString();
            }
        }
        accXP.SetActive(iXP > 0);
        if (iXP > 0)
        {
            accMiscList.Add(accXP);
            UILabel label_accXP = accXP.GetComponentInChildren<UILabel>();
            if (label_accXP != null)
            {
                label_accXP.text = iXP.ToString();
            }
        }
        accPVPScore.SetActive(iPVPScore > 0);
        if (iPVPScore > 0)
        {
            accMiscList.Add(accPVPScore);
            UILabel label_accPVPScore = accPVPScore.GetComponentInChildren<UILabel>();
            if (label_accPVPScore != null)
            {
                label_accPVPScore.text = iPVPScore.ToString();
            }
        }
        accFortScore.SetActive(iFortScore > 0);
        if (iFortScore > 0)
        {
            accMiscList.Add(accFortScore);
            UILabel label_accFortScore = accFortScore.GetComponentInChildren<UILabel>();
            if (label_accFortScore != null)
            {
                label_accFortScore.text = iFortScore.ToString();
            }
        }
        // 调整各种附件的位置（每行2个，由第一行第一列的坐标和排列增量组成）
        for (int i = 0; i < accMiscList.Count; i++)
        {
            // Two per row starting from (-128, 0): x steps by 156 on odd slots and y drops 40 per
            // row. With only gold and XP, gold lands at (-128, 0) and XP at (28, 0); a third
            // widget would go to (-128, -40).
            GameObject accGo = accMiscList[i];
            accGo.transform.localPosition = new Vector3(
                -128 + 156 * (i % 2), 
                0 - 40 * (i / 2), 
                0.0f);
        }

        //显示物品条目
        if (accItems.Count > 0)
        {
            SetAccItems(accItems);
            // With item cells present the resource block stays at the origin; otherwise it is
            // placed 88 units lower.
            accMisc.transform.localPosition = Vector3.zero;
        }
        else
        {
            accMisc.transform.localPosition = new Vector3(0, -88, 0);
        }

        //分割线
        divideLine.SetActive(iMiscAcc > 0 || accItems.Count > 0);
        //领取按钮
        btnGet.SetActive(iMiscAcc > 0 || accItems.Count > 0);
        //删除按钮
        btnDel.SetActive(iMiscAcc == 0 && accItems.Count == 0);
        //可滑动区域的高度调整
        //删除按钮  高度hnd 370
        //领取按钮  高度hnd 300

        StringBuilder sb = new StringBuilder();
        // Title and body arrive as UTF-8 byte arrays and are decoded here; the sender line is
        // fixed text.
        sb.Append("标   题: ");
        sb.Append(Common.UTF8ByteToString(ommData.szTitle));
        sb.Append("\n发件人: 系统");
        sb.Append("\n内   容: ");
        sb.Append(Common.UTF8ByteToString(ommData.szContent));
        string strMailText = sb.ToString();
        // Layout has three cases. Both kinds use the two-attachment panel, with the divider at y
        // 16 and bar height 200. Neither kind uses the no-attachment panel with height 370.
        // Exactly one kind uses the one-attachment panel, with the divider at y -72 and height
        // 300.
        if (iMiscAcc > 0 && accItems.Count > 0)
        {
            divideLine.transform.localPosition = new Vector3(-12, 16, 0);
            ActiveTextPanel(textGoWith2Acc, strMailText);
            scrollbar.foregroundWidget.height = 200;
        }
        else if (iMiscAcc == 0 && accItems.Count == 0)
        {
            ActiveTextPanel(textGoWithNoAcc, strMailText);
            scrollbar.foregroundWidget.height = 370;
        }
        else
        {
            divideLine.transform.localPosition = new Vector3(-12, -72, 0);
            ActiveTextPanel(textGoWith1Acc, strMailText);
            scrollbar.foregroundWidget.height = 300;
        }
    }

    /// <summary>
    /// Hides all three text panels before showing the chosen one, so exactly one is visible; the
    /// label is repositioned and the scroll view reset so each mail opens at its starting position.
    /// </summary>
    private void ActiveTextPanel(GameObject textPanel, string strMailText)
    {
        textGoWithNoAcc.SetActive(false);
        textGoWith1Acc.SetActive(false);
        textGoWith2Acc.SetActive(false);
        textPanel.SetActive(true);

        UILabel labelText = textPanel.GetComponentInChildren<UILabel>();
        if (labelText != null)
        {
            labelText.transform.localPosition = new Vector3(6f, -8f);
            labelText.text = strMailText;
        }
        UIScrollView scrollView = textPanel.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Rebuilds the item cells for the current mail; does nothing when the grid is unassigned.
    /// </summary>
    private void SetAccItems(List<MailItemInfo> accItems)
    {
        //清空上一封邮件的附件
        if (accItemGrid == null)
        {
            return;
        }
        ClearAccItemGo();

        string prefabPath = "Prefabs/GUI/Items/PackItem";
        for (int i = 0; i < accItems.Count; i++)
        {
            // Cells are loaded from one prefab under the grid. If a load or its ItemCell lookup
            // fails, the method returns at once: cells made so far stay, and the grid is not
            // repositioned.
            GameObject accItem = COMMON.MapHelper.LoadResource(prefabPath, Vector3.zero, accItemGrid.transform);
            if (accItem == null)
            {
                return;
            }
            ItemCell itemCell = accItem.transform.GetComponent<ItemCell>();
            if (itemCell == null)
            {
                return;
            }
            accItemGoList.Add(accItem);
            accItem.SetActive(true);
            accItem.name = "ItemCell"+i;
            accItem.transform.localPosition = new Vector3(0, 0, 0);
            accItem.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            ItemDB item = new ItemDB();
            item.iID = accItems[i].iID;
            // The count is narrowed to ushort unchecked, so 70000 would show as 4464.
            item.wNum = (ushort)accItems[i].iNum;
            itemCell.Data = item;
            // Both press and release route to OnPressAccItem, which shows or hides the tip.
            UIEventListener.Get(accItem).onPress = OnPressAccItem;
        }
        accItemGrid.Reposition();
    }

    //清空附件物品格子
    private void ClearAccItemGo()
    {
        // Only cells tracked in accItemGoList are removed, each detached from the grid before
        // immediate destruction; the list is then emptied.
        foreach (GameObject mailGo in accItemGoList)
        {
            mailGo.transform.parent = null;
            GameObject.DestroyImmediate(mailGo);
        }
        accItemGoList.Clear();
    }

    #region 触发事件
    public void OnPressAccItem(GameObject accItem, bool State)
    {
        // Release hides the tip before the null checks, so it hides even for a missing cell; a
        // press shows the tip for the cell's item data.
        if (!State)
        {
            GUIControl.instance.HideItemTip();
            return;
        }
        if (accItem == null)
        {
            return;
        }
        ItemCell itemCell = accItem.GetComponent<ItemCell>();
        if (itemCell == null)
        {
            return;
        }
        GUIControl.instance.ShowItemTip(itemCell.Data, accItem, 80);
    }
    #endregion
}
