/*
 * Drives the main scene's entry buttons and their notification tips. Each tip is refreshed on
 * enable and again when its change message arrives, with visibility taken from the player,
 * activity or tank-role system. Several buttons are gated by the guide system or player level and
 * show a notice instead of opening their screen. One second after Start, the stored login time is
 * compared with now, and on the first run of a new day a month-card renewal prompt may appear.
 */
using UnityEngine;
using cs;

public class MainScrollScene : MonoBehaviour
{
    public GameObject mailTip;
    public GameObject lotteryTip;
	public GameObject tankRoleTip;

    private void Start()
    {
        Messenger.AddListener("MailChange", UpdateMailTip);
        Messenger.AddListener("LotteryChange", UpdatelotteryTip);
		Messenger.AddListener("OnItemChange", UpdateTankRoleTip);

        // Runs one second later by method name, so the string must match UpdateLoginTime.
        Invoke("UpdateLoginTime", 1.0f);
    }

    private void OnEnable()
    {
        UpdateMailTip();
        UpdatelotteryTip();
		UpdateTankRoleTip();
    }

    void UpdateMailTip()
    {
        if (CPlayerSystem.instance != null && mailTip != null)
        {
            bool bH = CPlayerSystem.instance.HasUnreadMail();
            mailTip.SetActive(bH);
        }
    }

    private void UpdatelotteryTip()
    {
        GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
        // While CanLockAfterGuide is false, the lottery tip is forced off regardless of free
        // draws.
        if (guideSys != null && !guideSys.CanLockAfterGuide())
        {
            if (lotteryTip != null)
            {
                lotteryTip.SetActive(false);
            }
            return;
        }

        if (lotteryTip != null && CActivitySystem.instance != null)
        {
            bool bH = CActivitySystem.instance.CanFreeLottery();
            lotteryTip.SetActive(bH);
        }
    }

	void UpdateTankRoleTip()
	{
		if (tankRoleTip != null && CTankRoleSystem.instance != null)
		{
			bool bH = CTankRoleSystem.instance.HasArmUpgrade();
			tankRoleTip.SetActive(bH);
		}
	}

    public void OnClickStage()
    {
        //这里进入战斗，请务必加载 PointsSystem 的脚本
        PointsSystem system = PointsSystem.instance;
        if (system != null)
        {
            int last = system.FindLastPlayed(0);
            system.OpenStageSelect(last, last);
        }
    }

	public void OnClickEndlessRoad()
	{
        GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
        if (guideSys != null && !guideSys.CanLockAfterGuide())
        {
            SysNotice.instance.AddNotice("通关普通第一章后解锁");
            return;
        }

		GUIControl.instance.ShowGUI(GUIState.ENDLESS, true);
	}

	public void OnClickTankRole()    //坦克研究所 
	{
		GUIControl.instance.ShowGUI(GUIState.TANKROLE, true);
	}

    public void OnClickMail()
    {
        GUIControl.instance.ShowGUI(GUIState.MAIL, true);
    }

    public void OnClickLottery()
    {
        GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
        if (guideSys != null && !guideSys.CanLockAfterGuide())
        {
            SysNotice.instance.AddNotice("通关普通第一章后解锁");
            return;
        }

        GUIControl.instance.ShowGUI(GUIState.LOTTERY, true);
    }

    public void OnClickShop()
    {
        //3天新手钜惠 入口logo
        GUIControl.instance.OpenShop(1, 0);
    }

    public void OnClickSoldier()
    {
        GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
        if (guideSys != null && !guideSys.CanLockAfterGuide())
        {
            SysNotice.instance.AddNotice("通关普通第一章后解锁");
            return;
        }

        GUIControl.instance.ShowGUI(GUIState.SOLDIERCREATE, true);
    }

	public void OnClickPVE()
	{
		PVEData.OpenPVPUI();
	}

    public void OnClickFort()
    {
        // Players below level 35 get a notice instead of the fort screen.
        if (35 > CPlayerSystem.instance.roleData.iLevel)
        {
            SysNotice.instance.AddNotice(1310);
            return;
        }
        GUIControl.instance.ShowGUI(GUIState.FORT, true);
    }

	public void OnClickRank()
	{
		GUIControl.instance.ShowGUI(GUIState.ARMYRANK, true);
	}

    void UpdateLoginTime()
    {
        //获得上次时间
        string strolddate = Configuration.GetString("LastLoginTime", "0");
        //保存当前时间
        Configuration.SetString("LastLoginTime", System.DateTime.Now.ToString());

        System.DateTime oldDate;
        // An unparsable stored value ends the check, so no prompt appears that time.
        if (!System.DateTime.TryParse(strolddate, out oldDate))
        {
            return;
        }
        // Same year and same day of year means the check already ran today. For example, day 365
        // of one year versus day 1 of the next differs in both, so the check runs.
        if (oldDate.Year == System.DateTime.Now.Year &&
            oldDate.DayOfYear == System.DateTime.Now.DayOfYear)
        {
            return;
        }

        CheckMonthCard();
    }

    void CheckMonthCard()
    {
        // The prompt's first button opens the VIP recharge screen and calls its ClickMonthCard;
        // the second button has no callback.
        if (CPlayerSystem.instance.IsMonthCardNeedGuide())
        {
            //库存多日 续费提示（月卡到期前3天提示）
            MessageBox.ShowBox("温馨提示", "尊敬的指挥官：\n  您的超值月卡还有X天就要到期了，现在续费还送额外奖励哦！", "去续费", "下次再说", GotoBuyMonthCard, null);
        }
    }

    void GotoBuyMonthCard(GameObject go)
    {
        GameObject dgo = GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
        if (dgo != null)
        {
            VIPRecharge vipr = dgo.GetComponent<VIPRecharge>();
            if (vipr != null)
            {
                vipr.ClickMonthCard();
            }
        }
    }
}
