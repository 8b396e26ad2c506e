// The main city ("MainScene"), stage selection ("StageSelect") and the GM scene ("gm"), and the prefabs their panels load by path.
using PathologicalGames;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterMain()
    {
        RegisterMainPrefabs();
        Application.RegisterScene("MainScene", BuildMainScene);
        Application.RegisterScene("StageSelect", BuildStageSelect);
        Application.RegisterScene("gm", BuildGmScene);
    }

    /// <summary>The main city: the main camera, the UI pool, the city, the Back key, and the UI root whose GUIControl
    /// opens the panels under its first child "Camera" (GuideInMainUI's camera too).</summary>
    public static void BuildMainScene()
    {
        CityBuildings(Make("City").AddComponent<MainScrollScene>());
        Make("CloseApp").AddComponent<CloseApp>();   // the Back key's quit box
        CityUIRoot(FriendsBoard);
    }

    // The city's buildings under "City/Building", each a button whose click calls its MainScrollScene handler; the
    // guide finds the first six by these paths (GuideSystem.cs:868).
    static void CityBuildings(MainScrollScene city)
    {
        var building = Make("Building", city.transform);
        void Add(string path, EventDelegate.Callback onClick)
        {
            var parent = building.transform;
            foreach (string group in path.Split('/')[..^1]) parent = Make(group, parent).transform;
            Make(path.Substring(path.LastIndexOf('/') + 1), parent).AddComponent<UIButton>().onClick.Add(new EventDelegate(onClick));
        }
        Add("TankRole/MainSceneBuilding02_0", city.OnClickTankRole);
        Add("Stage/Scene_0016", city.OnClickStage);
        Add("EndlessRoad/MainSceneBuilding01", city.OnClickEndlessRoad);
        Add("Lottery/mainscenebuilding05", city.OnClickLottery);
        Add("SteelArena/mainscenebuilding09", city.OnClickPVE);
        Add("Fort/mainscenebuilding07", city.OnClickFort);
        Add("Shop", city.OnClickShop);
        Add("Mail", city.OnClickMail);
        Add("Soldier", city.OnClickSoldier);
        Add("Rank", city.OnClickRank);
    }

    // The friends board "Anchor - Center/Panel - Rela/RelaList" (CPlayerSystem.cs:1087): RelaBoard with its grid. Its
    // opener "Role/Center/RightMenu/FriendBtn" is shielded on the phone (GUIControl.cs:445), so it shows with the city.
    static void FriendsBoard(Transform cam)
    {
        var panel = Make("Panel - Rela", Make("Anchor - Center", cam, GuiLayer).transform, GuiLayer);
        var board = Widget<RelaBoard>("RelaList", panel.transform);
        board.relaGrid = Widget<UIGrid>("Grid", board.transform).gameObject;
    }

    /// <summary>Stage selection: the same UI root (its GUIControl preloads the main panel and opens the
    /// stage description), with the door TransSceneUI, whose start shows the chapter map and the main panel and puts
    /// the map on the back list (TransSceneUI.cs:18-34).</summary>
    public static void BuildStageSelect()
    {
        CityUIRoot(cam => Make("Panel - TransScene", cam, GuiLayer).AddComponent<TransSceneUI>());
    }

    /// <summary>The GM scene "gm" that the main UI's "btnGM" loads (UIEvent.cs:22): the city's UI root, whose GUIControl
    /// shows the GM console (Panel - GM); the console's back button hides it through GUIControl (GMUIEvents.cs:82).</summary>
    public static void BuildGmScene()
    {
        CityUIRoot(null);
        GUIControl.instance.ShowGUI(GUIState.GM);
    }

    // The objects the scenes hold; the UI root wakes once its fields and children are set.
    static void CityUIRoot(System.Action<Transform> fillCamera)
    {
        var mainCamera = Make("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Make("UIResCache").AddComponent<SpawnPool>();

        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.SetActive(false);
        uiRoot.AddComponent<UIRoot>();
        var cam = GuiCamera(uiRoot.transform);
        var control = uiRoot.AddComponent<GUIControl>();
        uiRoot.AddComponent<GuideInMainUI>();
        control.BlurMask = Make("BlurMask", uiRoot.transform, GuiLayer);
        control.ItemTip = Widget<ItemTipPanel>("ItemTipPanel", uiRoot.transform);
        control.ItemTip.LbName = Widget<UILabel>("Name", control.ItemTip.transform);
        control.ItemTip.LbDesc = Widget<UILabel>("Desc", control.ItemTip.transform);
        control.ItemTip.gameObject.SetActive(false);
        if (fillCamera != null) fillCamera(cam.transform);
        uiRoot.SetActive(true);
    }

    static void RegisterMainPrefabs()
    {
        // GUIState.MAIN: the head, the resource bar, the menu buttons, the task drawer and the back button, each button's
        // click calling its MainUILogic or TaskUiControl handler.
        Prefab("Prefabs/GUI/Panel - MainUI", go =>
        {
            var logic = go.AddComponent<MainUILogic>();
            var topLeft = Make("Anchor - TopLeft", go.transform, GuiLayer);
            logic.playerHead = Make("PlayHead", topLeft.transform, GuiLayer);
            logic.playerHead.AddComponent<UIButton>().onClick.Add(new EventDelegate(logic.OnClickHeadBtn));
            logic.backBtn = Button("BackBtn", topLeft.transform, logic.OnClickBackBtn).gameObject;
            var role = logic.playerHead.AddComponent<MainRoleUI>();
            role.playerHeadImg = Widget<UITexture>("Head", logic.playerHead.transform);
            role.playerName = Widget<UILabel>("Name", logic.playerHead.transform);
            role.playerLevel = Widget<UILabel>("Level", logic.playerHead.transform);
            role.playerRank = Widget<UILabel>("Rank", logic.playerHead.transform);
            role.playerVIPLevel = Widget<UILabel>("VIP", logic.playerHead.transform);

            var top = Make("Anchor - Top", go.transform, GuiLayer);
            var bar = top.AddComponent<MainMenuBarUI>();
            bar.goldLabel = Widget<UILabel>("Gold", top.transform);
            bar.diamondLabel = Widget<UILabel>("Diamond", top.transform);
            bar.vigorLabel = Button("Vigor", top.transform, bar.OnShowTip).gameObject.AddComponent<UILabel>();   // the stamina bar opens its tip
            bar.m_PanelTips = Button("PowerTips", top.transform, bar.OnCloseTip).gameObject;   // a click on the tip closes it
            bar.m_PowerTips = Widget<UILabel>("Label", bar.m_PanelTips.transform);
            bar.m_PanelTips.SetActive(false);
            Button("GoldBtn", top.transform, logic.OnClickGold);
            Button("PayBtn", top.transform, logic.OnClickPay);
            Button("PowerBtn", top.transform, logic.OnClickBuyPower);
            var leftButtons = Make("LeftPanelButtons", top.transform, GuiLayer).transform;
            Button("CheckInBtn", leftButtons, logic.OnClickCheckInBtn);
            Button("BagBtn", leftButtons, logic.OnClickStorage);
            logic.TopRankBtn = Button("TopRankBtn", leftButtons, logic.OnClickTopRankBtn).gameObject;
            logic.m_GmBtn = Button("GmBtn", leftButtons, logic.OnClickGM).gameObject;

            // The web activity, notice and QQ member entries SetUiShow shows or hides (MainUILogic.cs:87-124), and the
            // GM scene's button "btnGM", run by UIEvent (UIEvent.cs:22). The "Ping" label is on the GM console, not here: a
            // ping that fails while disconnected restarts the reconnect (NetworkSystem.cs:811).
            var topRight = Make("Anchor - TopRight", go.transform, GuiLayer).transform;
            logic.m_WebActivity = Button("WebActivity", topRight, logic.OnClickWebActivityBtn).gameObject;
            logic.m_WebNotice = Button("WebNotice", topRight, logic.OnClickNotice).gameObject;
            logic.m_QQMember = Button("QQMember", topRight, logic.OnClickQQMember).gameObject;
            Make("btnGM", topRight, GuiLayer).AddComponent<UIEvent>();

            // The task drawer: "BtnSetting" opens and closes it (the guide's step 5040 waits for it to open,
            // GuideInMainUI.cs:371-374); its buttons "sideButtons" slide out (the guide's step 5041 clicks
            // "sideButtons/storyTaskbtn"), the settings button among them (it opens the settings once the drawer has
            // closed, TaskUiControl.cs:178-182).
            var bottomRight = Make("Anchor - BottomRight", go.transform, GuiLayer);
            var tasks = Make("Task", bottomRight.transform, GuiLayer).AddComponent<TaskUiControl>();
            Button("BtnSetting", bottomRight.transform, tasks.OnClickEntey);
            tasks.m_goButtons = Make("sideButtons", bottomRight.transform, GuiLayer);
            Button("dailyTaskbtn", tasks.m_goButtons.transform, tasks.OnOpenDailyTaskUI);
            Button("storyTaskbtn", tasks.m_goButtons.transform, tasks.OnOpenStoryTaskUI);
            Button("archTaskbtn", tasks.m_goButtons.transform, tasks.OnOpenArchTaskUI);
            Button("settingBtn", tasks.m_goButtons.transform, tasks.OnClickSettingBtn);
        });

        // GUIState.STAGESELECT: the chapter map, which GUIControl loads by this path and names "StageSelect".
        Prefab("Prefabs/GUI/Stages/Panel - StageSelect", go =>
        {
            var ui = go.AddComponent<StageSelectUI>();
            ui.NameLab = Widget<UILabel>("ChapterName", go.transform);
            ui.NormalTab = Widget<UIToggle>("NormalTab", go.transform);
            ui.NormalTab.groupStop = 1;
            ui.EliteTab = Widget<UIToggle>("EliteTab", go.transform);
            ui.EliteTab.groupStop = 2;
            var scroll = Widget<UIScrollView>("ScrollView", go.transform);
            scroll.gameObject.AddComponent<UIPanel>();
            var chapter = Widget<ChapterItem>("Chapter", scroll.transform);
            chapter.BkTex = Widget<UITexture>("Bk", chapter.transform);
        });

        // A stage's button on the chapter map (ChapterItem makes ten: the 6th and 10th from their own prefabs).
        foreach (string item in new[] { "StageItem", "StageItem1", "StageItem2" })
            Prefab("Prefabs/GUI/Chapter/" + item, go =>
            {
                var stage = go.AddComponent<StageListItem>();
                stage.NameLab = Widget<UILabel>("Name", go.transform);
                stage.ImageSpr = Widget<UISprite>("Image", go.transform);
                stage.ImageSpr.spriteName = "StageIcon";
                stage.StarsObj = Widget<StarGroup>("Stars", go.transform).gameObject;
                for (int star = 1; star <= 3; star++) Widget<UISprite>("Star" + star, stage.StarsObj.transform);
                stage.SelectedImage = Widget<UISprite>("Selected", go.transform).gameObject;
                stage.SelectedImage.SetActive(false);
            });

        // What MessageBox.Instance instantiates under the GUI camera when no box is in the scene.
        Prefab("Prefabs/GUI/MessageBox", go =>
        {
            go.tag = "MessageBox";
            var box = go.AddComponent<MessageBoxUI>();
            box.titleLabel = Widget<UILabel>("Title", go.transform);
            box.contentLabel = Widget<UILabel>("Content", go.transform);
            box.ConfirmButtom = Widget<UIEventListener>("Confirm", go.transform).gameObject;
            box.confirmLabel = Widget<UILabel>("Label", box.ConfirmButtom.transform);
            box.CancelButtom = Widget<UIEventListener>("Cancel", go.transform).gameObject;
            box.cancelLabel = Widget<UILabel>("Label", box.CancelButtom.transform);
            // A BUYITEM_CONFIRM box's button in Confirm's place: currency icon, total price and text (MessageBoxUI.cs:180-209).
            box.BuyItemButtom = Widget<UIEventListener>("BuyItem", go.transform).gameObject;
            Widget<UISprite>("Money", box.BuyItemButtom.transform);
            Widget<UILabel>("Num", box.BuyItemButtom.transform);
            Widget<UILabel>("Label", box.BuyItemButtom.transform);
        });
    }
}
