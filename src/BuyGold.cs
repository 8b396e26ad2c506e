/*
 * Runs the buy-gold dialog. Each time it is enabled, it asks the server how many gold purchases
 * were used today. The reply sets the remaining count, the diamond cost of the next purchase and
 * the gold it will give. BuyOnce sends a purchase request after a diamond check. A success reply
 * plays a coin sound, refreshes the counts and posts a notice of the gold gained. A status string
 * tracks the last request or reply and is drawn on screen while bLog is on.
 */
using System;
using UnityEngine;
using conf; 
using cs;

public class BuyGold : MonoBehaviour
{
    public UILabel diamond;
    public UILabel gold;
    public UILabel LeftTime;
    public UILabel nextVIPLevel;
    public GameObject InUse;
    public GameObject UseOut;
    public GameObject Normal;
    public GameObject ReachMax;

    /// <summary>
    /// Daily purchase limit from the VIP record for the player's level; SetLeftBuyTimes reads it
    /// again in case the level changed.
    /// </summary>
    private int iBuyGoldCountLimit = 0;
    /// <summary>
    /// VIP level last read from the pay info; UpdateVIPInfo asks for the counts again only when the
    /// level rises above it.
    /// </summary>
    private int iMyVIPLevel = 0;

    public bool bLog = true;
    private string strStatus = string.Empty;
    void Start()
    {
        EventDispatcher eventMgr = CGameRoot.GetGameSystem<EventDispatcher>();
        eventMgr.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_MISC, OnMiscCmd);
		Messenger.AddListener("UpdateRoleData", UpdateVIPInfo);

        iMyVIPLevel = CPlayerSystem.instance.payInfo.iVipLevel;
        ResVipDesc vipDesc = ResCtrlSystem.instance.resVipDesc.GetRecord(iMyVIPLevel);

        // Without a record for this level the limit stays 0 until a reply's SetLeftBuyTimes reads
        // it again.
        if (vipDesc == null)
        {
            return;
        }
        
        iBuyGoldCountLimit = vipDesc.nExchgGoldTime;
    }

    void OnEnable()
    {
        ReqBuyGoldTimes();
    }

    void OnDisable()
    {
        strStatus = string.Empty;
    }

    public void Cancel()
    {
        GUIControl.instance.ShowGUI(GUIState.BUYGOLD, false);
    }

	void UpdateVIPInfo()
	{
		if (CPlayerSystem.instance.payInfo.iVipLevel <= iMyVIPLevel)
		{
			return;
		}

		ReqBuyGoldTimes();
	}

    public void BuyOnce()
    {
		// Stops here when CheckMoneyGuide fails for diamonds with an amount of 10; the request
		// itself carries no amount.
		if (!CPlayerSystem.instance.CheckMoneyGuide((int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND, 10))
		{
			return;
		}

        CSCltPkgBody req = new CSCltPkgBody();
        req.construct((long)CS_CMD_TYPE.CS_CMD_MISC);
        req.stMisc.chOp = (sbyte)cs.ECS_MISC_OP.CS_MISC_BUYGOLD;
        req.stMisc.stMiscData.construct((long)cs.ECS_MISC_OP.CS_MISC_BUYGOLD);
        CGameRoot.GetGameSystem<NetworkSystem>().SendMsg(req, CS_CMD_TYPE.CS_CMD_MISC);
    }

	public void GotoRecharge()
	{
		GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
	}

    void ReqBuyGoldTimes()
    {
        strStatus = "向后台请求购买次数"; 
        CSCltPkgBody req = new CSCltPkgBody();
        req.construct((long)CS_CMD_TYPE.CS_CMD_MISC);
        req.stMisc.chOp = (sbyte)cs.ECS_MISC_OP.CS_MISC_GOLDTIMES;
        req.stMisc.stMiscData.construct((long)cs.ECS_MISC_OP.CS_MISC_GOLDTIMES);
        CGameRoot.GetGameSystem<NetworkSystem>().SendMsg(req, CS_CMD_TYPE.CS_CMD_MISC);
    }

    HandleEventReturns OnMiscCmd(EventBase eventBase)
    {
        CSSvrPkgBody svrPkg = eventBase.eventValue as CSSvrPkgBody;
        if (svrPkg == null)
            return HandleEventReturns.EVENT_CONTINUE;

        CSMiscS misc = svrPkg.stMisc;
        // Only replies with error number 0 and the gold-times or buy-gold op are handled, and
        // every reply is passed on to other listeners.
        if (misc.nEno == 0)
        {
            if ((byte)misc.chOp == (byte)cs.ECS_MISC_OP.CS_MISC_GOLDTIMES)
            {
                strStatus = "收到后台购买次数回包: " + misc.stMiscData.chBuyGoldTimes;
                SetLeftBuyTimes(misc.stMiscData.chBuyGoldTimes);
            }
            else if ((byte)misc.chOp == (byte)cs.ECS_MISC_OP.CS_MISC_BUYGOLD)
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.GETCOIN, false);
                strStatus = "收到后台购买金币成功回包: " + misc.stMiscData.stBuyGold.chBuyGoldTimes; ;
                SetLeftBuyTimes(misc.stMiscData.stBuyGold.chBuyGoldTimes);

                // Reads the first entry of the gold data; a multiplier above 1 adds a critical
                // note such as x 2.
                String strNote = "获得金币" + misc.stMiscData.stBuyGold.astBuyGoldData[0].iGold + "。";
                int iMulti = (int)misc.stMiscData.stBuyGold.astBuyGoldData[0].chMulti;
                if (iMulti > 1)
                {
                    strNote += "暴击 x " + iMulti + "!";
                }

                SysNotice.instance.AddNotice(strNote);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    void SetLeftBuyTimes(int iBuyTimes)
    {
        iMyVIPLevel = CPlayerSystem.instance.payInfo.iVipLevel;
        ResVipDesc vipDesc = ResCtrlSystem.instance.resVipDesc.GetRecord(iMyVIPLevel);
        if (vipDesc == null)
        {
            return;
        }  
        
        iBuyGoldCountLimit = vipDesc.nExchgGoldTime;

        // Remaining purchases never go below zero: with limit 5, 7 used shows 0 / 5 and 2 used
        // shows 3 / 5.
        int iLeft = (iBuyGoldCountLimit > iBuyTimes) ? (iBuyGoldCountLimit - iBuyTimes) : 0;
        LeftTime.text = iLeft + " / " + iBuyGoldCountLimit;

        bool bSetting = iLeft == 0;
        // When recharge is hidden, only Normal and ReachMax switch on the used-up flag. Otherwise
        // InUse and UseOut switch on it, and ReachMax appears only when purchases are used up at
        // the top VIP level. Below the top level, the next level is shown instead.
        if (CPlayerSystem.instance.FunUiIsNeedHide((int)conf.ResSvrFuncID.SVR_FUNC_ID_RECHARGE))
        {
            Normal.SetActive(!bSetting);
            ReachMax.SetActive(bSetting); 
        }
        else
        {
            InUse.SetActive(!bSetting);
            UseOut.SetActive(bSetting);

            bool isVIPLevelReachMax = CPlayerSystem.instance.IsVIPLevelReachMax();
            if (bSetting && !isVIPLevelReachMax)
            {
                nextVIPLevel.text = (iMyVIPLevel + 1).ToString();
            }

            bool bShowMax = bSetting && isVIPLevelReachMax;
            Normal.SetActive(!bShowMax);
            ReachMax.SetActive(bShowMax);
        }

        // The cost table is keyed by the ordinal of the next purchase, so after 2 purchases record
        // 3 gives the price. The gold shown is base plus used count times step: base 1000 and step
        // 100 with 2 used gives 1200.
        ResAddGoldCost costConf = ResCtrlSystem.instance.resAddGoldDesc.GetRecord(iBuyTimes + 1);
        if (costConf == null)
            strStatus = "读钻石消耗表为空，购买次数为: " +  (iBuyTimes + 1);

        if (costConf == null)
            return;

        diamond.text = costConf.iCost.ToString();

        int iDefaultGold = Common.GetHardCodeValue((int)E_HARDCODE.HARDCODE_BUY_GOLD, 0);
        int iIncreaseSpdGold = Common.GetHardCodeValue((int)E_HARDCODE.HARDCODE_BUY_GOLD, 1);
        gold.text = (iDefaultGold + iBuyTimes * iIncreaseSpdGold).ToString();
    }

    void OnGUI()
    {
        if (strStatus != string.Empty && bLog)
        {
            GUI.Label(new Rect(100, 100, 200, 80), "点金手: " + strStatus);
        }
    }
}
