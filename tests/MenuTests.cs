using System.Collections.Generic;
using System.Text;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;
using static Server;

// The menus' own classes (MessageBoxType, UIGridEx, GUIState, the rank enums) and the event ids
// that server replies are dispatched under.
public class MenuTests
{
    // The persistent root as the login scene holds it: GUIManager and CGameRoot, which builds and
    // initialises every game system.
    private static void StartGame()
    {
        EngineLoop.Reset();
        ApolloLoopback.Clear();
        Messenger.Cleanup();
        GameObject root = new GameObject("GameManager");
        root.AddComponent<GUIManager>();
        root.AddComponent<CGameRoot>();
    }

    // LoginScript.Connect's settings; the connector comes up after the first retry delay and the
    // login request goes out.
    private static void Connect()
    {
        TalkerInitPara para = new TalkerInitPara();
        para.enc = ApolloEncryptMethod.None;
        para.keyMaking = ApolloKeyMaking.None;
        para.url = "tcp://127.0.0.1:6641";
        INetworkSystem net = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        Assert.True(net.StartConnection(para));
        EngineLoop.Run(60);
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Sent().stHead.nCmd);
    }

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    // The shared "MessageBox" object with its labels and buttons.
    private static MessageBoxUI BuildMessageBox()
    {
        GameObject box = new GameObject("MessageBox");
        box.tag = "MessageBox";
        MessageBoxUI ui = box.AddComponent<MessageBoxUI>();
        ui.titleLabel = Child<UILabel>(box, "Title");
        ui.contentLabel = Child<UILabel>(box, "Content");
        ui.ConfirmButtom = Child<UIEventListener>(box, "Confirm").gameObject;
        ui.confirmLabel = Child<UILabel>(ui.ConfirmButtom, "Label");
        ui.CancelButtom = Child<UIEventListener>(box, "Cancel").gameObject;
        ui.cancelLabel = Child<UILabel>(ui.CancelButtom, "Label");
        ui.CancelButtom.transform.localPosition = new Vector3(-128f, -90f, 0f);
        return ui;
    }

    [Fact]
    public void MessageBoxShowsTheButtonsOfItsTypeAndRunsTheClickedOnesCallback()
    {
        EngineLoop.Reset();
        MessageBoxUI ui = BuildMessageBox();
        EngineLoop.Step(0.02f);

        var clicked = new List<string>();
        MessageBox.ShowBox("提示", "重置要塞？", go => clicked.Add("confirm"), MessageBoxType.CONFIRM_CANCEL_BOX, "重置", "取消");

        Assert.True(ui.gameObject.activeSelf);
        Assert.Equal("重置要塞？", ui.contentLabel.text);
        Assert.Equal("重置", ui.confirmLabel.text);
        Assert.True(ui.ConfirmButtom.activeSelf);
        Assert.True(ui.CancelButtom.activeSelf);
        Assert.Equal(new Vector3(128f, -90f, 0f), ui.ConfirmButtom.transform.localPosition);

        ui.ConfirmButtom.SendMessage("OnClick");
        Assert.Equal(new[] { "confirm" }, clicked);
        Assert.False(ui.gameObject.activeSelf);

        MessageBox.ShowBox("出错了", "服务器处于维护状态");
        Assert.True(ui.ConfirmButtom.activeSelf);
        Assert.False(ui.CancelButtom.activeSelf);
        Assert.Equal(0f, ui.ConfirmButtom.transform.localPosition.x);

        ui.ConfirmButtom.SendMessage("OnClick");
        Assert.Equal(new[] { "confirm" }, clicked);
        Assert.False(ui.gameObject.activeSelf);
    }

    private static CSUserRankInfo Row(int rank, string name, int value)
    {
        CSUserRankInfo info = new CSUserRankInfo();
        info.iRank = rank;
        info.iValue = value;
        byte[] nick = Encoding.UTF8.GetBytes(name);
        System.Array.Copy(nick, info.stUserInfo.szNickName, nick.Length);
        return info;
    }

    // In the main city, GUIControl opens the rank panel for GUIState.TOPRANK; the panel asks for
    // the friends' battle rating board, and the server's page fills its UIGridEx with one
    // laid-out row per player.
    [Fact]
    public void TopRankOpenedThroughGUIControlListsTheReplysRowsInItsGrid()
    {
        LoginAs(5500);
        ApolloLoopback.Sent.Clear();
        GUIControl control = GUIControl.instance;

        GameObject shown = control.ShowGUI(GUIState.TOPRANK);

        Assert.NotNull(shown);
        Assert.Equal("TopRank", shown.name);
        Assert.Same(control.transform.Find("Camera"), shown.transform.parent);
        CSCltPkg req = Sent();
        Assert.Equal(CS_CMD_TYPE.CS_CMD_TOP_RANK, (CS_CMD_TYPE)req.stHead.nCmd);
        Assert.Equal((sbyte)CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_FRIEND, req.stBody.stTopRank.chOperation);
        Assert.Equal((sbyte)CS_TOP_RANK_TYPE.CS_TOP_RANK_BP, req.stBody.stTopRank.stTopRank.chScoreType);

        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)CS_CMD_TYPE.CS_CMD_TOP_RANK);
        body.stTopRank.chOperation = req.stBody.stTopRank.chOperation;
        body.stTopRank.stData.chScoreType = req.stBody.stTopRank.stTopRank.chScoreType;
        body.stTopRank.stData.nCurrentPage = 1;
        body.stTopRank.stData.nRankNum = 3;
        body.stTopRank.stData.nPerPage = 3;
        body.stTopRank.stData.astUserRankInfo[0] = Row(1, "Alpha", 900);
        body.stTopRank.stData.astUserRankInfo[1] = Row(2, "Bravo", 700);
        body.stTopRank.stData.astUserRankInfo[2] = Row(3, "Charlie", 500);
        Reply(CS_CMD_TYPE.CS_CMD_TOP_RANK, body);
        EngineLoop.Step(0.02f);

        Transform grid = shown.GetComponent<TopRankPanel>().m_RankListGrid.transform;
        var names = new List<string>();
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform cell = grid.GetChild(i);
            if (!cell.gameObject.activeSelf) continue;
            TopRankItem item = cell.GetComponent<TopRankItem>();
            names.Add(item.RankLab.text + " " + item.NameLab.text + " " + item.ScoreLab.text);
            Assert.Equal(-100f * i, cell.localPosition.y);
        }
        Assert.Equal(new[] { "1 Alpha 900", "2 Bravo 700", "3 Charlie 500" }, names);
    }

    // A MISC reply reaches the listeners that registered under its command number: CPlayerSystem
    // (EGameEvent.EGameEvent_QueryPowerBuy) takes the day's stamina purchase count from it.
    [Fact]
    public void MiscReplyReachesTheListenerRegisteredUnderItsCommandNumber()
    {
        StartGame();
        Connect();
        Assert.Equal(-1, CPlayerSystem.instance.m_buyPowerTimes);

        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)CS_CMD_TYPE.CS_CMD_MISC);
        body.stMisc.chOp = (sbyte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES;
        body.stMisc.stMiscData.construct((long)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES);
        body.stMisc.stMiscData.chBuyTiliTimes = 2;
        Reply(CS_CMD_TYPE.CS_CMD_MISC, body);
        EngineLoop.Step(0.02f);

        Assert.Equal(2, CPlayerSystem.instance.m_buyPowerTimes);
    }

    // The start as the host plays it (the login request sent), then the server's login reply for
    // a role of level 12 with 34567 gold and 89 diamonds, whose guide tasks with a finish bit set
    // are those from 5000 up to guideDoneTo (and what fill adds).
    private static void LoginAs(int guideDoneTo, System.Action<CSLoginS> fill = null)
    {
        Reset();
        Program.Play(line => { });
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Sent().stHead.nCmd);

        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)CS_CMD_TYPE.CS_CMD_LOGIN);
        RoleData role = body.stLogin.stRoleData;
        role.ullGID = 0x123456789AUL;
        role.iLevel = 12;
        role.iGold = 34567;
        role.iDiamond = 89;
        role.wTili = 40;
        role.iRank = 1;
        TaskPermanence finished = body.stLogin.stTask.stTaskPermanence;
        finished.wUsedByteNum = 800;
        for (int id = 5000; id < guideDoneTo; id++)
            finished.szCommonTaskFinishRecord[id / 8] |= unchecked((sbyte)(0x80 >> (id % 8)));
        if (fill != null) fill(body.stLogin);
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
    }

    // A player past the guide's battles: CPlayerSystem takes the role data and loads the main city,
    // whose GUIControl opens the main panel showing the role's id name, level and money.
    [Fact]
    public void LoginReplyLoadsTheMainCityShowingTheRolesNameLevelAndMoney()
    {
        LoginAs(5500);

        Assert.Equal("MainScene", Application.loadedLevelName);
        GameObject main = GameObject.Find("UI Root/Camera/Main");
        Assert.True(main.activeInHierarchy);
        MainRoleUI head = main.GetComponentInChildren<MainRoleUI>();
        Assert.Equal("0048xQLIA", head.playerName.text);
        Assert.Equal("Lv.12", head.playerLevel.text);
        MainMenuBarUI bar = main.GetComponentInChildren<MainMenuBarUI>();
        Assert.Equal("34567", bar.goldLabel.text);
        Assert.Equal("89", bar.diamondLabel.text);
        Assert.Equal("40/111", bar.vigorLabel.text);   // stamina limit: base 100 + level 12 - 1
    }

    // The main city's resource bar asks how many stamina purchases the day has seen; the server's
    // answer is the count its stamina tip shows, and keeps through other misc replies.
    [Fact]
    public void StaminaTipShowsThePurchasesTheQueryReplyCounts()
    {
        LoginAs(5500);
        MainMenuBarUI bar = GameObject.Find("UI Root/Camera/Main").GetComponentInChildren<MainMenuBarUI>();
        CSCltPkg req;
        do req = Sent(); while ((CS_CMD_TYPE)req.stHead.nCmd != CS_CMD_TYPE.CS_CMD_MISC);
        Assert.Equal((sbyte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES, req.stBody.stMisc.chOp);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_MISC);
        body.stMisc.chOp = (sbyte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES;
        body.stMisc.stMiscData.construct((long)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES);
        body.stMisc.stMiscData.chBuyTiliTimes = 1;
        Reply(CS_CMD_TYPE.CS_CMD_MISC, body);
        EngineLoop.Run(2);
        Click("Main/Anchor - Top/Vigor");   // the stamina bar opens its tip
        EngineLoop.Run(40);     // the tip's text is rebuilt once a second

        Assert.Contains("已买体力次数：1/1", bar.m_PowerTips.text);     // VIP 0: one purchase a day

        // Another misc reply, a gold purchase's, leaves the query's count as it was.
        body = Body(CS_CMD_TYPE.CS_CMD_MISC);
        body.stMisc.chOp = (sbyte)ECS_MISC_OP.CS_MISC_BUYGOLD;
        body.stMisc.stMiscData.construct((long)ECS_MISC_OP.CS_MISC_BUYGOLD);
        Reply(CS_CMD_TYPE.CS_CMD_MISC, body);
        EngineLoop.Run(40);
        Assert.Contains("已买体力次数：1/1", bar.m_PowerTips.text);
        Click("Main/Anchor - Top/PowerTips");
        Assert.False(bar.m_PanelTips.activeSelf);
    }

    // A new player (no guide task finished) is sent by the guide into its first stage instead: the
    // client asks the server to begin stage 2010101 and waits on the login scene for the reply.
    [Fact]
    public void NewPlayersLoginReplyAsksToBeginTheGuidesFirstStage()
    {
        LoginAs(5000);

        Assert.Equal("login", Application.loadedLevelName);
        Assert.Equal(CS_CMD_TYPE.CS_CMD_HEARTBEAT, (CS_CMD_TYPE)Sent().stHead.nCmd);
        CSCltPkg req = Sent();
        Assert.Equal(CS_CMD_TYPE.CS_CMD_BATTLE, (CS_CMD_TYPE)req.stHead.nCmd);
        Assert.Equal((sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN, req.stBody.stBattle.chOp);
        Assert.Equal(2010101u, req.stBody.stBattle.stBattleData.stBattleBegin.dwPassID);
    }

    // The Back key in the main city asks before quitting; cancelling keeps the game running.
    [Fact]
    public void EscapeInTheCityAsksToQuitAndCancelKeepsPlaying()
    {
        LoginAs(5500);
        Input.SetKey(KeyCode.Escape, true);
        EngineLoop.Run(2);
        Input.SetKey(KeyCode.Escape, false);

        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("是否退出游戏？", box.contentLabel.text);
        box.CancelButtom.SendMessage("OnClick");
        EngineLoop.Run(2);
        Assert.False(box.gameObject.activeSelf);
        Assert.False(Application.quitRequested);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    // Each of the city's buildings opens its panel on a click, and the main panel's back button
    // closes it; the stage building goes to stage selection, whose back button goes back to the city.
    [Fact]
    public void CityBuildingsOpenTheirPanelsAndBackClosesThem()
    {
        LoginAs(5500, login => login.stRoleData.iLevel = 35);    // the fort opens at level 35
        Transform cam = GameObject.Find("UI Root/Camera").transform;
        foreach (var (building, panel) in new[] { ("TankRole/MainSceneBuilding02_0", "TankRole"),
            ("EndlessRoad/MainSceneBuilding01", "FightPrepare"), ("Lottery/mainscenebuilding05", "Lottery"),
            ("SteelArena/mainscenebuilding09", "SteelArena"), ("Fort/mainscenebuilding07", "Fort"), ("Shop", "Shop"),
            ("Mail", "Mail"), ("Soldier", "SoldierActive"), ("Rank", "ArmyRank") })
        {
            GameObject.Find("Building/" + building).SendMessage("OnClick");
            EngineLoop.Run(5);
            Assert.True(cam.Find(panel).gameObject.activeSelf, panel);
            GameObject.Find("Main/Anchor - TopLeft/BackBtn").SendMessage("OnClick");
            EngineLoop.Run(5);
            Assert.False(cam.Find(panel).gameObject.activeSelf, panel);
        }

        GameObject.Find("Building/Stage/Scene_0016").SendMessage("OnClick");
        EngineLoop.Run(30);     // the chapter map shows 0.5 s after the scene loads
        Assert.Equal("StageSelect", Application.loadedLevelName);
        GameObject.Find("Main/Anchor - TopLeft/BackBtn").SendMessage("OnClick");
        EngineLoop.Run(20);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    // The main panel's buttons open their panels; the settings button opens the task drawer, whose
    // buttons open the task panels and, once it has closed again, the settings; "btnGM" loads the
    // GM scene with its console.
    [Fact]
    public void MainPanelButtonsAndTheTaskDrawerOpenTheirPanels()
    {
        LoginAs(5500);
        Transform cam = GameObject.Find("UI Root/Camera").transform;
        void Opens(string button, string panel, bool back = true)
        {
            GameObject.Find("Main/" + button).SendMessage("OnClick");
            EngineLoop.Run(20);
            Assert.True(cam.Find(panel).gameObject.activeSelf, panel);
            if (back) GameObject.Find("Main/Anchor - TopLeft/BackBtn").SendMessage("OnClick");
            EngineLoop.Run(5);
        }
        Opens("Anchor - TopLeft/PlayHead", "ArmyRank");
        Opens("Anchor - Top/LeftPanelButtons/CheckInBtn", "CheckIn");
        Opens("Anchor - Top/LeftPanelButtons/BagBtn", "Items");
        Opens("Anchor - Top/LeftPanelButtons/TopRankBtn", "TopRank");
        Opens("Anchor - Top/LeftPanelButtons/GmBtn", "GM");
        Opens("Anchor - Top/PayBtn", "VIPRecharge");
        Opens("Anchor - Top/GoldBtn", "BuyGold");
        GameObject.Find("Main/Anchor - BottomRight/BtnSetting").SendMessage("OnClick");
        EngineLoop.Run(20);
        Assert.True(TaskUiControl.instance.MoveFinished);     // the drawer is open
        Opens("Anchor - BottomRight/sideButtons/dailyTaskbtn", "DailyTask");
        Opens("Anchor - BottomRight/sideButtons/storyTaskbtn", "StoryTask");
        Opens("Anchor - BottomRight/sideButtons/archTaskbtn", "AchievTask");
        Opens("Anchor - BottomRight/sideButtons/settingBtn", "GameSetting");
        Assert.False(TaskUiControl.instance.MoveFinished);
        Opens("Anchor - Top/PowerBtn", "BuyPower", back: false);

        GameObject.Find("Main/Anchor - TopRight/btnGM").SendMessage("OnClick");
        EngineLoop.Run(5);
        Assert.Equal("gm", Application.loadedLevelName);
        Assert.True(GameObject.Find("UI Root/Camera/GM").activeSelf);
    }

    // A tank card the server pushes just after the bag opened hides the main panel before it has
    // switched its buttons; once the card is clicked away the panel shows its back button, which
    // closes the bag and brings the head button back.
    [Fact]
    public void MainPanelButtonsFollowTheBagOpenedJustBeforeACardShows()
    {
        LoginAs(5500);
        MainUILogic main = MainUILogic.instance;
        GameObject.Find("Main/Anchor - Top/LeftPanelButtons/BagBtn").SendMessage("OnClick");
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM);
        body.stDecomposeTankItem.chOp = (sbyte)CS_DECOMPOSETANKITEM_OP_TYPE.CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKROLE;
        body.stDecomposeTankItem.stDecomposeTankItemData.stTankItem.iID = 1001;
        Reply(CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM, body);
        EngineLoop.Step(0.02f);
        Assert.False(main.gameObject.activeSelf);

        GameObject.Find("UI Root/Camera/GetWholeCard").SendMessage("OnClick");
        EngineLoop.Run(5);
        Assert.True(main.backBtn.activeSelf);
        Assert.False(main.playerHead.activeSelf);
        GameObject.Find("Main/Anchor - TopLeft/BackBtn").SendMessage("OnClick");
        EngineLoop.Run(5);
        Assert.False(GameObject.Find("UI Root/Camera").transform.Find("Items").gameObject.activeSelf);
        Assert.True(main.playerHead.activeSelf);
        Assert.False(main.backBtn.activeSelf);
    }

    // The guide's city step 5050 points at the tank building; a click on it opens the tank panel
    // and moves the guide on to the panel's talk, 5051.
    [Fact]
    public void GuidesBuildingStepGoesOnWhenItsBuildingIsClicked()
    {
        LoginAs(5050, login =>
        {
            login.stTask.stTaskStatusRecord.wTaskNum = 1;
            login.stTask.stTaskStatusRecord.astTaskStatus[0].iTaskID = 5050;
        });
        GuideSystem guide = CGameRoot.GetGameSystem<GuideSystem>();
        Assert.Equal(5050, guide.CurrentTask.taskId);

        UICamera.Notify(GameObject.Find("Building/TankRole/MainSceneBuilding02_0"), "OnClick", null);
        EngineLoop.Run(5);
        Assert.True(GameObject.Find("UI Root/Camera/TankRole").activeSelf);
        Assert.Equal(5051, guide.CurrentTask.taskId);
    }

    // The guide's drawer steps: at 5040 a click on the settings button opens the task drawer and
    // moves the guide on to 5041, the drawer's story task button, which opens the story tasks and
    // waits for the server's new chapter task.
    [Fact]
    public void GuidesDrawerStepsOpenTheDrawerAndItsStoryTasks()
    {
        LoginAs(5040, login =>
        {
            login.stTask.stTaskStatusRecord.wTaskNum = 1;
            login.stTask.stTaskStatusRecord.astTaskStatus[0].iTaskID = 5040;
        });
        GuideSystem guide = CGameRoot.GetGameSystem<GuideSystem>();

        UICamera.Notify(GameObject.Find("Main/Anchor - BottomRight/BtnSetting"), "OnClick", null);
        EngineLoop.Run(20);
        Assert.True(TaskUiControl.instance.MoveFinished);
        Assert.Equal(5041, guide.CurrentTask.taskId);

        UICamera.Notify(GameObject.Find(guide.CurrentTask.uiName), "OnClick", null);
        EngineLoop.Run(5);
        Assert.True(GameObject.Find("UI Root/Camera/StoryTask").activeSelf);
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TASK);
        body.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_UPDATE;
        Reply(CS_CMD_TYPE.CS_CMD_TASK, body);
        EngineLoop.Run(5);
        Assert.Equal(5042, guide.CurrentTask.taskId);
    }

    // The server's anti-cheat push reaches the SDK through the relay the login scene holds.
    [Fact]
    public void AntiCheatPushReachesTheSdk()
    {
        LoginAs(5500);
        ZalviniaSdk.Received = null;
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_ZALVINIA);
        body.stZalvinia.wLen = 3;
        body.stZalvinia.szData[0] = 7;
        body.stZalvinia.szData[2] = 9;
        Reply(CS_CMD_TYPE.CS_CMD_ZALVINIA, body);
        EngineLoop.Run(2);

        Assert.Equal(new byte[] { 7, 0, 9 }, ZalviniaSdk.Received);
    }

    // A stage played for two of its stars shows those two on the stage map.
    [Fact]
    public void StageMapShowsAPlayedStagesStars()
    {
        LoginAs(5500, login =>
        {
            login.stPass.bComPassNum = 1;
            login.stPass.astComPassList[0].dwPassID = 2010101;
            login.stPass.astComPassList[0].chStarLevel = 3;
        });
        Click("City/Building/Stage/Scene_0016");
        EngineLoop.Run(20);

        Assert.Equal("StageSelect", Application.loadedLevelName);
        StageListItem stage = System.Array.Find(GameObject.Find("StageSelect").GetComponentsInChildren<StageListItem>(), s => s.m_StageID == 2010101);
        Assert.True(stage.StarsObj.activeSelf);
        Transform stars = stage.StarsObj.transform;
        Assert.Equal(new[] { true, true, false }, new[] { stars.Find("Star1").gameObject.activeSelf, stars.Find("Star2").gameObject.activeSelf, stars.Find("Star3").gameObject.activeSelf });
    }

    // Stage 2010101 clicked on the chapter map (a player fighting with tank 1001) opens the host's
    // stage description with the stage's name; its "StartBtn", clicked once the panel has shown
    // 0.6 s, asks the server to begin the stage.
    [Fact]
    public void StageClickedOnTheMapShowsItsDescriptionAndItsStartButtonEntersIt()
    {
        LoginAs(5500, login =>
        {
            login.stTankRoleList.iSelFightTankRoleID = 1001;
            login.stTankRoleList.wTankNum = 1;
            login.stTankRoleList.astTankList[0].iID = 1001;
            login.stTankRoleList.astTankList[0].nLevel = 1;
        });
        Click("City/Building/Stage/Scene_0016");
        EngineLoop.Run(40);     // the map takes clicks 0.6 s after it shows
        StageListItem stage = System.Array.Find(GameObject.Find("StageSelect").GetComponentsInChildren<StageListItem>(), s => s.m_StageID == 2010101);

        stage.SendMessage("OnClick");
        StageDescUI desc = GameObject.Find("UI Root/Camera/StageDesc").GetComponent<StageDescUI>();
        Assert.Equal("第1关", desc.nameLab.text);
        EngineLoop.Run(20);
        ApolloLoopback.Sent.Clear();
        desc.transform.Find("animattion/DownWindow/StartBtn").SendMessage("OnClick");

        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN, req.chOp);
        Assert.Equal(2010101u, req.stBattleData.stBattleBegin.dwPassID);
    }

    // Stage 2010101 won with three stars can be swept; with no sweep ticket its "SweepOne" asks to
    // pay for one in a box that shows the buy button (the ticket's price and "扫荡") in place of
    // confirm, and the buy button sends the purchase.
    [Fact]
    public void SweepWithoutATicketBuysOneWithThePayBoxsBuyButton()
    {
        LoginAs(5500, login =>
        {
            login.stPass.bComPassNum = 1;
            login.stPass.astComPassList[0].dwPassID = 2010101;
            login.stPass.astComPassList[0].chStarLevel = 7;     // all three stars
        });
        Click("City/Building/Stage/Scene_0016");
        EngineLoop.Run(40);
        System.Array.Find(GameObject.Find("StageSelect").GetComponentsInChildren<StageListItem>(), s => s.m_StageID == 2010101).SendMessage("OnClick");
        StageDescUI desc = GameObject.Find("UI Root/Camera/StageDesc").GetComponent<StageDescUI>();
        EngineLoop.Run(20);
        Click(desc, "animattion/DownWindow/Sweep/SweepOne");
        EngineLoop.Run(2);

        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.False(box.ConfirmButtom.activeSelf);
        Transform buy = box.BuyItemButtom.transform;
        Assert.Equal(new[] { "2", "扫荡" }, new[] { buy.Find("Num").GetComponent<UILabel>().text, buy.Find("Label").GetComponent<UILabel>().text });
        ApolloLoopback.Sent.Clear();
        box.BuyItemButtom.SendMessage("OnClick");

        CSCltPkg req = Sent();     // one ticket: shop 1, goods 0
        Assert.Equal(CS_CMD_TYPE.CS_CMD_SHOP, (CS_CMD_TYPE)req.stHead.nCmd);
        Assert.Equal((sbyte)CSShopOp.CS_SHOP_OP_BUY, req.stBody.stShop.chOperation);
        Assert.Equal(new[] { 1, 0, 1 }, new[] { req.stBody.stShop.stData.stShopBuy.iShopID, (int)req.stBody.stShop.stData.stShopBuy.bItemIndex, req.stBody.stShop.stData.stShopBuy.iNum });
    }

    // A story task whose stage needs one the player has not passed (3801: stage 3, after stage
    // 2) refuses its row's go button on the story task panel, naming the stage to pass first, and
    // stays in the city.
    [Fact]
    public void TaskGoButtonIsRefusedUntilTheNeededStageIsPassed()
    {
        LoginAs(5500);
        ((TaskUiControl)Object.FindObjectOfType(typeof(TaskUiControl))).OnOpenStoryTaskUI();
        EngineLoop.Step(0.02f);
        TaskMainUI story = GameObject.Find("UI Root/Camera/StoryTask").GetComponent<TaskMainUI>();
        TaskItem row = System.Array.Find(story.listGrid.GetComponentsInChildren<TaskItem>(), t => t.m_TaskID == 3801);

        row.transform.Find("GoBtn").gameObject.SendMessage("OnClick");
        EngineLoop.Run(10);

        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.Equal("需要先通过关卡第2关", box.contentLabel.text);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    // Two sweeps in one visit to the stage map: the server's loot of one sweep, then of three,
    // each shows the sweep list, which ends (its boxes scrolled by) with the quit button.
    [Fact]
    public void EachSweepsLootListEndsWithItsQuitButton()
    {
        LoginAs(5500);
        Click("City/Building/Stage/Scene_0016");
        EngineLoop.Run(20);
        foreach (byte sweeps in new byte[] { 1, 3 })
        {
            CSSvrPkgBody loot = Body(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY);
            loot.stLootNotify.bReason = (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_PASS_SWEEP;
            loot.stLootNotify.bLootCount = sweeps;
            Reply(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, loot);
            EngineLoop.Run(100);

            Assert.True(SweepLoot.instance.QuitBtn.activeInHierarchy);
            SweepLoot.instance.QuitBtn.SendMessage("OnClick");
        }
    }
}
