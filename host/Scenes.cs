// The scenes and prefabs the game loads, built in code since the scene files are not part of src/:
// each holds the objects and components the game's own scripts look up, with the public fields
// the scene would set.
using System;
using UnityEngine;

public static partial class Scenes
{
    public const int GuiLayer = 8;   // the layer NGUITools.FindCameraForLayer(8) looks for

    /// <summary>Registers every scene and prefab, then loads the login scene as the player does at start.</summary>
    public static void Start()
    {
        Register();
        Application.LoadLevel("login");
    }

    public static void Register()
    {
        RegisterPrefabs();
        Application.RegisterScene("login", BuildLogin);
        Application.RegisterScene("Login", BuildLogin);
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
            go.AddComponent<TimerTick>();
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

    /// <summary>The login scene: Root, the systems' root and the login panel under "UI Root/Camera/Panel - Login".</summary>
    public static void BuildLogin()
    {
        // Scene fields are set before Awake: the object wakes once they are.
        var root = Make("Root");
        root.SetActive(false);
        root.AddComponent<Root>().m_GoStaticObj = (GameObject)Resources.Load("Prefabs/GameManager");
        root.SetActive(true);

        var helpers = Make("Helpers");
        helpers.AddComponent<MessengerHelper>();
        helpers.AddComponent<TDirBase>();
        helpers.AddComponent<CServerMgr>();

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
        var start = Widget<UIButton>("Start", curServer.transform);
        start.onClick.Add(new EventDelegate(selected.OnClickStartBtn));
        curServer.SetActive(false);

        var login = Make("LoginScript").AddComponent<LoginScript>();
        login.m_objLoginPanel = Make("LoginPanel", panel.transform, GuiLayer);
        login.m_LoginPart = loginPart;
        login.m_CurServerPart = curServer;
        login.popuplist = Widget<UIPopupList>("ServerUrl", panel.transform);
        login.m_VersionLab = Widget<UILabel>("Version", panel.transform);
    }
}
