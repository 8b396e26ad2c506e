// The main city ("MainScene") and stage selection ("StageSelect"), and the prefabs their panels load by path.
using PathologicalGames;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterMain()
    {
        RegisterMainPrefabs();
        Application.RegisterScene("MainScene", BuildMainScene);
        Application.RegisterScene("StageSelect", BuildStageSelect);
    }

    /// <summary>The main city: the main camera, the UI pool, the city, the Back key, and the UI root whose GUIControl
    /// opens the panels under its first child "Camera" (GuideInMainUI's camera too).</summary>
    public static void BuildMainScene()
    {
        Make("City").AddComponent<MainScrollScene>();
        Make("CloseApp").AddComponent<CloseApp>();   // the Back key's quit box
        CityUIRoot(null);
    }

    /// <summary>Stage selection: the same UI root (its GUIControl preloads the main panel and opens the
    /// stage description), with the chapter map "StageSelect" under the GUI camera.</summary>
    public static void BuildStageSelect()
    {
        CityUIRoot(cam =>
        {
            var go = Make("StageSelect", cam, GuiLayer);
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
    }

    // The objects both scenes hold; the UI root wakes once its fields and children are set.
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
        // GUIState.MAIN: the head, the resource bar, the task drawer and the back button.
        Prefab("Prefabs/GUI/Panel - MainUI", go =>
        {
            var logic = go.AddComponent<MainUILogic>();
            var topLeft = Make("Anchor - TopLeft", go.transform, GuiLayer);
            logic.playerHead = Make("PlayHead", topLeft.transform, GuiLayer);
            logic.backBtn = Widget<UIButton>("BackBtn", topLeft.transform).gameObject;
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
            bar.vigorLabel = Widget<UILabel>("Vigor", top.transform);
            bar.m_PanelTips = Make("PowerTips", top.transform, GuiLayer);
            bar.m_PowerTips = Widget<UILabel>("Label", bar.m_PanelTips.transform);
            bar.m_PanelTips.SetActive(false);
            Make("LeftPanelButtons", top.transform, GuiLayer);

            var bottomRight = Make("Anchor - BottomRight", go.transform, GuiLayer);
            Widget<UIButton>("BtnSetting", bottomRight.transform);
            var tasks = Make("Task", bottomRight.transform, GuiLayer).AddComponent<TaskUiControl>();
            tasks.m_goButtons = Make("Buttons", tasks.transform, GuiLayer);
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
        });
    }
}
