/*
 * Drives a lottery screen for three box tiers: it shows fixed prices, free-draw countdowns and hot
 * items, sends draw requests, and displays draw results. State comes from
 * CActivitySystem.instance.lotteryRes, server time from CTimerSyncSystem and VIP level from
 * CPlayerSystem. Each OnEnable refreshes layout, countdowns and hot items at once and hides
 * earlier results. After that, Update refreshes the two countdowns about once a second and
 * broadcasts "LotteryChange" when a countdown reaches zero. OnLotteryLoot takes a loot
 * notification and shows it in one of three result panels.
 */
using UnityEngine;
using System;
using cs;

public class LotteryUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no lottery panel exists.
    /// </summary>
    public static LotteryUI instance;

    /// <summary>
    /// Seconds between free small-box draws: 600 is 10 minutes.
    /// </summary>
    private const int SMALLBOX_FREE_INTERVAL = 600;
    /// <summary>
    /// Daily cap on free small-box draws, compared with res.chUsedFreeTime.
    /// </summary>
    private const int SMALLBOX_DAY_FREE_TIMES = 5;
    /// <summary>
    /// Seconds between free big-box draws: 172800 is 48 hours. The big box has no daily cap beyond
    /// this interval.
    /// </summary>
    private const int BIGBOX_FREE_INTERVAL = 172800;

    /// <summary>
    /// Type codes passed to CActivitySystem.SendLotteryMsg: bronze for the small box, gold for the
    /// big box and super for the super box.
    /// </summary>
    private const int LOTTERY_BRONZE = 1;
    private const int LOTTERY_GOLD = 2;
    private const int LOTTERY_SUPER = 3;

    public GameObject SmallBoxGo;
    public GameObject BigBoxGo;
    public GameObject SuperBoxGo;

    public UILabel SmallTimesLab;
    public UILabel SmallOnePriceLab;
    public UILabel SmallTenPriceLab;
    public UILabel SmallBuyBtnLab;
    public UISprite SmallBuyBtnMark;

    public UILabel BigTimesLab;
    public UILabel BigOnePriceLab;
    public UILabel BigTenPriceLab;
    public UILabel BigBuyBtnLab;
    public UISprite BigBuyBtnMark;

    public UILabel SuperPriceLab;
    public GameObject WeekHotItem;
    public GameObject[] DayHotItem;

    public GameObject SingleLootResult;
    public GameObject MultLootResult;
    public GameObject SoulLootResult;

    /// <summary>
    /// Seconds accumulated since the last throttled refresh in UpdateLotteryInfo.
    /// </summary>
    private float m_LastUpdate = 0f;
    /// <summary>
    /// True once a countdown has been shown, so the LotteryChange broadcast fires only on the
    /// refresh where the countdown turns into a free draw.
    /// </summary>
    private bool m_SmallBoxInTime = false;
    private bool m_BigBoxInTime = false;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        OnInitUI();
    }

    void OnEnable()
    {
        // Runs on every activation, so layout and counters reflect the current VIP level and
        // server state each time the panel opens.
        UpdateLayout();
        UpdateLotteryInfo(true);
        UpdateSuperBoxInfo();
        SingleLootResult.SetActive(false);
        MultLootResult.SetActive(false);
        SoulLootResult.SetActive(false);
    }

    void Update()
    {
        UpdateLotteryInfo();
    }

    //Init UI
    private void OnInitUI()
    {
        if (SmallOnePriceLab != null)
        {
            // Prices are fixed here and are not read from lotteryRes.
            SmallOnePriceLab.text = 5000.ToString();
        }

        if (SmallTenPriceLab != null)
        {
            SmallTenPriceLab.text = 45000.ToString();
        }

        if (BigOnePriceLab != null)
        {
            BigOnePriceLab.text = 280.ToString();
        }

        if (BigTenPriceLab != null)
        {
            BigTenPriceLab.text = 2520.ToString();
        }

        if (SuperPriceLab != null)
        {
            SuperPriceLab.text = 400.ToString();
        }
    }

    private void UpdateLayout()
    {
        if (SmallBoxGo == null || BigBoxGo == null || SuperBoxGo == null)
        {
            return;
        }

        int nVIP = CPlayerSystem.instance.payInfo.iVipLevel;
        // Below VIP 8 the two boxes sit at -210 and 210 and the super box is hidden. From VIP 8
        // up, the boxes sit at -310 and 0 and the super box is shown at its scene position.
        if (nVIP < 8)
        {
            SmallBoxGo.transform.localPosition = new Vector3(-210f, 0f, 0f);
            BigBoxGo.transform.localPosition = new Vector3(210f, 0f, 0f);
            SuperBoxGo.SetActive(false);
        }
        else
        {
            SmallBoxGo.transform.localPosition = new Vector3(-310f, 0f, 0f);
            BigBoxGo.transform.localPosition = Vector3.zero;
            SuperBoxGo.SetActive(true);
        }
    }

    //Update Lottery Info
    private void UpdateLotteryInfo(bool bForce = false)
    {
        // When not forced, frames accumulate delta time, and a refresh happens only once the total
        // exceeds one second. The counter then resets to zero, which drops any overshoot.
        if (!bForce)
        {
            m_LastUpdate += Time.deltaTime;
            if (m_LastUpdate <= 1f)
            {
                return;
            }
            m_LastUpdate = 0f;
        }

        UpdateSmallBoxInfo();

        UpdateBigBoxInfo();
    }

    private void UpdateSmallBoxInfo()
    {
        if (SmallTimesLab == null
            || SmallBuyBtnLab == null
            || SmallBuyBtnMark == null)
        {
            return;
        }

        CSLotteryRes res = CActivitySystem.instance.lotteryRes;
        if (res == null)
        {
            return;
        }

        DateTime LastFreeDate = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(res.iBronzeLastFreeTime.ToString());
        DateTime CurSrvDate = CTimerSyncSystem.instance.GetCurrSrvTime();
        // The elapsed time comes from server time, not device time. Example: a last free draw 400
        // seconds ago leaves 200 seconds. One 700 seconds ago gives -100, which is clamped to 0.
        int nSeconds = (int)(CurSrvDate.Subtract(LastFreeDate).TotalSeconds);
        int nLeftSeconds = SMALLBOX_FREE_INTERVAL - nSeconds;
        if (nLeftSeconds < 0) { nLeftSeconds = 0; }

        // The countdown is checked before the daily count, so a running countdown hides the free
        // count even when free draws remain.
        if (nLeftSeconds > 0)
        {
            SmallTimesLab.text = Common.FormatTime(nLeftSeconds) + "后免费";
            SmallBuyBtnLab.text = "购买1个";
            SmallOnePriceLab.gameObject.SetActive(true);
            SmallBuyBtnMark.gameObject.SetActive(false);
            m_SmallBoxInTime = true;
        }
        else if (res.chUsedFreeTime < SMALLBOX_DAY_FREE_TIMES)
        {
            // Example: with 2 free draws used, the label shows 3/5.
            int nTimes = SMALLBOX_DAY_FREE_TIMES - res.chUsedFreeTime;
            SmallTimesLab.text = "免费次数：" + nTimes + "/" + SMALLBOX_DAY_FREE_TIMES;
            SmallBuyBtnLab.text = "免费";
            SmallOnePriceLab.gameObject.SetActive(false);
            SmallBuyBtnMark.gameObject.SetActive(true);
            // Broadcast only when the previous refresh showed a countdown, not on every refresh
            // while the draw is free.
            if (m_SmallBoxInTime)
            {
                Messenger.Broadcast("LotteryChange");
                m_SmallBoxInTime = false;
            }
        }
        else
        {
            // Reached when the countdown is over and 5 or more free draws are used today.
            SmallTimesLab.text = "今日免费次数已用完";
            SmallBuyBtnLab.text = "购买1个";
            SmallOnePriceLab.gameObject.SetActive(true);
            SmallBuyBtnMark.gameObject.SetActive(false);
        }
    }

    private void UpdateBigBoxInfo()
    {
        if (BigTimesLab == null
            || BigBuyBtnLab == null
            || BigBuyBtnMark == null)
        {
            return;
        }

        CSLotteryRes res = CActivitySystem.instance.lotteryRes;
        if (res == null)
        {
            return;
        }

        DateTime LastFreeDate = CTimerSyncSystem.instance.GetDateTimeWithTimestamp(res.iGoldLastFreeTime.ToString());
        DateTime CurSrvDate = CTimerSyncSystem.instance.GetCurrSrvTime();

        // Same computation as the small box, but over a 48-hour interval.
        int nSeconds = (int)(CurSrvDate.Subtract(LastFreeDate).TotalSeconds);
        int nLeftSeconds = BIGBOX_FREE_INTERVAL - nSeconds;
        if (nLeftSeconds < 0) { nLeftSeconds = 0; }

        if (nLeftSeconds > 0)
        {
            BigTimesLab.text = Common.FormatTime(nLeftSeconds) + "后免费";
            BigBuyBtnLab.text = "购买1个";
            BigOnePriceLab.gameObject.SetActive(true);
            BigBuyBtnMark.gameObject.SetActive(false);
            m_BigBoxInTime = true;
        }
        else
        {
            // With no daily cap, a finished countdown always means exactly one free draw.
            BigTimesLab.text = "免费次数：1/1";
            BigBuyBtnLab.text = "免费";
            BigOnePriceLab.gameObject.SetActive(false);
            BigBuyBtnMark.gameObject.SetActive(true);
            if (m_BigBoxInTime)
            {
                Messenger.Broadcast("LotteryChange");
                m_BigBoxInTime = false;
            }
        }
    }

    private void UpdateSuperBoxInfo()
    {
        if (WeekHotItem == null || DayHotItem == null)
        {
            return;
        }

        int nVIP = CPlayerSystem.instance.payInfo.iVipLevel;
        // Hot items are filled only for VIP 8 and up, the same threshold at which UpdateLayout
        // shows the super box.
        if (nVIP < 8)
        {
            return;
        }

        CSLotteryRes res = CActivitySystem.instance.lotteryRes;
        if (res == null)
        {
            return;
        }

        ItemCell item = WeekHotItem.GetComponent<ItemCell>();
        ItemDB data = new ItemDB();
        data.iID = res.stWeekHot.iResID;
        // Each hot entry is displayed as an arm-type item carrying the entry's rank.
        data.stItemSpecAttr.construct((long)ItemType.ITEM_TYPE_ARM);
        data.stItemSpecAttr.stArmAttr.chRank = (SByte)res.stWeekHot.iRank;
        item.SetItemData(data, false);

        // Bounded by both array lengths. Slots beyond the server's list keep whatever they showed
        // before.
        for (int i = 0; i < res.astTodayHot.Length && i < DayHotItem.Length; i++)
        {
            item = DayHotItem[i].GetComponent<ItemCell>();
            data = new ItemDB();
            data.iID = res.astTodayHot[i].iResID;
            data.stItemSpecAttr.construct((long)ItemType.ITEM_TYPE_ARM);
            data.stItemSpecAttr.stArmAttr.chRank = (SByte)res.astTodayHot[i].iRank;
            item.SetItemData(data, false);
        }
    }

    //Lottery Method
    public void OnClickSingleSmallBox()
    {
        SendLotteryMsg(LOTTERY_BRONZE, 1);
    }

    public void OnClickBatchSmallBox()
    {
        SendLotteryMsg(LOTTERY_BRONZE, 10);
    }

    public void OnClickSingleBigBox()
    {
        SendLotteryMsg(LOTTERY_GOLD, 1);
    }

    public void OnClickBatchBigBox()
    {
        SendLotteryMsg(LOTTERY_GOLD, 10);
    }

    public void OnClickSuperBox()
    {
        //VIP 9
        int nVIP = CPlayerSystem.instance.payInfo.iVipLevel;
        // The super box is visible from VIP 8, but drawing needs VIP 9. Confirming the prompt
        // opens the VIP recharge screen through ConfirmVIPPrivilege.
        if (nVIP < 9)
        {
            MessageBox.ShowBox("提示", "VIP等级不足", ConfirmVIPPrivilege, MessageBoxType.OK_BOX, "确定", "取消");
            return;
        }
        SendLotteryMsg(LOTTERY_SUPER, 1);
    }

    void ConfirmVIPPrivilege(GameObject go)
    {
        //show vip 9 privilege
        GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
        // The check keeps this from failing when ShowGUI has not produced a VIPRecharge instance.
        if (VIPRecharge.instance)
        {
             VIPRecharge.instance.ShowVIPLevelPrivilege(9);
        }
    }

    private void SendLotteryMsg(int iType, int iNum)
    {
        // Only the request is sent from here. The draw result is shown when OnLotteryLoot is
        // called with the notification.
        CActivitySystem.instance.SendLotteryMsg(iType, iNum);
    }

    //Lottery Result
    public void OnLotteryLoot(CSLootNotifyS result)
    {
        if (SingleLootResult == null
            || MultLootResult == null
            || SoulLootResult == null)
        {
            return;
        }

        // All panels are hidden first so that at most one result panel is visible.
        SingleLootResult.SetActive(false);
        MultLootResult.SetActive(false);
        SoulLootResult.SetActive(false);

        GameObject ResultGo = null;
        switch (result.bReason)
        {
            case (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_BRONZE_LOTTERY:
            case (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_GOLD_LOTTERY:
            {
                int nCount = result.bLootCount;
                // A bronze or gold notification with no loot entries returns with every panel
                // hidden.
                if (nCount <= 0)
                {
                    return;
                }
                CSLootInfoS info0 = result.astLootInfos[0];
                // Only the first entry decides the panel. For example, a first entry with bLootNum
                // 10 picks MultLootResult, and one with 1 picks SingleLootResult.
                ResultGo = info0.bLootNum > 1 ? MultLootResult : SingleLootResult;
            }
            break;

            case (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_SOUL_LOTTERY:             //soul
                ResultGo = SoulLootResult;
                break;

            default:
                // Any other reason leaves ResultGo null, so nothing is shown.
                break;
        }

        if (ResultGo != null)
        {
            ResultGo.SetActive(true);
            // The LotteryLoot component is optional. Without it, the panel is shown without being
            // filled.
            LotteryLoot loot = ResultGo.GetComponent<LotteryLoot>();
            if (loot != null)
            {
                loot.SetLootResult(result);
            }
        }
    }
}
