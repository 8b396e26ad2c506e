/*
 * Runs the recharge panel. In Awake it builds a list of pay IDs from the ResPayDesc config and
 * registers itself as the static instance. On enable it shows the recharge tab and creates one
 * RechargeItem per ID under RechargeGrid, or refreshes the items already there. A click stores the
 * item ID in _iClickItemID and first asks the server to finish any earlier recharge. Only when
 * that request succeeds does OnPayCmd call CPlayerSystem.Pay with the stored ID. InFreeActivity
 * must be set before Awake, because the ID list is built only there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VIPRecharge : MonoBehaviour
{
    public static VIPRecharge instance;

    public UIGrid RechargeGrid;
    public GameObject RechargeGo;
    public GameObject PrivilegeGo;
    public VIPPrivilege vipPriv;
    public GameObject backBtn;

    // for free activity
    public bool InFreeActivity = false;

    private List<RechargeItem> _rechargeItemList = new List<RechargeItem>();
    private List<int> _rechargeIDList = new List<int>();
    /// <summary>
    /// Shared between ClickRecharge and OnPayCmd; it holds the last clicked ID until the server
    /// reply arrives.
    /// </summary>
    private int _iClickItemID = 0;

    void Awake()
    {
        // Cleared in OnDestroy, so other code finds no instance once the panel is destroyed.
        instance = this;
        InitIDList();
    }
    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        // The pay reply comes through this listener; the message below rebuilds or refreshes the
        // list from elsewhere.
        eventDispatcher.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_PAY, OnPayCmd);
        Messenger.AddListener("UpdateRechargeInfo", UpdateRechargeList);
    }

    void OnEnable()
    {
        ShowRecharge();
        UpdateRechargeList();
        if (vipPriv != null)
        {
            vipPriv.UpdateVIPInfo();
        }
        // Recorded every time the panel is enabled, not only the first time.
        CPlayerSystem.instance.RechargeEntered = true;
    }

    // init id to be shown on screen
    private void InitIDList()
    {
        // Without a grid the ID list stays empty, so no items are created later.
        if (RechargeGrid == null)
        {
            return;
        }

        // bFlag is never changed in this method, so only records whose chType is nonzero are
        // added.
        bool bFlag = false;  // true -- month card //false -- diamond list
        for (int i = 0; i < ResCtrlSystem.instance.resPayDesc.GetCount(); ++i)
        {
            conf.ResPayDesc conf = ResCtrlSystem.instance.resPayDesc.GetRecordByIndex(i);
            if (conf == null)
            {
                continue;
            }
            int iID = conf.iID;
            bool bMonthCard = IsMonthCard(iID);
            bool bFreeMonthCard = IsFreeMonthCard(iID);

            // if not in free activity, show only normal recharge
            // if in free activity, show only free activity month card
            bool bShow = (bFreeMonthCard && InFreeActivity) || (!bFreeMonthCard && !InFreeActivity);

            if (conf.chType == 0 && bFlag)
            {
                // month card is not show when player cannot buy it
                if (!bMonthCard || bShow)
                {
                    _rechargeIDList.Add(conf.iID);
                }
            }
            else if (conf.chType != 0 && !bFlag)
            {
                // month card is not show when player cannot buy it
                if (!bMonthCard || bShow)
                {
                    _rechargeIDList.Add(conf.iID);
                }
            }
        }
    }

    private bool IsMonthCard(int iID)
    {
        return iID == (int)cs.PAY_ID.PAY_MONTHCARD || iID == (int)cs.PAY_ID.PAY_MCARD1 || iID == (int)cs.PAY_ID.PAY_MCARD2 || iID == (int)cs.PAY_ID.PAY_MCARD3;
    }

    private bool IsFreeMonthCard(int iID)
    {
        return iID == (int)cs.PAY_ID.PAY_MCARD1 || iID == (int)cs.PAY_ID.PAY_MCARD3;
    }

    //update recharge info
    void UpdateRechargeList()
    {
        // The list is rebuilt when it is empty or its size differs from the ID list. If the ID
        // list is empty, this branch runs on every call and creates nothing.
        if (this._rechargeItemList.Count == 0 || this._rechargeItemList.Count != this._rechargeIDList.Count)
        {
            for (int i = 0; i < this._rechargeItemList.Count; i++)
            {
                Destroy(this._rechargeItemList[i].gameObject);
            }
            this._rechargeItemList.Clear();

            // One delegate is shared by every button; OnClickRechargeItem uses UIButton.current to
            // tell them apart.
            EventDelegate buttonEvent = new EventDelegate(this, "OnClickRechargeItem");
            string itemModePath = "Prefabs/GUI/RechargeItem";
            for (int i = 0; i < this._rechargeIDList.Count; i++)
            {
                var rechargeItemGOAndComponent = COMMON.MapHelper.LoadResource(itemModePath, Vector3.zero, RechargeGrid.transform);
                if (rechargeItemGOAndComponent == null)
                {
                    // A failed load stops here with a partial list; the size then differs from the
                    // ID list, so the next call rebuilds.
                    return;
                }

                rechargeItemGOAndComponent.name = "RechargeItem" + i;
                rechargeItemGOAndComponent.transform.localPosition = new Vector3(0f, 0f, 0f);
                rechargeItemGOAndComponent.transform.localScale = new Vector3(1f, 1f, 1f);
                RechargeItem AwardItem = rechargeItemGOAndComponent.transform.GetComponent<RechargeItem>();
                if (AwardItem != null)
                {
                    AwardItem.ID = this._rechargeIDList[i];
                }
                // Added even when the component is missing, so the list stays index-aligned with
                // _rechargeIDList.
                this._rechargeItemList.Add(AwardItem);

                UIButton AwardButton = rechargeItemGOAndComponent.transform.GetComponent<UIButton>();
                if (AwardButton != null)
                {
                    AwardButton.onClick.Add(buttonEvent);
                }
            }

            // Lays out the newly created children, which were all placed at the origin above.
            RechargeGrid.Reposition();
        }
        else
        {
            foreach (RechargeItem item in this._rechargeItemList)
            {
                item.Refresh();
            }
        }
    }

    public void ShowRecharge()
    {
        RechargeGo.SetActive(true);
        PrivilegeGo.SetActive(false);
    }

    public void ShowPrivilege()
    {
        RechargeGo.SetActive(false);
        PrivilegeGo.SetActive(true);
    }

    public void OnClickRechargeItem()
    {
        UIButton currentBtn = UIButton.current;
        if (currentBtn == null)
        {
            return;
        }
        // Reads RechargeItem from the clicked button's own GameObject; ClickRecharge ignores a
        // null result.
        this.ClickRecharge(currentBtn.GetComponent<RechargeItem>());
    }

    public void OnHideSelf()
    {
        gameObject.SetActive(false);
    }

    public void ClickMonthCard()
    {
        if (this._rechargeItemList.Count < 1)
        {
            return;
        }
        // Clicks the first created item, which comes from the first qualifying config record.
        ClickRecharge(this._rechargeItemList[0]);
    }

    private void ClickRecharge(RechargeItem item)
    {
        if (item == null)
        {
            return;
        }
        if (IsMonthCard(item.ID))
        {
            // A month card the player cannot buy is silently ignored, and no request is sent.
            if (!CPlayerSystem.instance.IsMonthCardCanBuy())
            {
                return;
            }
        }
        this._iClickItemID = item.ID;
        Debug.Log("click recharge: " + this._iClickItemID);
        // Payment is not started here; it waits for the server's reply to this finish request in
        // OnPayCmd.
        ReqLastRechargeFinish();
    }

    private void ReqLastRechargeFinish()
    {
        cs.CSCltPkgBody msg = new cs.CSCltPkgBody();
        msg.construct((long)cs.CS_CMD_TYPE.CS_CMD_PAY);
        msg.stPay.chOp = (sbyte)cs.PAY_CMD.PAY_REQ_FINISH;
        msg.stPay.stPayOpData.construct((long)cs.PAY_OP_TYPE.PAY_OP_FINISH);
        CGameRoot.GetGameSystem<NetworkSystem>().SendMsg(msg, cs.CS_CMD_TYPE.CS_CMD_PAY);
    }

    private HandleEventReturns OnPayCmd(EventBase eventBase)
    {
        // Events without a server package are passed on unchanged.
        cs.CSSvrPkgBody svrPkg = eventBase.eventValue as cs.CSSvrPkgBody;
        if (svrPkg == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        cs.CSPayS payS = svrPkg.stPay;

        if (payS.wEno == (int)cs.PAY_ERRNO.SUCC)
        {
            if (payS.chOp == (byte)cs.PAY_CMD.PAY_REQ_FINISH)
            {
                // Uses the ID stored by the last click, so a later click before the reply changes
                // what is paid.
                CPlayerSystem.instance.Pay(this._iClickItemID);
                Debug.Log("send recharge cmd: " + this._iClickItemID);
            }
            else if (payS.chOp == (byte)cs.PAY_CMD.PAY_OP_QUERY)
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.GETDIAMOND, false, 0);
            }
        }
        else
        {
            if (payS.chOp == (byte)cs.PAY_CMD.PAY_REQ_FINISH)
            {
                // Tells the player that the previous recharge is still being processed and to try
                // again later.
                SysNotice.instance.AddNotice("前一次充值还在处理中，请稍后再试");
            }
            else if (payS.chOp == (byte)cs.PAY_CMD.PAY_OP_QUERY)
            {
                // Tells the player that querying the recharge result failed.
                SysNotice.instance.AddNotice("查询充值结果出错");
            }
        }

        // Always returns EVENT_CONTINUE, so other pay listeners still receive the event.
        return HandleEventReturns.EVENT_CONTINUE;
    }

    public void ShowVIPLevelPrivilege(int iVIPLevel)
    {
    	// Switches to the privilege tab first, so the level is shown on a visible panel when
    	// vipPriv is set.
    	ShowPrivilege();
    	if (vipPriv != null)
    	{
    		vipPriv.ShowLevelInfo(iVIPLevel);
    	}
    }
}
