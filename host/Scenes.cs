// The scenes and prefabs the game loads, built in code since the scene files are not part of src/:
// each holds the objects and components the game's own scripts look up, with the public fields
// the scene would set.
using System;
using UnityEngine;

public static partial class Scenes
{
    public const int GuiLayer = 8;   // the layer NGUITools.FindCameraForLayer(8) looks for

    /// <summary>Registers every scene and prefab, then loads the first scene, the logo, as the game does at start.</summary>
    public static void Start()
    {
        Register();
        Application.LoadLevel("Logo");
    }

    // In the order of the build: the logo, the version check, then the login scene (which the game
    // also loads as "Login": scenes are found whatever the case).
    public static void Register()
    {
        RegisterPrefabs();
        Application.RegisterScene("Logo", BuildLogo);
        Application.RegisterScene("VerUpdate", BuildVerUpdate);
        Application.RegisterScene("login", BuildLogin);
        RegisterLater();
    }

    static GameObject Make(string name, Transform parent = null, int layer = 0)
    {
        var go = new GameObject(name);
        go.layer = layer;
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    static T Widget<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, GuiLayer).AddComponent<T>();
    }

    // A prefab is built inactive, so that no script wakes on the template itself.
    static GameObject Prefab(string path, Action<GameObject> fill)
    {
        var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.layer = GuiLayer;
        go.SetActive(false);
        fill(go);
        Resources.Register(path, go);
        return go;
    }

    // A button whose click calls the handler.
    static UIButton Button(string name, Transform parent, EventDelegate.Callback onClick)
    {
        var button = Widget<UIButton>(name, parent);
        button.onClick.Add(new EventDelegate(onClick));
        return button;
    }

    // A tab of a tab row: a toggle of the group with its index (on or off at the start), whose change runs the handler.
    static UIToggle Tab(string name, Transform parent, int group, int index, EventDelegate.Callback change, bool on = false)
    {
        var tab = Widget<UIToggle>(name, parent);
        tab.group = group;
        tab.groupStop = index;
        tab.value = on;
        tab.onChange.Add(new EventDelegate(change));
        return tab;
    }

    // A star row: Star1..Star5 under it, each with its lit mark "Active" (StarGroup shows the first stars,
    // StarsSet lights the first ones' marks).
    static T Stars<T>(string name, Transform parent) where T : Component
    {
        var stars = Widget<T>(name, parent);
        for (int i = 1; i <= 5; i++) Widget<UISprite>("Active", Widget<UISprite>("Star" + i, stars.transform).transform);
        return stars;
    }

    static AudioClip Clip(string name) => Resources.Load<AudioClip>("Sound/" + name);

    static void RegisterPrefabs()
    {
        // Root.m_GoStaticObj: the object every later scene finds as "GameManager".
        Prefab("Prefabs/GameManager", go =>
        {
            go.AddComponent<CGameRoot>();
            go.AddComponent<GameManager>();
            go.AddComponent<PointsSystem>();
            go.AddComponent<GUIManager>();
            var audio = go.AddComponent<AudioManager>();
            // The scene's clips are art: blank ones stand in (the menus', the city's and a battle's tracks; one shot).
            audio.backgroundClip = new[] { Clip("BGM0"), Clip("BGM1"), Clip("BGM2") };
            audio.playerShootClip = new[] { Clip("PlayerShoot") };
        });
        Prefab("Prefabs/GUI/Panel - Waiting", go =>
        {
            var waiting = go.AddComponent<SysWaiting>();
            waiting.LbTip = Widget<UILabel>("Label", go.transform);
            Make("Mask", go.transform, GuiLayer).AddComponent<UIEventListener>();
        });
    }

    static Camera GuiCamera(Transform uiRoot)
    {
        var cam = Make("Camera", uiRoot, GuiLayer).AddComponent<Camera>();
        cam.gameObject.AddComponent<UICamera>();
        return cam;
    }

    /// <summary>The logo scene: the logo's root under the GUI camera, with its sound and the five sprites
    /// EvnoVanLogo plays frame by frame ("Lightning1".."Lightning93", ...) from its atlas.</summary>
    public static void BuildLogo()
    {
        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.AddComponent<UIRoot>();
        var logo = Make("Logo", GuiCamera(uiRoot.transform).transform, GuiLayer);
        logo.AddComponent<AudioSource>();
        // The frames are art: blank ones stand in, under the names the script asks for.
        var atlas = logo.AddComponent<UIAtlas>();
        foreach (string name in new[] { "Lightning", "Bottom", "SmallBall", "English", "Chinese" })
        {
            Widget<UISprite>(name, logo.transform).atlas = atlas;
            for (int frame = 1; frame <= 93; frame++) atlas.spriteList.Add(new UISpriteData { name = name + frame });
        }
        logo.AddComponent<EvnoVanLogo>();
    }

    /// <summary>The version check ("VerUpdate"): VersionPanel with its stage label and the download panel's
    /// progress bar (a slider and its percent label), under the GUI camera the message box opens on.</summary>
    public static void BuildVerUpdate()
    {
        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.AddComponent<UIRoot>();
        var panel = Make("Panel - Version", GuiCamera(uiRoot.transform).transform, GuiLayer);
        panel.AddComponent<UIPanel>();
        var version = panel.AddComponent<VersionPanel>();
        version.StageLable = Widget<UILabel>("Stage", panel.transform);
        version.DownloadPanel = Make("Download", panel.transform, GuiLayer);
        version.DownloadProgress = Widget<UISlider>("Progress", version.DownloadPanel.transform).gameObject;
        Widget<UILabel>("Label", version.DownloadProgress.transform);
        version.DownloadPanel.SetActive(false);
    }

    /// <summary>The login scene: Root, the systems' root, the anti-cheat relay, the Back key and the login panel
    /// under "UI Root/Camera/Panel - Login".</summary>
    public static void BuildLogin()
    {
        // Scene fields are set before Awake: the object wakes once they are.
        var root = Make("Root");
        root.SetActive(false);
        root.AddComponent<Root>().m_GoStaticObj = (GameObject)Resources.Load("Prefabs/GameManager");
        root.SetActive(true);

        // MessengerHelper keeps its object across loads, or destroys it when one is kept already.
        Make("MessengerHelper").AddComponent<MessengerHelper>();
        var helpers = Make("Helpers");
        helpers.AddComponent<TDirBase>();
        helpers.AddComponent<CServerMgr>();
        // The anti-cheat relay (kept across loads) and the Back key's quit box.
        Make("ZalviniaController").AddComponent<ZalviniaController>();
        Make("CloseApp").AddComponent<CloseApp>();

        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.AddComponent<UIRoot>();
        var cam = GuiCamera(uiRoot.transform);
        var panel = Make("Panel - Login", cam.transform, GuiLayer);
        panel.AddComponent<UIPanel>();

        var platform = Make("Platform", panel.transform, GuiLayer);
        foreach (string name in new[] { "QQPlay", "WechatPlay", "Guest" })
            Widget<UIButton>(name, platform.transform);

        var loginPart = Make("LoginPart", panel.transform, GuiLayer);
        var curServer = Make("CurServerPart", panel.transform, GuiLayer);
        var selected = curServer.AddComponent<SelectedSvrPanel>();
        selected.m_NameLab = Widget<UILabel>("Name", curServer.transform);
        selected.m_StatusLab = Widget<UILabel>("Status", curServer.transform);
        selected.m_StatusImg = Widget<UISprite>("StatusImg", curServer.transform);
        Button("Start", curServer.transform, selected.OnClickStartBtn);
        Button("SelectSvr", curServer.transform, selected.OnClickSelectSvrBtn);
        Button("Back", curServer.transform, selected.OnClickBackBtn);
        curServer.SetActive(false);

        // The server list "SelectSvr" opens: the group tabs' grid (its first child the tab, ServerGroupItem,
        // a toggle of the tab row), the my-servers and recommended tabs, the my-servers window (the last
        // login's row and my servers' grid) and the server list window (its grid), each grid's first child
        // its row; the close button.
        const int serverTabs = 1;
        ServerItem ServerRow(string name, Transform parent)
        {
            var row = Widget<ServerItem>(name, parent);
            row.NameLab = Widget<UILabel>("Name", row.transform);
            row.StatusSpr = Widget<UISprite>("Status", row.transform);
            row.FlagSpr = Widget<UISprite>("Flag", row.transform);
            row.PressImg = Widget<UISprite>("Press", row.transform).gameObject;
            row.DivideLine = Widget<UISprite>("DivideLine", row.transform);
            return row;
        }
        var selectPanel = Make("Panel - SelectServer", panel.transform, GuiLayer);
        selectPanel.SetActive(false);
        var select = selectPanel.AddComponent<SelectServerUI>();
        select.m_SvrGroupGrid = Widget<UIGridEx>("GroupGrid", selectPanel.transform);
        var group = Widget<ServerGroupItem>("GroupItem", select.m_SvrGroupGrid.transform);
        group.NameLab = Widget<UILabel>("Name", group.transform);
        group.gameObject.AddComponent<UIToggle>().group = serverTabs;
        select.m_MySvrGroupTab = Tab("MySvrTab", selectPanel.transform, serverTabs, 0, select.OnClickMyServerTab).gameObject;
        Tab("RecommendTab", selectPanel.transform, serverTabs, 1, select.OnClickRecommendTab);
        select.m_mySvrWindow = Make("MySvr", selectPanel.transform, GuiLayer);
        select.m_LastLoginSvr = ServerRow("LastLogin", select.m_mySvrWindow.transform);
        select.m_MySvrGrid = Widget<UIGridEx>("Grid", select.m_mySvrWindow.transform);
        ServerRow("Item", select.m_MySvrGrid.transform);
        select.m_SvrListWindow = Make("SvrList", selectPanel.transform, GuiLayer);
        select.m_SvrListGrid = Widget<UIGridEx>("Grid", select.m_SvrListWindow.transform);
        ServerRow("Item", select.m_SvrListGrid.transform);
        Button("Close", selectPanel.transform, select.OnClickCloseBtn);

        var loginObj = Make("LoginScript");
        loginObj.SetActive(false);
        var login = loginObj.AddComponent<LoginScript>();
        login.m_objLoginPanel = Make("LoginPanel", panel.transform, GuiLayer);
        login.m_LoginPart = loginPart;
        login.m_CurServerPart = curServer;
        login.m_SelectSvrPanel = selectPanel;
        login.popuplist = Widget<UIPopupList>("ServerUrl", panel.transform);
        login.m_VersionLab = Widget<UILabel>("Version", panel.transform);
        loginObj.SetActive(true);
    }
}
