/*
 * Drives the dialog for buying extra one-vs-N challenge tickets. BuySteelDialog activates the
 * object and then calls OnInitDialog, which reads PVEData's UI info to pick a panel. The buy panel
 * appears while today's purchases are below the VIP maximum. Otherwise the VIP panel appears and
 * shows the next VIP level. The buy-one and buy-five buttons check the remaining purchases against
 * the same PVEData info, then send a BUY_TICKET battle packet through the network system.
 */
using cs;
using UnityEngine;
using System;

/// <summary>
/// 购买1对n挑战机会窗口组件
/// </summary>
public class BuySteel : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned widget groups; each one is checked for null before use.
    /// </summary>
    public BuyInfoUI m_BuyUi;
    public VipInfoUI m_VipUi;

    [Serializable]
    public struct BuyInfoUI
    {
        public GameObject m_BuyPanel;
        public UILabel m_LabVipLevel;
        public UILabel m_LabBuyTimes;
        public UILabel m_Cost;
    }

    [Serializable]
    public struct VipInfoUI
    {
        public GameObject m_VipPanel;
        public UILabel m_LabVipLevel;
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void OnClickCancel()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickBuyOne()
    {
        SendBuyMsg(1);
    }

    public void OnClickBuyFive()
    {
        SendBuyMsg(5);
    }

    /// <summary>
    /// Remaining purchases are the VIP maximum minus today's count; for example, a maximum of 5
    /// with 2 bought gives 3. Missing UI info counts as 0.
    /// </summary>
    int GetLeftBuyTimes()
    {
        OneVsNBaseUIDataS info = PVEData.GetUIInfo();
        if (info == null)
        {
            return 0;
        }
        return (int)(info.bVipMaxCanPayCount - info.bTodayPayCount);
    }

    /// <summary>
    /// Local checks run before sending: 0 left shows notice 1201, and fewer left than requested
    /// shows 1203 (for example, BuyFive with 3 left).
    /// </summary>
    void SendBuyMsg(byte buyTimes = 1)
    {
        int iLeftTimes = this.GetLeftBuyTimes();
        if (iLeftTimes == 0)
        {
            SysNotice.instance.AddNotice(1201);
            return;
        }
        if (iLeftTimes < buyTimes)
        {
            SysNotice.instance.AddNotice(1203);
            return;
        }

        INetworkSystem netWorkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (netWorkSystem == null)
        {
            Debug.Log("网络发送模块为空!!!");
            return;
        }

        // The packet is filled from the outside in. Each construct call receives the selector for
        // the nested part that is written next, so stData is constructed for BUY_TICKET before its
        // stBuyTicket count is set.
        CSCltPkgBody msgToSend = new CSCltPkgBody();
        msgToSend.construct((long)CS_CMD_TYPE.CS_CMD_BATTLE);
        msgToSend.stBattle.chOp = (sbyte)(CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN);
        msgToSend.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN);
        msgToSend.stBattle.stBattleData.stOneVsN.stData.construct((long)CS_ONEVSN_OP_TYPE.BUY_TICKET);
        msgToSend.stBattle.stBattleData.stOneVsN.bOpType = (byte)(CS_ONEVSN_OP_TYPE.BUY_TICKET);
        msgToSend.stBattle.stBattleData.stOneVsN.stData.stBuyTicket.bBuyTicketCount = buyTimes;
        netWorkSystem.SendMsg(msgToSend, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
    }

    public void OnClickGoRecharge()
    {
        GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns -1 without a player system, and that value is displayed as is by OnInitDialog.
    /// </summary>
    int GetVipLevel()
    {
        if (CPlayerSystem.instance == null)
        {
            return -1;
        }
        return CPlayerSystem.instance.payInfo.iVipLevel;
    }

    public void OnInitDialog()
    {
        OneVsNBaseUIDataS baseInfo = PVEData.GetUIInfo();
        // Without UI info, the dialog closes after an error box, since neither panel can be filled
        // in.
        if (baseInfo == null)
        {
            MessageBox.ShowBox(string.Empty, "数据异常");
            this.gameObject.SetActive(false);
            return;
        }
        int iLevel = GetVipLevel();
        // Both panels must be assigned, otherwise the dialog is left untouched.
        if (m_VipUi.m_VipPanel == null || m_BuyUi.m_BuyPanel == null)
        {
            return;
        }

        if (baseInfo.bTodayPayCount < baseInfo.bVipMaxCanPayCount)
        {
            if (m_BuyUi.m_BuyPanel != null)
            {
                m_BuyUi.m_BuyPanel.SetActive(true);
            }
            
            if (m_VipUi.m_VipPanel != null)
            {
                m_VipUi.m_VipPanel.SetActive(false);
            }

            if (m_BuyUi.m_LabVipLevel != null)
            {
                m_BuyUi.m_LabVipLevel.text = iLevel.ToString();
            }

            if (m_BuyUi.m_LabBuyTimes != null)
            {
                // Shows the VIP maximum of purchases per day, not how many remain.
                m_BuyUi.m_LabBuyTimes.text = ("" + baseInfo.bVipMaxCanPayCount);
            }

            // 设置钻石消费
            if (m_BuyUi.m_Cost != null)
            {
                // The ticket price comes from the arena hard-code table entry BUY_TICKET.
                int iCost = PVEData.GetCostHardCodeValue((int)(PVEData.ONVSN_HARCODE.BUY_TICKET));
                m_BuyUi.m_Cost.text = iCost.ToString();
            }

        }
        else  // 进入VIP状态
        {
            // When this check is true, only a message box is shown and the panels keep their
            // previous state.
            if (CPlayerSystem.instance.FunUiIsNeedHide(3))
            {
                MessageBox.ShowBox(string.Empty, "购买次数已用完");
                return;
            }
            if (m_BuyUi.m_BuyPanel != null)
            {
                m_BuyUi.m_BuyPanel.SetActive(false);
            }

            if (m_VipUi.m_VipPanel != null)
            {
                m_VipUi.m_VipPanel.SetActive(true);
            }
            // For example, VIP level 2 shows 3 as the level to reach.
            int iNextLevel = iLevel + 1;

            if (m_VipUi.m_LabVipLevel != null)
            {
                m_VipUi.m_LabVipLevel.text = "" + iNextLevel;
            }
        }
    }

}
