using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;
using static Server;

// The jobs around the main city that are not battles: the co-op room, tasks, mail, friends, the
// leaderboards, the daily check-in, the lottery and the guide.
public class SocialTests
{
    // The persistent root (GUIManager and CGameRoot, which builds every game system), a GUI camera
    // for the notices and message boxes, and the connection the login request went out on.
    private static Transform StartGame()
    {
        EngineLoop.Reset();
        ApolloLoopback.Clear();
        Messenger.Cleanup();
        // Guide steps number themselves from a static counter, right for the first GuideSystem a
        // process builds; each test builds another.
        typeof(GuideSystem.GuideStepInfo).GetField("Counter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Scenes.Register();   // the host's prefabs (the notice, ...)
        GameObject root = new GameObject("GameManager");
        root.AddComponent<GUIManager>();
        root.AddComponent<CGameRoot>();
        GameObject cam = new GameObject("Camera");
        cam.layer = Scenes.GuiLayer;
        cam.AddComponent<Camera>();
        EngineLoop.Step(0.02f);

        TalkerInitPara para = new TalkerInitPara();
        para.enc = ApolloEncryptMethod.None;
        para.keyMaking = ApolloKeyMaking.None;
        para.url = "tcp://127.0.0.1:6641";
        INetworkSystem net = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        Assert.True(net.StartConnection(para));
        EngineLoop.Run(60);
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Server.Sent().stHead.nCmd);
        ApolloLoopback.Sent.Clear();
        return cam.transform;
    }

    // The last request the client sent of the given command (heartbeats and the like skipped).
    private static CSCltPkg Sent(CS_CMD_TYPE cmd)
    {
        CSCltPkg found = null;
        while (ApolloLoopback.Sent.Count > 0)
        {
            CSCltPkg pkg = Server.Sent();
            if ((CS_CMD_TYPE)pkg.stHead.nCmd == cmd) found = pkg;
        }
        Assert.NotNull(found);
        return found;
    }

    private static void Reply(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        Server.Reply(cmd, body);
        EngineLoop.Step(0.02f);
    }

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.layer = Scenes.GuiLayer;
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    // A scene object whose fields are set before it wakes, as a scene's are.
    private static T Scene<T>(Action<T> fill, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.layer = Scenes.GuiLayer;
        if (parent != null) go.transform.parent = parent;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        fill(c);
        go.SetActive(true);
        return c;
    }

    private static string Notice()
    {
        SysNotice notice = SysNotice.instance;
        return notice.gameObject.activeSelf ? notice.ContentLab.text : null;
    }

    private static byte[] Utf8(string s, int size)
    {
        byte[] b = new byte[size];
        byte[] s8 = Encoding.UTF8.GetBytes(s);
        Array.Copy(s8, b, s8.Length);
        return b;
    }

    // ---------------------------------------------------------------- Daily check-in

    // Signed in past the guide, in the main city, whose GUIControl opens the host's panels.
    private static void InCity(Action<CSLoginS> fill = null)
    {
        Connect();
        CSSvrPkgBody login = LoginPastGuide();
        fill?.Invoke(login.stLogin);
        Server.Reply(CS_CMD_TYPE.CS_CMD_LOGIN, login);
        EngineLoop.Run(100);
        ApolloLoopback.Sent.Clear();
    }

    // The city's check-in button opens the panel.
    private static CheckIn OpenCheckIn()
    {
        InCity();
        Click("Main/Anchor - Top/LeftPanelButtons/CheckInBtn");
        return CheckIn.instance;
    }

    private static void SignInReply(CSSignInOp op, int accDays, bool todayDone, int resignLeft = 2, short eno = 0)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_SIGN_IN);
        body.stSignIn.chOperation = (sbyte)op;
        body.stSignIn.nEno = eno;
        body.stSignIn.stData.construct((long)op);
        CSSignInInfoS info = (CSSignInInfoS)body.stSignIn.stData.select((long)op);
        info.chAccDays = (sbyte)accDays;
        info.chResignLeft = (sbyte)resignLeft;
        info.chIsDailyAward = (sbyte)(todayDone ? IsSignInDailyAward.SIGN_IN_DAILY_AWARD_YES : IsSignInDailyAward.SIGN_IN_DAILY_AWARD_NO);
        Reply(CS_CMD_TYPE.CS_CMD_SIGN_IN, body);
    }

    // Opening the check-in asks the server for the month's state and lays out one cell a day of
    // the month, each with the signin row's award, the days signed marked; signing in sends the
    // award request and the reply marks today too.
    [Fact]
    public void CheckInShowsTheMonthAndSigningInMarksToday()
    {
        CheckIn checkIn = OpenCheckIn();
        EngineLoop.Step(0.02f);
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_SIGN_IN);
        Assert.Equal((sbyte)CSSignInOp.CS_SIGN_IN_OP_INFO, req.stBody.stSignIn.chOperation);

        int signed = DateTime.Now.Day - 1;
        SignInReply(CSSignInOp.CS_SIGN_IN_OP_INFO, signed, false);

        int days = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
        Transform grid = checkIn.m_listGrid.transform;
        Assert.Equal(days, grid.childCount);
        Assert.Equal(signed.ToString(), checkIn.m_SigeTime.text);
        Assert.Equal(DateTime.Now.Month + "月签到", checkIn.m_Title.text);
        for (int i = 0; i < days; i++)
        {
            AwardItem day = grid.GetChild(i).GetComponent<AwardItem>();
            Assert.Equal(i < signed, day.m_HasGetAward.activeSelf);
            ItemDB award = day.transform.Find("Item").GetComponent<ItemCell>().Data;
            Assert.Equal((1, i + 1), (award.iID, (int)award.wNum));
        }

        Click(checkIn, "CheckInBtn");
        req = Sent(CS_CMD_TYPE.CS_CMD_SIGN_IN);
        Assert.Equal((sbyte)CSSignInOp.CS_SIGN_IN_OP_AWARD, req.stBody.stSignIn.chOperation);
        Assert.Equal(0, req.stBody.stSignIn.stData.stSignInAward.chIsSignInByResign);

        SignInReply(CSSignInOp.CS_SIGN_IN_OP_AWARD, signed + 1, true);
        Assert.Equal((signed + 1).ToString(), checkIn.m_SigeTime.text);
        Assert.True(grid.GetChild(signed).GetComponent<AwardItem>().m_HasGetAward.activeSelf);
    }

    // The client refuses what the server would: a second sign-in today, a make-up before today's
    // sign-in or with none left; an error reply only shows its notice and keeps the state.
    [Fact]
    public void CheckInRefusesASecondSignInAndMakeUpsWithoutLeftOrBeforeToday()
    {
        CheckIn checkIn = OpenCheckIn();
        EngineLoop.Step(0.02f);
        ApolloLoopback.Sent.Clear();
        int signed = DateTime.Now.Day - 1;

        SignInReply(CSSignInOp.CS_SIGN_IN_OP_INFO, signed - 1, false, 1);
        Click(checkIn, "ResignBtn");
        Assert.Equal("请先完成今日签到", Notice());

        SignInReply(CSSignInOp.CS_SIGN_IN_OP_AWARD, signed, true, 0);
        Click(checkIn, "CheckInBtn");
        Assert.Equal("今日已签到", Notice());
        Click(checkIn, "ResignBtn");
        Assert.Equal("补签次数已用完", Notice());
        Assert.Empty(ApolloLoopback.Sent.Where(p => p.Length > 0 && IsSignIn(p)));

        SignInReply(CSSignInOp.CS_SIGN_IN_OP_AWARD, signed + 1, true, 5, 1112);
        Assert.Equal("本月已全部签到", Notice());
        Assert.Equal(signed.ToString(), checkIn.m_SigeTime.text);
    }

    // A reached milestone's click opens its preview with the awards of its loot; the claim button
    // asks the server for that milestone's award and closes the preview, back to the check-in.
    [Fact]
    public void CheckInMilestoneIsPreviewedAndClaimed()
    {
        CheckIn checkIn = OpenCheckIn();
        EngineLoop.Step(0.02f);
        SignInReply(CSSignInOp.CS_SIGN_IN_OP_INFO, 20, true);
        GrandTotalCheckIn[] milestones = checkIn.m_listGridAward.GetComponentsInChildren<GrandTotalCheckIn>();
        Assert.Equal(new[] { "5天", "10天", "20天" }, milestones.Select(m => m.m_LabDays.text));
        ApolloLoopback.Sent.Clear();

        milestones[0].SendMessage("OnClick");
        EngineLoop.Step(0.02f);
        AwardGetUI preview = AwardGetUI.instance;
        Assert.Equal("本月累计签到5次奖励", preview.m_LabTips.text);
        Assert.Equal(new[] { (1, 1000), (1001, 2) }, preview.m_listGrid.GetComponentsInChildren<ItemCell>().Select(c => (c.Data.iID, (int)c.Data.wNum)));
        Click(preview, "GetBtn");
        CSCltPkg claim;
        do claim = Server.Sent(); while ((CS_CMD_TYPE)claim.stHead.nCmd != CS_CMD_TYPE.CS_CMD_SIGN_IN);
        Assert.Equal((sbyte)CSSignInOp.CS_SIGN_IN_OP_GET_CONTINUS_AWARD, claim.stBody.stSignIn.chOperation);
        Assert.Equal(1, claim.stBody.stSignIn.stData.stContinusAward.chContinusAwardIndex);
        Assert.False(preview.gameObject.activeSelf);
        Assert.True(checkIn.gameObject.activeSelf);
    }

    private static bool IsSignIn(byte[] data)
    {
        CSCltPkg pkg = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
        pkg.unpack(ref rb, CSCltPkg.CURRVERSION);
        return (CS_CMD_TYPE)pkg.stHead.nCmd == CS_CMD_TYPE.CS_CMD_SIGN_IN;
    }
    // ---------------------------------------------------------------- Mail

    private static CSMail Mail(short index, ulong created, string title, int itemId = 0)
    {
        CSMail mail = new CSMail();
        mail.nMailIndex = index;
        mail.stMailData.nType = (short)OFFMSG_TYPE.OFFMSG_TYPE_MAIL;
        mail.stMailData.tCreateTime = created;
        mail.stMailData.stData.construct((long)OFFMSG_TYPE.OFFMSG_TYPE_MAIL);
        OffMsgMail m = mail.stMailData.stData.stMail;
        m.szTitle = Utf8(title, 64);
        m.szContent = Utf8(title + "!", 512);
        if (itemId != 0)
        {
            m.stAccData.chNum = 1;
            m.stAccData.astData[0].chType = (sbyte)MAIL_ACC_TYPE.MAIL_ACC_TYPE_ITEM;
            m.stAccData.astData[0].stData.construct((long)MAIL_ACC_TYPE.MAIL_ACC_TYPE_ITEM);
            m.stAccData.astData[0].stData.stItem.iID = itemId;
            m.stAccData.astData[0].stData.stItem.iNum = 3;
        }
        return mail;
    }

    private static void MailReply(MAIL_CMD_GROUP op, Action<CSMailDataS> fill, short eno = 0)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_MAIL);
        body.stMail.nEno = eno;
        body.stMail.chOperation = (sbyte)op;
        body.stMail.stData.construct((long)op);
        fill(body.stMail.stData);
        Reply(CS_CMD_TYPE.CS_CMD_MAIL, body);
    }

    // The city's mail building opens the mail screen.
    private static MailUI OpenMail()
    {
        Click("City/Building/Mail");
        return GameObject.Find("UI Root/Camera/Mail").GetComponent<MailUI>();
    }

    private static MailCell Cell(MailUI ui, int index) => ui.mailGrid.transform.Find("Mail" + index).GetComponent<MailCell>();

    // The server's list (pushed at login) fills the mail screen, unread first, newest first;
    // reading a mail without attachments sends the read request and the reply counts it read;
    // deleting it sends the delete request and the reply takes its cell away.
    [Fact]
    public void MailListReadAndDelete()
    {
        InCity();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        MailReply(MAIL_CMD_GROUP.MAIL_CMD_LIST_SYSTEM, d =>
        {
            d.stSystemMailList.nNum = 2;
            d.stSystemMailList.astList[0] = Mail(3, (ulong)now - 7200, "Welcome");
            d.stSystemMailList.astList[1] = Mail(5, (ulong)now - 60, "Gift", 1);
        });
        Assert.Equal(2, CPlayerSystem.instance.SysMailDic.Count);
        Assert.True(CPlayerSystem.instance.HasUnreadMail());

        MailUI ui = OpenMail();
        EngineLoop.Step(0.02f);
        Assert.Equal("2/99", ui.mailCount.text);
        Assert.Equal("未读: 2", ui.unReadCount.text);
        Assert.Equal(new[] { "Mail5", "Mail3" }, Enumerable.Range(0, 2).Select(i => ui.mailGrid.transform.GetChild(i).name).OrderBy(n => ui.mailGrid.transform.Find(n).localPosition.y * -1).ToArray());
        Assert.Equal("Mail_Tex3", Cell(ui, 5).UIStatusImg.spriteName);
        Assert.Equal("有效期: 7天", Cell(ui, 3).validTime.text);

        Cell(ui, 3).gameObject.SendMessage("OnClick");
        Assert.Contains("Welcome!", ui.mailReadPanel.textGoWithNoAcc.GetComponent<UILabel>().text);
        Assert.True(ui.mailReadPanel.btnDel.activeSelf);
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_MAIL);
        Assert.Equal(3, req.stBody.stMail.chOperation);
        Assert.Equal(3, req.stBody.stMail.stData.nReadMailIndex);

        MailReply(MAIL_CMD_GROUP.MAIL_CMD_READ, d => { d.stMailRead.nMailIndex = 3; d.stMailRead.dwReadTime = (uint)now; });
        Assert.Equal("未读: 1", ui.unReadCount.text);
        Assert.Equal("Mail_Tex1", Cell(ui, 3).UIStatusImg.spriteName);

        ui.mailReadPanel.btnDel.SendMessage("OnClick");
        req = Sent(CS_CMD_TYPE.CS_CMD_MAIL);
        Assert.Equal(5, req.stBody.stMail.chOperation);
        Assert.Equal(3, req.stBody.stMail.stData.nDelMailIndex);

        MailReply(MAIL_CMD_GROUP.MAIL_CMD_DEL, d => d.nDelMailIndex = 3);
        Assert.Null(ui.mailGrid.transform.Find("Mail3"));
        Assert.Equal("1/99", ui.mailCount.text);
        Assert.Equal("邮件已删除", Notice());
        Assert.False(CPlayerSystem.instance.SysMailDic.ContainsKey(3));
    }

    // A mail with attachments is not marked read on opening; collecting sends the fetch request,
    // and the server's delete reply for it removes the cell and opens the loot screen.
    [Fact]
    public void MailAttachmentIsCollectedThroughTheFetchRequest()
    {
        InCity();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        MailReply(MAIL_CMD_GROUP.MAIL_CMD_NEW_COME, d => d.stNewMail = Mail(5, (ulong)now, "Gift", 1));
        MailUI ui = OpenMail();
        EngineLoop.Step(0.02f);
        Assert.Equal("未读: 1", ui.unReadCount.text);

        Cell(ui, 5).gameObject.SendMessage("OnClick");
        Assert.True(ui.mailReadPanel.btnGet.activeSelf);
        Assert.Equal("ItemCell0", ui.mailReadPanel.accItemGrid.transform.GetChild(0).name);
        Assert.Empty(ApolloLoopback.Sent);

        ui.mailReadPanel.btnGet.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_MAIL);
        Assert.Equal(4, req.stBody.stMail.chOperation);
        Assert.Equal(5, req.stBody.stMail.stData.nFetchMailIndex);
        Assert.False(ui.mailReadPanel.gameObject.activeSelf);

        MailReply(MAIL_CMD_GROUP.MAIL_CMD_DEL, d => d.nDelMailIndex = 5);
        Assert.Equal("未读: 0", ui.unReadCount.text);
        Assert.True(ui.emptyMailListGo.activeSelf);
        Assert.NotNull(GUIControl.instance.transform.Find("Camera/Loot"));
    }
    // ---------------------------------------------------------------- Tasks

    private static void TaskReply(TASK_CMD_GROUP op, Action<CSTaskDataS> fill, short eno = 0)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TASK);
        body.stTask.nEno = eno;
        body.stTask.chOperation = (sbyte)op;
        body.stTask.stData.construct((long)op);
        fill(body.stTask.stData);
        Reply(CS_CMD_TYPE.CS_CMD_TASK, body);
    }

    // The host's start and the login reply of a player past the guide: the main city.
    private static void City()
    {
        Server.Connect();
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, LoginPastGuide());
        EngineLoop.Run(100);
        ApolloLoopback.Sent.Clear();
    }

    // One of the city's task panels, opened by its button in the main panel's task drawer.
    private static TaskMainUI OpenTaskPanel(string button, string name)
    {
        City();
        Click("Main/Anchor - BottomRight/BtnSetting");
        EngineLoop.Run(30);
        Click("Main/Anchor - BottomRight/sideButtons/" + button);
        EngineLoop.Step(0.02f);
        return GameObject.Find("UI Root/Camera/" + name).GetComponent<TaskMainUI>();
    }

    // The panel's row of the task.
    private static TaskItem TaskRow(TaskMainUI panel, int id)
    {
        return panel.listGrid.GetComponentsInChildren<TaskItem>().First(t => t.m_TaskID == id);
    }

    // The daily task panel asks for the task list (daily task 1001 at 2 of its 3 battles, guide
    // task 5000 finished long ago): the task's row shows the count; once an update marks 1001
    // done there is one reward to claim; clicking the task row sends the award request, and the
    // server's award reply marks it claimed and tells the task screens, which drop its row.
    [Fact]
    public void TaskListThenClaimingADailyTasksReward()
    {
        TaskMainUI panel = OpenTaskPanel("dailyTaskbtn", "DailyTask");
        CTaskSystem tasks = CGameRoot.GetGameSystem<CTaskSystem>();
        var awarded = new List<int>();
        Messenger.AddListener<int>("OnTaskRecvAward", awarded.Add);
        Assert.Equal((sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST, Sent(CS_CMD_TYPE.CS_CMD_TASK).stBody.stTask.chOperation);

        TaskReply(TASK_CMD_GROUP.TASK_CMD_GET_LIST, d =>
        {
            TaskPermanence done = d.stList.stTaskPermanence;
            done.wUsedByteNum = 800;
            done.szCommonTaskFinishRecord[5000 / 8] |= unchecked((sbyte)(0x80 >> (5000 % 8)));
            d.stList.stTaskStatusRecord.wTaskNum = 1;
            d.stList.stTaskStatusRecord.astTaskStatus[0].iTaskID = 1001;
            d.stList.stTaskStatusRecord.astTaskStatus[0].iStatus = 2;
        });
        Assert.True(tasks.GetTaskDataByID(5000).IsGetAward());
        Assert.Equal("2/3", TaskRow(panel, 1001).transform.Find("Status").GetComponent<UILabel>().text);

        TaskReply(TASK_CMD_GROUP.TASK_CMD_UPDATE, d =>
        {
            d.stUpdate.wTaskNum = 1;
            d.stUpdate.astTaskStatus[0].iTaskID = 1001;
            d.stUpdate.astTaskStatus[0].iStatus = (int)TASK_STATUS_GROUP.TASK_STATUS_READY;
        });
        Assert.Equal(1, tasks.GetCanAwardTaskNum(1));
        TaskRow(panel, 1001).gameObject.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TASK);
        Assert.Equal((sbyte)TASK_CMD_GROUP.TASK_CMD_AWARD, req.stBody.stTask.chOperation);
        Assert.Equal(1001, req.stBody.stTask.stData.iTaskID);

        TaskReply(TASK_CMD_GROUP.TASK_CMD_AWARD, d => d.iTaskID = 1001);
        Assert.Equal(new[] { 1001 }, awarded);
        Assert.Equal(0, tasks.GetCanAwardTaskNum(1));
        Assert.DoesNotContain(panel.listGrid.GetComponentsInChildren<TaskItem>(), t => t.m_TaskID == 1001);
    }

    // The achievement panel lists the achievement tasks of the task table, each row with its name.
    [Fact]
    public void AchievementPanelListsTheAchievementTasks()
    {
        TaskMainUI panel = OpenTaskPanel("archTaskbtn", "AchievTask");

        var names = panel.listGrid.GetComponentsInChildren<TaskItem>().Select(t => t.transform.Find("Name").GetComponent<UILabel>().text);
        Assert.Equal(new[] { "崭露头角", "身经百战" }, names);
    }

    // ---------------------------------------------------------------- Lottery

    // A first single bronze draw is free: it is sent and locks further draws until an answer; an
    // error answer shows its notice and unlocks, a good one stores the lottery state and tells
    // the main city.
    [Fact]
    public void FreeBronzeDrawIsSentOnceUntilTheServerAnswers()
    {
        InCity();
        CActivitySystem activity = CGameRoot.GetGameSystem<CActivitySystem>();
        int changes = 0;
        Messenger.AddListener("LotteryChange", () => changes++);
        Click("City/Building/Lottery/mainscenebuilding05");
        LotteryUI ui = LotteryUI.instance;

        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_LOTTERY);
        Assert.Equal((byte)LOTTERY_CMD_TYPE.SEND_LOTTERY, req.stBody.stLottery.chOperation);
        Assert.Equal((sbyte)LotteryType.LOTTERY_TYPE_BRONZE, req.stBody.stLottery.stData.stLottery.chType);
        Assert.Equal(1, req.stBody.stLottery.stData.stLottery.chNum);
        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        Assert.Empty(ApolloLoopback.Sent);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_LOTTERY);
        body.stLottery.nEno = 1102;
        Reply(CS_CMD_TYPE.CS_CMD_LOTTERY, body);
        Assert.Equal("补签次数已用完", Notice());
        Assert.False(activity.m_LotteryLock);
        Assert.Equal(0, changes);

        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        Sent(CS_CMD_TYPE.CS_CMD_LOTTERY);
        body = Body(CS_CMD_TYPE.CS_CMD_LOTTERY);
        body.stLottery.stData.chUsedFreeTime = 1;
        body.stLottery.stData.iBronzeLastFreeTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Reply(CS_CMD_TYPE.CS_CMD_LOTTERY, body);
        Assert.Equal(1, changes);
        Assert.Equal(1, activity.lotteryRes.chUsedFreeTime);
        Assert.False(activity.IsLotteryBronzeFree());
    }

    // A draw's loot opens its result dialog, and the next draw is held back until the dialog's box
    // has opened: then the items show, and after the confirm a second draw (now paid in gold) is sent.
    [Fact]
    public void ASecondDrawIsSentOnceTheFirstsBoxHasOpened()
    {
        InCity(login => login.stRoleData.iGold = 10000);
        Click("City/Building/Lottery/mainscenebuilding05");
        LotteryUI ui = LotteryUI.instance;
        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        Assert.Equal(1, Sent(CS_CMD_TYPE.CS_CMD_LOTTERY).stBody.stLottery.stData.stLottery.chNum);

        CSSvrPkgBody state = Body(CS_CMD_TYPE.CS_CMD_LOTTERY);
        state.stLottery.stData.chUsedFreeTime = 1;
        state.stLottery.stData.iBronzeLastFreeTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Reply(CS_CMD_TYPE.CS_CMD_LOTTERY, state);
        CSSvrPkgBody loot = Body(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY);
        loot.stLootNotify.bReason = (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_BRONZE_LOTTERY;
        loot.stLootNotify.bLootCount = 1;
        loot.stLootNotify.astLootInfos[0].bLootNum = 1;
        loot.stLootNotify.astLootInfos[0].astLootItems[0].iResID = 1001;
        loot.stLootNotify.astLootInfos[0].astLootItems[0].wNum = 1;
        Reply(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, loot);
        LotteryLoot result = ui.SingleLootResult.GetComponent<LotteryLoot>();
        Assert.True(result.gameObject.activeSelf);
        Assert.False(result.LootItems.activeSelf);
        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        Assert.Empty(ApolloLoopback.Sent);

        EngineLoop.Run(30);   // the box's opening clip
        Assert.True(result.LootItems.activeSelf);
        Assert.Equal(1001, result.LootItemList[0].GetComponent<ItemCell>().Data.iID);
        Click(ui, "SingleLoot/Bottom/ConfirmBtn");
        Assert.False(result.gameObject.activeSelf);
        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        CSLotteryC second = Sent(CS_CMD_TYPE.CS_CMD_LOTTERY).stBody.stLottery;
        Assert.Equal((sbyte)LotteryType.LOTTERY_TYPE_BRONZE, second.stData.stLottery.chType);
        Assert.Equal(1, second.stData.stLottery.chNum);
    }

    // ---------------------------------------------------------------- Settings and GM

    // The opened task drawer's setting button opens the settings once the drawer has closed, hiding the
    // city's setting button; each change is saved at once, and the panel opened again shows the
    // saved values.
    [Fact]
    public void SettingsAreSavedAsTheyChange()
    {
        InCity();
        GameObject main = GameObject.Find("UI Root/Camera/Main");
        Click("Main/Anchor - BottomRight/BtnSetting");
        EngineLoop.Run(30);
        Click("Main/Anchor - BottomRight/sideButtons/settingBtn");
        EngineLoop.Run(30);
        GameSetting setting = GameObject.Find("UI Root/Camera/GameSetting").GetComponent<GameSetting>();
        Assert.True(setting.gameObject.activeInHierarchy);
        Assert.False(main.transform.Find("Anchor - BottomRight/BtnSetting").gameObject.activeSelf);

        setting.SoundVolume.value = 0.25f;
        setting.transform.Find("Move0").GetComponent<UIToggle>().value = true;
        setting.transform.Find("Quality2").GetComponent<UIToggle>().value = true;
        setting.ShowGrid.value = true;
        Assert.Equal((0.25f, 0, 2, true), (Configuration.GetFloat("SoundVolume", 1f), Configuration.GetInt("MoveMode", 1),
            Configuration.GetInt("QualityLevel", 0), Configuration.GetBool("ShowGrid", false)));

        GUIControl.instance.ShowGUI(GUIState.GAMESETTING, false);
        Assert.True(main.transform.Find("Anchor - BottomRight/BtnSetting").gameObject.activeSelf);
        GUIControl.instance.ShowGUI(GUIState.GAMESETTING, true);
        Assert.Equal(0.25f, setting.SoundVolume.value);
        Assert.True(setting.OperationModes[0].value);
        Assert.False(setting.OperationModes[1].value);
        Assert.True(setting.QualityLevel[2].value);
    }

    // The GM panel sends the typed command to the server and shows the server's result; a
    // client-side command runs at once and sends nothing; the open panel pings and shows the round trip.
    [Fact]
    public void GmCommandIsSentAndItsResultShown()
    {
        InCity();
        Click("Main/Anchor - Top/LeftPanelButtons/GmBtn");
        EngineLoop.Step(0.02f);
        GMUIEvents gm = GameObject.Find("UI Root/Camera/GM").GetComponent<GMUIEvents>();
        gm.InputLab.text = "add gold 100";
        Click(gm, "Submit");
        Assert.Equal("add gold 100", Encoding.UTF8.GetString(Sent(CS_CMD_TYPE.CS_CMD_GM).stBody.stGM.szGMStr).TrimEnd('\0'));

        CSSvrPkgBody result = Body(CS_CMD_TYPE.CS_CMD_GM);
        result.stGM.szGMResult = Utf8("gold 100", 1024);
        Reply(CS_CMD_TYPE.CS_CMD_GM, result);
        Assert.EndsWith(" gold 100", gm.ResultLab.text.TrimEnd('\0'));

        ApolloLoopback.Sent.Clear();
        gm.InputLab.text = "unlockallstage";
        Click(gm, "Submit");
        Assert.Equal("unlockallstage success!", gm.ResultLab.text);
        Assert.True(PointsSystem.instance.m_bUnlockAllStage);
        Assert.Empty(ApolloLoopback.Sent);

        EngineLoop.Run(70);
        Sent(CS_CMD_TYPE.CS_CMD_PING);
        Reply(CS_CMD_TYPE.CS_CMD_PING, Body(CS_CMD_TYPE.CS_CMD_PING));
        Assert.Matches(@"^\d+ms", gm.transform.Find("Ping").GetComponent<UILabel>().text);
    }

    // ---------------------------------------------------------------- Friends

    private static RelaInfo Friend(ulong gid, string nick)
    {
        RelaInfo f = new RelaInfo();
        f.ullGID = gid;
        f.szNickName = Utf8(nick, 64);
        return f;
    }

    // The friend list the server pushes before the login reply fills the city's friends board (a
    // friend already given a heart today has the heart button off); giving a heart sends the
    // request, and the server's answer turns the button off and offers to tell the friend, which
    // sends the share message.
    [Fact]
    public void FriendListAndGivingAHeart()
    {
        Server.Connect();
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RELA);
        body.stRela.iNum = 2;
        body.stRela.astRelaInfo[0] = Friend(11, "Anna");
        body.stRela.astRelaInfo[1] = Friend(22, "Boris");
        Reply(CS_CMD_TYPE.CS_CMD_RELA, body);
        body = Body(CS_CMD_TYPE.CS_CMD_FRIEND);
        body.stFriend.chOperation = (sbyte)CSFriendOp.CS_FRIEND_OP_HEART_STATE;
        body.stFriend.stData.construct((long)CSFriendOp.CS_FRIEND_OP_HEART_STATE);
        body.stFriend.stData.stHeartState.nSendHeartNum = 1;
        body.stFriend.stData.stHeartState.astSendHeartData[0].ullGID = 22;
        Reply(CS_CMD_TYPE.CS_CMD_FRIEND, body);
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, LoginPastGuide());
        EngineLoop.Run(100);

        RelaBoard board = GameObject.Find("UI Root/Camera/Anchor - Center/Panel - Rela/RelaList").GetComponent<RelaBoard>();
        RelaCell anna = board.RelaObjList[11].GetComponent<RelaCell>();
        RelaCell boris = board.RelaObjList[22].GetComponent<RelaCell>();
        // The board shows the nickname's bytes whole, the string's NUL padding included.
        Assert.Equal(("1", "Anna"), (anna.rankText.text, anna.nickText.text.TrimEnd('\0')));
        Assert.Equal(("2", "Boris"), (boris.rankText.text, boris.nickText.text.TrimEnd('\0')));
        Assert.False(boris.UIHeartUmg.GetComponent<UIButton>().isEnabled);
        Assert.True(anna.UIHeartUmg.GetComponent<UIButton>().isEnabled);

        anna.UIHeartUmg.gameObject.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_FRIEND);
        Assert.Equal((sbyte)CSFriendOp.CS_FRIEND_OP_SEND_HEART, req.stBody.stFriend.chOperation);
        Assert.Equal(11ul, req.stBody.stFriend.ullGID);

        body = Body(CS_CMD_TYPE.CS_CMD_FRIEND);
        body.stFriend.chOperation = (sbyte)CSFriendOp.CS_FRIEND_OP_SEND_HEART;
        body.stFriend.ullGID = 11;
        Reply(CS_CMD_TYPE.CS_CMD_FRIEND, body);
        Assert.False(anna.UIHeartUmg.GetComponent<UIButton>().isEnabled);
        Assert.True(CPlayerSystem.instance.IsHeartSent(11));
        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.Equal("送心成功", box.titleLabel.text);

        EngineLoop.Step(0.02f);
        box.ConfirmButtom.SendMessage("OnClick");
        req = Sent(CS_CMD_TYPE.CS_CMD_FRIEND);
        Assert.Equal((sbyte)CSFriendOp.CS_FRIEND_OP_SEND_HEART_MSG, req.stBody.stFriend.chOperation);
        Assert.Equal(11ul, req.stBody.stFriend.ullGID);
    }
    // ---------------------------------------------------------------- Leaderboards

    // The leaderboard opened by the main panel's button shows the server's page (one player); a
    // click on the player's row opens the player's detail card through GUIControl and fills it
    // from the row's data: level, name, id, army rank icon (rank_desc), rating, endless score and
    // the furthest stage as chapter and stage.
    [Fact]
    public void RankRowClickOpensThePlayersDetails()
    {
        City();
        Click("Main/Anchor - Top/LeftPanelButtons/TopRankBtn");
        EngineLoop.Step(0.02f);
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TOP_RANK);
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TOP_RANK);
        body.stTopRank.chOperation = req.stBody.stTopRank.chOperation;
        body.stTopRank.stData.chScoreType = req.stBody.stTopRank.stTopRank.chScoreType;
        body.stTopRank.stData.nCurrentPage = 1;
        body.stTopRank.stData.nRankNum = 1;
        body.stTopRank.stData.nPerPage = 1;
        CSUserRankInfo info = body.stTopRank.stData.astUserRankInfo[0];
        info.iRank = 4;
        info.stUserInfo.ullGID = 0x123456789AUL;
        info.stUserInfo.szNickName = Utf8("Dora", 64);
        info.stUserInfo.bLevel = 21;
        info.stUserInfo.bRank = 1;
        info.stUserInfo.dwBp = 3456;
        info.stUserInfo.dwEndlessScore = 789;
        info.stUserInfo.dwPassID = 2010305;
        Reply(CS_CMD_TYPE.CS_CMD_TOP_RANK, body);
        TopRankPanel board = GameObject.Find("UI Root/Camera/TopRank").GetComponent<TopRankPanel>();

        board.m_RankListGrid.transform.GetChild(0).gameObject.SendMessage("OnClick");

        UserDetailPanel card = GameObject.Find("UI Root/Camera/UserDetail").GetComponent<UserDetailPanel>();
        Assert.True(card.gameObject.activeSelf);
        Assert.Equal("Lv21", card.LevelLab.text);
        Assert.Equal("Dora", card.NameLab.text);
        Assert.Equal("ID:0048xQLIA", card.IDLab.text);
        Assert.Equal("rank_1", card.ArmyRank.spriteName);
        Assert.Equal(("3456", "789"), (card.FightLab.text, card.ScoreLab.text));
        Assert.Equal("第3章 第5关", card.PassLab.text);
    }

    // The head button opens the army rank panel: the strip of the ranks of rank_desc, the first
    // one current, and its bonus. The server's attribute push raising the rank to 2
    // shows the rank-up popup with the new rank, and a click on its mask closes it.
    [Fact]
    public void ArmyRankPanelAndTheRankUpPopup()
    {
        City();
        Click("Main/Anchor - TopLeft/PlayHead");
        EngineLoop.Step(0.02f);
        RankMainUI panel = GameObject.Find("UI Root/Camera/ArmyRank").GetComponent<RankMainUI>();
        RankCell[] strip = panel.grid.GetComponentsInChildren<RankCell>().Where(c => c.gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { "列兵", "上等兵", "下士" }, strip.Select(c => c.rankName.text));
        Assert.Equal("[fed14e]当前军阶[-]", strip[0].rankStat.text);
        Assert.Equal("暂无军阶加成", panel.bonusDesc.text);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE);
        body.stRoleAttr.nTotal = 1;
        body.stRoleAttr.astAttr[0].nAttr = (short)USER_ATTR.USER_ATTR_RANK;
        body.stRoleAttr.astAttr[0].iValue = 2;
        Reply(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE, body);
        RankUpUI popup = GameObject.Find("UI Root/Camera/ArmyRankUp").GetComponent<RankUpUI>();
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(("上等兵", "生命+100"), (popup.rankName.text, popup.rankBonus.text));

        popup.mask.SendMessage("OnClick");
        Assert.False(popup.gameObject.activeSelf);
    }

    // ---------------------------------------------------------------- Guide

    // A new player's first fight starts the guide at task 5000; stepping through the fight's
    // steps rests on its save point, and finishing the fight reports task 5000 to the server,
    // marks it done locally and moves on to the next chain.
    [Fact]
    public void GuideReportsItsFirstFightWhenTheFightIsFinished()
    {
        StartGame();
        GuideSystem guide = CGameRoot.GetGameSystem<GuideSystem>();
        CTaskSystem tasks = CGameRoot.GetGameSystem<CTaskSystem>();
        TaskReply(TASK_CMD_GROUP.TASK_CMD_GET_LIST, d => { });
        Assert.True(guide.CheckLoadFightScene());
        Assert.Equal(0, guide.Step);

        for (int i = 0; i < 7; i++) guide.NextSubStep();
        guide.FinishFight(2010101);

        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_GUIDE);
        Assert.Equal(5000, req.stBody.stGuide.iTaskID);
        Assert.True(tasks.GetTaskDataByID(5000).IsComplete());
        Assert.Equal(8, guide.Step);
    }
    // ---------------------------------------------------------------- Co-op PvP room

    // The room panel asks the game server for the co-op server, connects there and, once logged
    // in on it (the player is signed in already), creates a room for the chosen stage; the owner's
    // start button then asks the room to start.
    [Fact]
    public void RoomPanelConnectsToTheCoopServerCreatesARoomAndStartsIt()
    {
        StartGame();
        typeof(CPlayerSystem).GetField("_loginMsgReceived", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CPlayerSystem.instance, true);
        PvpManagerSystem.iPointID = 3010101;
        PvPGameRoomUIManager room = Scene<PvPGameRoomUIManager>(r =>
        {
            r.startGameButton = Child<UIImageButton>(r.gameObject, "Start");
            r.refreshPlayerListButton = Child<UIImageButton>(r.gameObject, "Refresh");
            r.clearPlayerListButton = Child<UIImageButton>(r.gameObject, "Clear");
            r.backToMenuButton = Child<UIImageButton>(r.gameObject, "Back");
            r.teammateLabel = Child<UILabel>(r.gameObject, "Teammate");
            r.playerGidLabel = Child<UILabel>(r.gameObject, "Gid");
            r.playerGrid = Child<UIGrid>(r.gameObject, "Grid");
        });
        EngineLoop.Step(0.02f);
        Sent(CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER);
        body.stEnterDoubleServer.ulIP = 0x0100007F;   // 127.0.0.1 in network order
        body.stEnterDoubleServer.wPort = 7100;
        Reply(CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER, body);
        EngineLoop.Run(60);
        Assert.Equal("tcp://127.0.0.1:7100", ApolloLoopback.LastUrl);
        Sent(CS_CMD_TYPE.CS_CMD_LOGIN);

        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, Body(CS_CMD_TYPE.CS_CMD_LOGIN));
        Assert.Equal(3010101, Sent(CS_CMD_TYPE.CS_CMD_CREATE_ROOM).stBody.stCreateRoom.iPointID);

        body = Body(CS_CMD_TYPE.CS_CMD_CREATE_ROOM);
        body.stCreateRoom.iRoomID = 77;
        Reply(CS_CMD_TYPE.CS_CMD_CREATE_ROOM, body);
        GameRoomSystem rooms = CGameRoot.GetGameSystem<GameRoomSystem>();
        Assert.Equal((77, 1), (rooms.curRoomId, rooms.playerInRoomNo));

        room.startGameButton.gameObject.SendMessage("OnClick");
        Assert.Equal(77, Sent(CS_CMD_TYPE.CS_CMD_ROOM_START).stBody.stRoomStart.iRoomID);
    }
    // A friend's invitation (pushed by the server) asks in a message box; accepting answers the
    // inviter, connects to the inviter's co-op server and, logged in there, joins the room, taking
    // the slot the join reply gives.
    [Fact]
    public void AcceptedInvitationJoinsTheInvitersRoom()
    {
        StartGame();
        typeof(CPlayerSystem).GetField("_loginMsgReceived", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CPlayerSystem.instance, true);
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE);
        CSInviteFriendEnterDoubleS invite = body.stInviteFriendEnterDouble;
        invite.ullInviterGID = 42;
        invite.ulIP = 0x0100007F;
        invite.wPort = 7200;
        invite.iRoomID = 55;
        invite.iPointID = 3010102;
        Reply(CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE, body);
        EngineLoop.Step(0.02f);
        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.Equal("朋友双打邀请", box.titleLabel.text);

        box.ConfirmButtom.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE);
        Assert.Equal((1, 42ul), ((int)req.stBody.stReplyEnterDouble.chIfAgree, req.stBody.stReplyEnterDouble.ullInviterGID));
        EngineLoop.Run(60);
        Assert.Equal("tcp://127.0.0.1:7200", ApolloLoopback.LastUrl);
        Sent(CS_CMD_TYPE.CS_CMD_LOGIN);

        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, Body(CS_CMD_TYPE.CS_CMD_LOGIN));
        Assert.Equal(55, Sent(CS_CMD_TYPE.CS_CMD_JOIN_ROOM).stBody.stJoinRoom.iRoomID);

        body = Body(CS_CMD_TYPE.CS_CMD_JOIN_ROOM);
        body.stJoinRoom.iPlayerInRoomNo = 2;
        body.stJoinRoom.ullJoinRoomPlayerGID = CPlayerSystem.instance.playerGid;
        body.stJoinRoom.stRoomInfo.iRoomId = 55;
        Reply(CS_CMD_TYPE.CS_CMD_JOIN_ROOM, body);
        GameRoomSystem rooms = CGameRoot.GetGameSystem<GameRoomSystem>();
        Assert.Equal((55, 2, 3010102), (rooms.curRoomId, rooms.playerInRoomNo, PvpManagerSystem.iPointID));
    }
    // The endless road's friends' score board asks for the friends' scores by open id the first
    // time its panel shows and by game id after; the reply lists the friends best week score first.
    [Fact]
    public void FriendScoreBoardAsksForTheFriendsScoresAndSortsThem()
    {
        InCity();
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RELA);
        body.stRela.iNum = 2;
        body.stRela.astRelaInfo[0] = Friend(11, "Anna");
        body.stRela.astRelaInfo[0].szOpenID = Utf8("OPENANNA", 64);
        body.stRela.astRelaInfo[1] = Friend(22, "Boris");
        body.stRela.astRelaInfo[1].szOpenID = Utf8("OPENBORIS", 64);
        Reply(CS_CMD_TYPE.CS_CMD_RELA, body);

        GameObject.Find("City/Building/EndlessRoad/MainSceneBuilding01").SendMessage("OnClick");
        TowerBoard board = GameObject.Find("UI Root/Camera").GetComponentInChildren<TowerBoard>();
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE);
        Assert.Equal(2, req.stBody.stGetFriendScore.stFriends.iNum);
        Assert.Equal("OPENBORIS", Encoding.UTF8.GetString(req.stBody.stGetFriendScore.stFriends.aszOpenIds[1]).TrimEnd('\0'));

        body = Body(CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE);
        body.stGetFriendScore.iNum = 2;
        body.stGetFriendScore.astScoreInfo[0].ullGID = 11;
        body.stGetFriendScore.astScoreInfo[0].iWeekBestScore = 300;
        body.stGetFriendScore.astScoreInfo[1].ullGID = 22;
        body.stGetFriendScore.astScoreInfo[1].iWeekBestScore = 500;
        Reply(CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE, body);
        EndlessRankCell first = board.FriendGrid.transform.Find("Friend0").GetComponent<EndlessRankCell>();
        EndlessRankCell second = board.FriendGrid.transform.Find("Friend1").GetComponent<EndlessRankCell>();
        Assert.Equal(("1", "Boris", "500"), (first.rankLab.text, first.nameLab.text, first.scoreLab.text));
        Assert.Equal(("2", "Anna", "300"), (second.rankLab.text, second.nameLab.text, second.scoreLab.text));

        GameObject.Find("Main/Anchor - TopLeft/BackBtn").SendMessage("OnClick");
        GameObject.Find("City/Building/EndlessRoad/MainSceneBuilding01").SendMessage("OnClick");
        req = Sent(CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE_BY_GID);
        Assert.Equal(new[] { 11ul, 22ul }, req.stBody.stGetFriendScoreByGID.GID.Take(2));
    }

    // A friend's head picture served as a GIF becomes a texture the way ImageDownloader makes it
    // (the stand-in WWW serves nothing, so the bytes are fed to GifHelper directly): a 2x2 screen
    // with a green background holds a 1x2 frame at x 1, red above blue. The GIF's top row is the
    // texture's top row (Unity's y counts up from the bottom) and the frame sits in its column.
    [Fact]
    public void GifHeadPictureIsUprightAndAtItsFrameOffset()
    {
        byte[] gif = {
            (byte)'G', (byte)'I', (byte)'F', (byte)'8', (byte)'9', (byte)'a', 2, 0, 2, 0, 0x81, 2, 0,
            255, 0, 0, 0, 0, 255, 0, 255, 0, 0, 0, 0,           // red, blue, green, black
            0x2C, 1, 0, 0, 0, 1, 0, 2, 0, 0, 2, 2, 0x44, 0x0A, 0, // frame 1x2 at (1, 0): codes clear, 0, 1, end
            0x3B };
        Texture2D tex = GifHelper.GifToTexture(new System.IO.MemoryStream(gif), 0);
        Assert.Equal(Color.red, tex.GetPixel(1, 1));
        Assert.Equal(new Color(0f, 0f, 1f), tex.GetPixel(1, 0));
        Assert.Equal(Color.green, tex.GetPixel(0, 1));
    }
}
