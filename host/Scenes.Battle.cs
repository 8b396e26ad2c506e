// A stage's map scene (its name is the stage's map file name in pass_desc) and the tank prefabs the
// battle loads by path.
using PathologicalGames;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterBattle()
    {
        foreach (string map in new[] { "TankBattle1", "TankBattle3", "SteelArena1", "Fort1" })
            Application.RegisterScene(map, BuildBattle);
        // Stage 2010102's map holds the trigger whose entry brings its wave 5 (map event 2701).
        Application.RegisterScene("TankBattle2", () =>
        {
            BuildBattle();
            var trigger = Make("EventTrigger");
            trigger.AddComponent<BoxCollider>().isTrigger = true;
            trigger.AddComponent<MapEventTrigger>().eventID = 2701;
        });
        RegisterFortRelay();
        Application.RegisterScene("EndlessTower1", BuildEndless);
        // The player's tank brings its escort soldiers into the endless tower (EscortCommander
        // switches itself off elsewhere).
        Prefab("Prefabs/TankPrefabs/SelfTank", go =>
        {
            Tank(go, "Player").AddComponent<KeyControl>();
            go.AddComponent<EscortCommander>();
        });
        // The player's tank model (tank role 1001's, also the fallback).
        Prefab("Prefabs/TankPrefabs/tank1001", TankModel);
        Prefab("Prefabs/TankPrefabs/EnemyTank", go => EnemyAI(Tank(go, "Enemy")));
        // The endless tower's team tanks (TeamEnemyCreate) and an escort soldier (EscortCommander):
        // TankEscortWithAI drives its body and fires from its fire point, TankBase takes the
        // soldier's attack, EscrotSkill its skills.
        Prefab("Prefabs/TankPrefabs/EnemyTankEndless", go => Tank(go, "Enemy"));
        Prefab("Prefabs/TankPrefabs/SelfEscort", go =>
        {
            go.layer = 0;
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>();
            go.AddComponent<TankBase>();
            go.AddComponent<TankEscortWithAI>();
            go.AddComponent<EscrotSkill>();
            Make("firepoint0", Make("FirePoints", go.transform).transform).AddComponent<FirePoint>();
        });
        // The soldiers' models (raider 7001, 7002): the escort plays their Animator.
        foreach (string model in new[] { "raider7001", "raider7002" })
            Prefab(model, go => go.AddComponent<Animator>());
        // The boss's model (tank 9001's model name): it carries the boss's behaviour tree
        // (boss_ai_conf 9001), the shield that tree switches on and the ram, with its collider, that
        // breaks what it hits.
        Prefab("boss9001", go =>
        {
            TankModel(go);
            Make("Shield", go.transform).SetActive(false);
            go.AddComponent<BehaviourTree.BTComponent>().objId = 9001;
            go.AddComponent<BoxCollider>();
            go.AddComponent<BossCollisionDamage>();
        });
        // The gate a won stage with a next stage opens (GameManager.CreateTransferPointOnLevelEnd):
        // its trigger sees the tank that drives in.
        Prefab("Prefabs/ObjectPrefabs/TransferPoint", go =>
        {
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<TransferPointCtrl>();
        });
        RegisterMapObjects();
        RegisterEnemyAI();
    }

    // A tank body: the scripts that drive it, its body for physics, the empty "model" child the
    // table's model is loaded into, and beside "firepoint0" (up) the fire points TankAction shoots
    // from facing right, down and left.
    static GameObject Tank(GameObject go, string tag)
    {
        go.tag = tag;
        go.layer = 0;
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<TankBase>();
        go.AddComponent<TankMotor>();
        go.AddComponent<TankAction>();
        go.AddComponent<Health>();
        Make("model", go.transform);
        Transform points = Make("FirePoints", go.transform).transform;
        for (int i = 0; i < 4; i++)
        {
            var point = Make("firepoint" + i, points);
            point.transform.rotation = Quaternion.Euler(0, 90 * i, 0);
            point.AddComponent<FirePoint>();
        }
        return go;
    }

    // A tank's table model: its Animator lets the tank turn, and a blank sprite, the art's
    // placeholder, is what TankMotor hides in a bush.
    static void TankModel(GameObject go)
    {
        go.AddComponent<Animator>();
        Make("sprite", go.transform).AddComponent<SpriteRenderer>();
    }

    /// <summary>A stage's map: the battlefield, the map with its root, border and home base, the
    /// cameras, the battle HUD under "UI Root/Camera" and the scene's spawn pools.</summary>
    public static void BuildBattle()
    {
        var effects = PoolManager.Pools.Create("EffectCache");
        foreach (string name in new[] { "EnemyBorn", "EnemyBornSplash", "Shell Hole" })
        {
            var fx = Make(name);
            fx.SetActive(false);
            effects.CreatePrefabPool(new PrefabPool(fx.transform));
        }
        PoolManager.Pools.Create("AmmoObjCache");
        // The floating hp bar a hurt tank shows (UIResPool.GetHpBar).
        var bar = Make("HP Bar", null, GuiLayer);
        bar.SetActive(false);
        Widget<UISlider>("Slider", bar.transform);
        var uiRes = PoolManager.Pools.Create("UIResCache");
        uiRes.CreatePrefabPool(new PrefabPool(bar.transform));
        // An opponent's name plate (UIResPool.GetPlayerNameLab: TankBase writes the name in its
        // label) and the damage numbers a hit shows (UIResPool.GetArtText: UIArtText's sign,
        // digit, critical and miss sprites).
        var plate = Make("PlayerTankName", null, GuiLayer);
        plate.SetActive(false);
        plate.AddComponent<UILabel>();
        uiRes.CreatePrefabPool(new PrefabPool(plate.transform));
        var numbers = Make("DamageNumbers", null, GuiLayer);
        numbers.SetActive(false);
        var art = numbers.AddComponent<UIArtText>();
        art._decors = new[] { Widget<UISprite>("Sign", numbers.transform), Widget<UISprite>("Critical", numbers.transform) };
        art._numbers = new UISprite[6];
        for (int i = 0; i < art._numbers.Length; i++)
            art._numbers[i] = Widget<UISprite>("Digit" + i, numbers.transform);
        art._miss = Widget<UISprite>("Miss", numbers.transform);
        uiRes.CreatePrefabPool(new PrefabPool(numbers.transform));

        var cam = Make("Main Camera").AddComponent<Camera>();
        cam.tag = "MainCamera";
        cam.orthographicSize = 10;
        cam.transform.position = new Vector3(0, 20, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        cam.gameObject.AddComponent<CameraControl>();

        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.AddComponent<UIRoot>();
        var uiCam = GuiCamera(uiRoot.transform);
        Make("FloatBarPanel", uiCam.transform, GuiLayer).AddComponent<UIPanel>();
        var panel = Make("Panel - Battle", uiCam.transform, GuiLayer);
        panel.AddComponent<UIPanel>();
        var gui = panel.AddComponent<BattleGUIControl>();
        LoadingPanel(gui);
        gui.BattleGUI = Make("BattleGUI", panel.transform, GuiLayer);
        Transform hud = gui.BattleGUI.transform;
        gui.tankNumLab = Widget<UILabel>("TankNum", hud);
        gui.timeTick = Widget<UILabel>("TimeTick", hud);
        gui.killBossGO = Make("KillBoss", hud, GuiLayer);
        gui.killBossLab = Widget<UILabel>("Label", gui.killBossGO.transform);
        gui.SelfHPSlider = Widget<UISlider>("SelfHP", hud);
        gui.SelfHPSlider.foregroundWidget = Widget<UISprite>("Foreground", gui.SelfHPSlider.transform);
        gui.hpBlink = Make("HpBlink", hud, GuiLayer);
        gui.hurtEffect = Make("HurtEffect", hud, GuiLayer);
        BuildHudControls(gui, hud);
        gui.endlessResultPanel = SteelResult(panel.transform);
        SkillPanel(gui.FireUI.transform.parent);
        gui.BattleGUI.SetActive(false);

        Make("BattleFieldControl").AddComponent<BattleFieldControl>();
        Make("MapDataRoot");
        Make("MapData").AddComponent<MapData>();
        var border = Make("MapBorder").AddComponent<Border>();
        border.m_GoLeft = Side("Left", border.transform);
        border.m_GoRight = Side("Right", border.transform);
        border.m_GoTop = Side("Top", border.transform);
        border.m_GoBottom = Side("Bottom", border.transform);
        var home = Make("HomeBase");
        home.tag = "Home";
        home.transform.position = new Vector3(0, 0, -9);
        home.AddComponent<BoxCollider>();
        home.AddComponent<MapTileHealth>().MapTileID = 2703;     // its life from map_object 2703
        // The home's HP image, whose fill HomeBase sets from its life (a home shows no floating bar).
        home.AddComponent<HomeBase>().HpImage = Make("HpImage", home.transform).AddComponent<SpriteRenderer>();
    }

    /// <summary>The endless tower's map: a stage's map whose camera rolls on by itself (and starts the
    /// battle logic), with the tower's score, revive and extra-time panels on the battle HUD, its
    /// boss manager and the rolling screens that bring the enemy teams.</summary>
    public static void BuildEndless()
    {
        BuildBattle();
        var cam = GameObject.Find("Main Camera");
        cam.GetComponent<CameraControl>().enabled = false;
        cam.AddComponent<AutoRollerCamera>().m_CameraMoveSpeed = new Vector3(0, 0, 1);     // 1 unit a second up, as its tooltip says
        Transform hud = GameObject.Find("UI Root/Camera/Panel - Battle").transform.Find("BattleGUI");
        // EndlessFight wakes with the scene, before the screens hand it their map items: it is made
        // on the HUD while that is up, as the scene holds it, and starts once the HUD shows.
        hud.gameObject.SetActive(true);
        var endless = Make("EndlessFight", hud, GuiLayer).AddComponent<EndlessFight>();
        hud.gameObject.SetActive(false);
        endless.scoreUI = Make("Score", Make("Anchor - Top Right", hud, GuiLayer).transform, GuiLayer);
        Widget<UILabel>("labScore", endless.scoreUI.transform);
        endless.reviveUI = Make("Revive", hud, GuiLayer);
        var revive = endless.reviveUI.AddComponent<ReviveUI>();
        revive.RevCountLab = Widget<UILabel>("RevCount", endless.reviveUI.transform);
        revive.NormalNeedDiamondNum = Widget<UILabel>("NormalNeedDiamond", endless.reviveUI.transform);
        revive.RevTickLab = Widget<UILabel>("RevTick", endless.reviveUI.transform);
        revive.RevTickLab.gameObject.AddComponent<Animation>();
        Button("NormalReviveBtn", endless.reviveUI.transform, revive.OnNormalRevive);
        Button("StrongReviveBtn", endless.reviveUI.transform, revive.OnStrongRevive);
        Button("CloseBtn", endless.reviveUI.transform, revive.OnClickCloseBtn);
        endless.extendTimeUI = Make("ExtendTime", hud, GuiLayer);
        var extend = endless.extendTimeUI.AddComponent<ExtendTimeUI>();
        extend.TickLab = Widget<UILabel>("Tick", endless.extendTimeUI.transform);
        Button("NormalExtendBtn", endless.extendTimeUI.transform, extend.OnNormalExtend);
        Button("StrongExtendBtn", endless.extendTimeUI.transform, extend.OnStrongExtend);
        BossManager(hud);
        // The gold brick a screen's broken brick drops (BattleFieldControl.CreateGoldBrick).
        var gold = Make("GoldBrick_1");
        gold.SetActive(false);
        gold.AddComponent<Rigidbody>();
        gold.AddComponent<BoxCollider>().isTrigger = true;     // the player's tank picks it up on touch
        gold.AddComponent<PickUpItem>();
        PoolManager.Pools["EffectCache"].CreatePrefabPool(new PrefabPool(gold.transform));

        // The rolling screens, one view (20 units) each, from the camera's first view up: each
        // screen's ScreenRefresh lays out its screen_refresh row, background and tank points.
        var roller = Make("Background Tiles Roller").AddComponent<BackgroundRoller>();
        for (int i = 0; i < 3; i++)
        {
            var screen = Make("Screen " + i, roller.transform);
            Make("ScreenRefresh", screen.transform).AddComponent<ScreenRefresh>().screenIdx = i;
            screen.transform.position = new Vector3(0, 0, 20 * i);
        }
    }

    static GameObject Side(string name, Transform border)
    {
        var go = Make(name, border);
        go.AddComponent<BoxCollider>();
        return go;
    }
}
