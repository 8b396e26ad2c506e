using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Apollo;
using BehaviourTree;
using COMMON;
using conf;
using cs;
using PathologicalGames;
using UnityEngine;
using Xunit;
using static Server;

public class BattleTests
{
    private const int Stage = 2010101;     // pass_desc row: create order 2010101, wave 1 = 4 x tank 2001, 2 per batch, 3 s apart
    private const int EnemyTankID = 2001;
    private const int EndlessStage = 7010101;     // pass_desc row: the endless tower, a 60 s time limit
    private const int DialogueStage = 2010102;    // dialogtime rows: lines before the battle, after a loss
    private const int LastStage = 2010103;        // the chain's last stage (no next pass); dialogtime row 2602: lines after a win

    // What the first scene and a battle scene hold for these jobs: the game root (systems and
    // tables from Resources/Bin), the "GameManager" object with PointsSystem, and the battle's
    // "GameLogic Object".
    private static GameObject StartBattle(System.Action beforeTables = null)
    {
        EngineLoop.Reset();
        LevelRoot.Clear();
        Messenger.Cleanup();
        Scenes.Register();   // the host's prefabs (the enemy's tank body, ...)
        PointsSystem.IsPvpPoint = false;
        beforeTables?.Invoke();
        new GameObject(CGameRoot.cRootName).AddComponent<CGameRoot>();
        CGameSafe.instance.InitGameSafe();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<PointsSystem>();
        AudioManager audio = manager.AddComponent<AudioManager>();
        audio.backgroundClip = new AudioClip[0];
        audio.dodgeBKClip = new ClipType[0];
        audio.dodgeParams = new Vector3[0];
        SpawnPool effects = PoolManager.Pools.Create("EffectCache");
        foreach (string name in new[] { "EnemyBorn", "EnemyBornSplash", "Shell Hole" })
        {
            GameObject fx = new GameObject(name);
            fx.SetActive(false);
            effects.CreatePrefabPool(new PrefabPool(fx.transform));
        }
        return new GameObject("GameLogic Object");
    }

    private static AttrData Attrs(int atk, int def, int hp)
    {
        AttrData a = new AttrData();
        a[BASE_ATTR_TYPE.ATTR_TANK_ATK] = atk;
        a[BASE_ATTR_TYPE.ATTR_TANK_DEFEND] = def;
        a[BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE] = 10000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO] = 1000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO] = 1000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = hp;
        a[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = hp;
        return a;
    }

    // EnemyTankCreate.Init starts the stage's waves; each tank of the first batch goes through
    // NormalEnemyCreate / BaseEnemyCreate: registered under its key at once, switched on with the
    // table's attributes and model after the 2 s hold.
    [Fact]
    public void EnemyWaveIsCreatedAndRegistered()
    {
        GameObject logic = StartBattle();
        var created = new List<GameObject>();
        Messenger.AddListener<GameObject>("CreateEnemyTank", created.Add);

        EnemyTankCreate etc = logic.AddComponent<EnemyTankCreate>();
        etc.Init(Stage);
        EngineLoop.Run(3);

        GameObject first = etc.GetTankGO(etc.GenerateTankKey(1, 1, 1));
        Assert.NotNull(first);
        Assert.Equal("EnemyTank_10101000", first.name);
        Assert.False(first.activeSelf);
        Assert.Empty(created);

        EngineLoop.Run(75);     // 2.5 s: the first batch is finished

        Assert.Equal(2, created.Count);
        Assert.True(first.activeSelf);
        Assert.Equal(EnemyTankID, first.GetComponent<TankBase>().iTankResID);
        Assert.Equal("tank2001", first.transform.FindChild("model").GetChild(0).name);
        Assert.Equal(2, etc.Enemies.Length);
        Assert.Equal(etc.GenerateTankKey(1, 1, 2), etc.GetTankKey(created[1]));
    }

    // Entering stage 2010101 from the login scene's persistent objects: the BEGIN request goes out,
    // the server's reply comes back through NetworkSystem to PointsSystem, which loads the stage's
    // map scene ("TankBattle1"); its BattleGUIControl injects the battle logic: the player's tank
    // is built at its spawn point and the first enemy wave is registered.
    [Fact]
    public void EnteringStageLoadsItsMapSpawnsPlayerAndFirstWave()
    {
        EnterFromLogin(Stage);

        Assert.Equal("TankBattle1", Application.loadedLevelName);
        Assert.True(PointsSystem.instance.IsInFight());
        EngineLoop.Run(75);     // 2.5 s: the player's tank is built, the first batch held back

        GameObject player = PlayerTankCreate.instance.SelfTank;
        Assert.NotNull(player);
        Assert.True(player.activeSelf);
        Assert.Equal(new Vector3(-4, 0, -9), player.transform.position);
        EnemyTankCreate etc = EnemyTankCreate.instance;
        Assert.NotNull(etc.GetTankGO(etc.GenerateTankKey(1, 1, 1)));
        Assert.Equal("4", BattleGUIControl.instance.tankNumLab.text);     // the stage's enemies in all
    }

    // Stage 2010102's dialogue before the battle (dialogtime 2601): the loading panel's first fade
    // opens it and the game pauses on its first line; a click completes a line, the next goes on to
    // the other speaker's; the last click starts the battle and the second fade closes the panel.
    [Fact]
    public void StageDialoguePausesOnItsLinesAndTheLastClickStartsTheBattle()
    {
        EnterFromLogin(DialogueStage);
        EngineLoop.Run(33);     // the 1 s fade, then a few letters
        Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
        Assert.True(GameManager.instance.m_bPaused);
        Assert.Equal("侦察兵", talker.m_TopTalkerName.text);
        Assert.StartsWith(talker.m_TopTalkerMsg.text, "报告！敌军坦克正向基地逼近。");
        Assert.NotEqual("报告！敌军坦克正向基地逼近。", talker.m_TopTalkerMsg.text);
        Assert.Null(PlayerTankCreate.instance.SelfTank);     // no battle yet

        talker.SendMessage("OnClick");
        Assert.Equal("报告！敌军坦克正向基地逼近。", talker.m_TopTalkerMsg.text);
        talker.SendMessage("OnClick");
        Assert.False(talker.m_TopPanel.activeSelf);
        Assert.Equal("指挥官", talker.m_BottomTalkerName.text);
        talker.SendMessage("OnClick");
        talker.SendMessage("OnClick");
        Assert.False(GameManager.instance.m_bPaused);
        Assert.False(talker.gameObject.activeSelf);
        EngineLoop.Run(75);

        Assert.NotNull(PlayerTankCreate.instance.SelfTank);
        Assert.False(BattleGUIControl.instance.loadingInfoPanel.activeSelf);
    }

    // Stage 2010102 lost: 2 s later its loss lines (dialogtime 2603, trigger END with condition 2)
    // pause the game, and only their last click brings the fail panel and the END report.
    [Fact]
    public void LostStageShowsItsEndDialogueThenTheResult()
    {
        EnterFromLogin(DialogueStage);
        EngineLoop.Run(33);
        Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
        for (int i = 0; i < 4; i++) talker.SendMessage("OnClick");
        EngineLoop.Run(45);
        ApolloLoopback.Sent.Clear();

        EndLinesThenResult(false, "侦察兵", "撤退，重整旗鼓再来！", "BattleFail", 2);
    }

    // The chain's last stage, 2010103, won: 2 s later its win lines (dialogtime 2602, trigger END
    // with condition 1) pause the game, and only their last click brings the win panel and the
    // END report.
    [Fact]
    public void WonLastStageShowsItsWinLinesThenTheResult()
    {
        EnterFromLogin(LastStage);
        EngineLoop.Run(105);
        ApolloLoopback.Sent.Clear();

        EndLinesThenResult(true, "指挥官", "前方道路已经畅通。", "BattleWin", 1);
    }

    // The level ends (won or lost): 2 s later the end lines pause the game, their first speaker
    // on top; nothing shows and nothing is sent until the last of the four lines is clicked, then
    // the result panel is up and the END report carries the result.
    private static void EndLinesThenResult(bool win, string speaker, string lastLine, string panel, int result)
    {
        GameManager.instance.GameOver(win);
        EngineLoop.Run(70);
        Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
        Assert.True(GameManager.instance.m_bPaused);
        Assert.Equal(speaker, talker.m_TopTalkerName.text);
        for (int i = 0; i < 3; i++) talker.SendMessage("OnClick");
        Assert.Equal(lastLine, talker.m_BottomTalkerMsg.text);
        EngineLoop.Run(60);
        Assert.Null(GameObject.Find(panel));
        Assert.Empty(ApolloLoopback.Sent);

        talker.SendMessage("OnClick");
        EngineLoop.Run(35);
        Assert.NotNull(GameObject.Find(panel));
        Assert.Equal(result, Sent().stBody.stBattle.stBattleData.stBattleEnd.chResult);
    }

    // The chain's last stage won, its win lines clicked through: the host's win panel shows
    // "Victory"; with the server's END reply (the commander's 30 xp) and its pass loot (100 money,
    // 2 of item 1001) each click on the panel goes on, once its step has come in: the commander's
    // xp, the money, the item, and the last click back to the stage map.
    [Fact]
    public void WonStagesResultIsClickedThroughToTheStageMap()
    {
        GameObject panel = EndStage(LastStage, true, "BattleWin", 4);
        BattleVictory win = panel.GetComponent<BattleVictory>();
        CSSvrPkgBody end = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        end.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END;
        end.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
        end.stBattle.stBattleData.stBattleEnd.chResult = 1;
        int xp = (int)CPlayerSystem.instance.roleData.llXp + 30;
        end.stBattle.stBattleData.stBattleEnd.stRoleData.llXp = xp;
        end.stBattle.stBattleData.stBattleEnd.stRoleData.iLevel = CPlayerSystem.instance.GetLevel(xp);     // no level-up
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, end);
        CSSvrPkgBody loot = Body(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY);
        loot.stLootNotify.bReason = (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_PASS;
        loot.stLootNotify.bLootCount = 1;
        CSLootInfoS info = loot.stLootNotify.astLootInfos[0];
        info.bLootNum = 2;
        info.astLootItems[0].iResID = 1;
        info.astLootItems[0].wNum = 100;
        info.astLootItems[1].iResID = 1001;
        info.astLootItems[1].wNum = 2;
        Reply(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, loot);
        EngineLoop.Run(30);
        Assert.True(win.VictoryUI.activeSelf);

        panel.SendMessage("OnClick");
        EngineLoop.Run(30);
        Assert.False(win.VictoryUI.activeSelf);
        Assert.True(win.CommanderAddXPUI.activeInHierarchy);
        panel.SendMessage("OnClick");
        EngineLoop.Run(5);
        Assert.Equal("获得金钱： 100", win.lootItemName.text);
        panel.SendMessage("OnClick");
        Assert.Equal("穿甲弹", win.lootItemName.text);
        panel.SendMessage("OnClick");
        EngineLoop.Run(5);

        Assert.Equal("StageSelect", Application.loadedLevelName);
    }

    // The won stage's server END reply (the commander's 30 xp) comes only after the win panel's
    // "Victory" has played in: a click on the panel still goes on to the commander's xp.
    [Fact]
    public void WonStagesResultGoesOnWhenItsReplyComesAfterTheVictoryShows()
    {
        GameObject panel = EndStage(LastStage, true, "BattleWin", 4);
        BattleVictory win = panel.GetComponent<BattleVictory>();
        EngineLoop.Run(45);
        Assert.True(win.VictoryUI.activeSelf);
        CSSvrPkgBody end = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        end.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END;
        end.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
        end.stBattle.stBattleData.stBattleEnd.chResult = 1;
        int xp = (int)CPlayerSystem.instance.roleData.llXp + 30;
        end.stBattle.stBattleData.stBattleEnd.stRoleData.llXp = xp;
        end.stBattle.stBattleData.stBattleEnd.stRoleData.iLevel = CPlayerSystem.instance.GetLevel(xp);
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, end);
        EngineLoop.Run(5);

        panel.SendMessage("OnClick");
        EngineLoop.Run(30);

        Assert.False(win.VictoryUI.activeSelf);
        Assert.True(win.CommanderAddXPUI.activeInHierarchy);
    }

    // The won stage's server END reply raises the fighting tank 1001 from level 1 (0 xp) to level
    // 2 with 50 xp: the win panel's tank row shows the 200 xp level 2 cost
    // (tank_role_level_cost_conf) and the 50 since, +250.
    [Fact]
    public void WonStagesTankRowShowsTheXpGainedOverItsLevelUp()
    {
        GameObject panel = EndStage(LastStage, true, "BattleWin", 4);
        BattleVictory win = panel.GetComponent<BattleVictory>();
        CSSvrPkgBody end = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        end.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END;
        end.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
        end.stBattle.stBattleData.stBattleEnd.chResult = 1;
        TankRoleDB tank = end.stBattle.stBattleData.stBattleEnd.stTankRole;
        tank.iID = 1001;
        tank.nLevel = 2;
        tank.iXp = 50;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, end);
        EngineLoop.Run(5);

        Assert.Equal(" + 250", win.TankXPUI.addXP.text);
    }

    // Stage 2010101 lost: the host's fail panel, its clip played, shows the four upgrade
    // suggestions; its back button goes to the stage map, the first suggestion to the city's tank
    // institute.
    [Theory]
    [InlineData("StageDescBackBtn", "StageSelect")]
    [InlineData("Upgrade/TankRole", "MainScene")]
    public void LostStagesResultGoesBackToTheStageMapOrASuggestedScreen(string button, string scene)
    {
        GameObject panel = EndStage(Stage, false, "BattleFail");
        Transform upgrade = panel.transform.Find("Upgrade");
        Assert.True(upgrade.gameObject.activeSelf);
        Assert.Equal(4, upgrade.GetComponentsInChildren<UIButton>().Length);

        panel.transform.Find(button).SendMessage("OnClick");
        EngineLoop.Run(5);

        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(scene == "MainScene", GameObject.Find("UI Root/Camera/TankRole") != null);
    }

    // A stage entered by a player past the guide, then won or lost, its end lines (if any)
    // clicked through: its result panel.
    private static GameObject EndStage(int stage, bool win, string panel, int lines = 0)
    {
        EnterFromLogin(stage, new int[0]);
        EngineLoop.Run(105);
        GameManager.instance.GameOver(win);
        EngineLoop.Run(70);
        for (int i = 0; i < lines; i++) (Object.FindObjectOfType(typeof(Talker)) as Talker).SendMessage("OnClick");
        EngineLoop.Run(35);
        return GameObject.Find(panel);
    }

    // A player who has completed stage 2010102 meets no dialogue: after the loading panel's fades
    // the battle starts at once.
    [Fact]
    public void CompletedStageStartsWithoutDialogue()
    {
        EnterFromLogin(DialogueStage, new int[0], DialogueStage);
        EngineLoop.Run(105);    // the 1 s fade, then the player's tank is built

        Assert.False(GameManager.instance.m_bPaused);
        Assert.False((Object.FindObjectOfType(typeof(Talker)) as Talker).m_TopPanel.activeSelf);
        Assert.NotNull(PlayerTankCreate.instance.SelfTank);
        Assert.False(BattleGUIControl.instance.loadingInfoPanel.activeSelf);
    }

    // The login scene's persistent objects, connected; given escorts (none or some), the server's
    // login reply with the fighting tank and the completed stage (Login); the BEGIN request for
    // the stage and the server's reply, which loads the stage's map.
    private static void EnterFromLogin(int stage, int[] escorts = null, int completed = 0)
    {
        Connect();
        if (escorts != null)
        {
            Login(escorts, completed);
        }

        CSSvrPkgBody tasks = new CSSvrPkgBody();     // the task list a signed-in player holds
        tasks.construct((long)CS_CMD_TYPE.CS_CMD_TASK);
        tasks.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        tasks.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        Reply(CS_CMD_TYPE.CS_CMD_TASK, tasks);
        PointsSystem.instance.SendEnterStageMsgByStageID(stage);
        Begin(stage);
        EngineLoop.Run(3);
    }

    // A new player's login, the guide's battle tasks not done (the server's records resuming the
    // guide at the given task): the guide asks to begin its first stage, whose map the reply loads.
    private static GuideSystem EnterGuide(int task)
    {
        Connect();
        CSSvrPkgBody login = Body(CS_CMD_TYPE.CS_CMD_LOGIN);
        login.stLogin.stTask.stTaskStatusRecord.wTaskNum = 1;
        login.stLogin.stTask.stTaskStatusRecord.astTaskStatus[0].iTaskID = task;
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, login);
        EngineLoop.Run(100);
        Begin(Stage);
        EngineLoop.Run(3);
        return CGameRoot.GetGameSystem<GuideSystem>();
    }

    // A new player's first battle: the guide's step 5000 circles the move pad in the HUD's
    // bottom-left corner and puts its tip beside it.
    [Fact]
    public void NewPlayersFirstBattleShowsTheGuidesTipOnTheStick()
    {
        GuideSystem guide = EnterGuide(5000);
        EngineLoop.Run(75);

        Assert.Equal(5000, guide.CurrentTask.taskId);
        Transform corner = BattleGUIControl.instance.StickBtnMove.transform.parent;
        Assert.Equal("Anchor - Bottom Left", corner.name);
        Assert.Equal(new Vector3(150, 150, 0), corner.Find("Panel - Guide Circle(Clone)").localPosition);
        Assert.NotNull(GameObject.Find("UI Root/Camera/Panel - Guide Text(Clone)"));
    }

    // A new player's first steps in stage 2010101, on the host's guide panels: step 5000 marks the
    // field with the hole mask and its arrow and holds the enemies back; the tank brought there,
    // the guide girl talks (5001) and pauses the game; her talk takes a click only once its tip
    // shows, the click goes on past the fire step (5002), and the first enemies come.
    [Fact]
    public void NewPlayersFirstGuideStepsLeadToTheFirstEnemies()
    {
        GuideSystem guide = EnterGuide(5000);
        var enemies = new List<GameObject>();
        Messenger.AddListener<GameObject>("CreateEnemyTank", enemies.Add);
        EngineLoop.Run(150);
        Transform mask = GameObject.Find("HoleMask(Clone)").transform;
        Assert.True(mask.Find("Arrow").gameObject.activeSelf);
        Assert.Empty(enemies);

        PlayerTankCreate.instance.SelfTank.transform.position = new Vector3(0, 0, -3);
        EngineLoop.Run(20);
        GameObject girl = GameObject.Find("UI Root/Camera/Panel - Guide Girl(Clone)");
        Assert.Equal(5001, guide.CurrentTask.taskId);
        Assert.Equal(0f, Time.timeScale);
        girl.SendMessage("OnClick");
        Assert.Equal(5001, guide.CurrentTask.taskId);     // before its tip shows

        EngineLoop.Run(60);
        girl.SendMessage("OnClick");
        Assert.Equal(1f, Time.timeScale);
        EngineLoop.Run(150);
        Assert.Equal(5003, guide.CurrentTask.taskId);
        Assert.NotEmpty(enemies);
    }

    // The first battle's last step, 5006, waits for auto fire: a 0.3 s tap on the HUD's "Fire1Btn"
    // leaves it off and the step on; holding the button 1 s turns it on and clears the step to the
    // save point 5007.
    [Fact]
    public void HoldingTheFireButtonTurnsOnAutoFireAndClearsTheGuidesStep()
    {
        GuideSystem guide = EnterGuide(5006);
        EngineLoop.Run(75);
        ShootControl shoot = BattleGUIControl.instance.FireUI.GetComponent<ShootControl>();
        GameObject fire = shoot.m_FireBtn;

        fire.SendMessage("OnPress", true);
        EngineLoop.Run(9);
        fire.SendMessage("OnPress", false);
        EngineLoop.Run(60);
        Assert.False(shoot.AutoShoot);
        Assert.Equal(5006, guide.CurrentTask.taskId);

        fire.SendMessage("OnPress", true);
        EngineLoop.Run(30);
        fire.SendMessage("OnPress", false);
        EngineLoop.Run(2);
        Assert.True(shoot.AutoShoot);
        Assert.Equal(5007, guide.CurrentTask.taskId);
    }

    // The server's login reply for a player past the guide's battles, fighting with tank 1001
    // (level 1), whose escort seats (soldier roles 4 and 5) hold these soldiers (level 1), and who
    // has completed the given stage (none for 0).
    private static void Login(int[] escorts, int completed = 0)
    {
        CSSvrPkgBody body = LoginPastGuide();
        body.stLogin.stPass.bComPassNum = (byte)(completed == 0 ? 0 : 1);
        body.stLogin.stPass.astComPassList[0].dwPassID = (uint)completed;
        TankRoleListDataDB tanks = body.stLogin.stTankRoleList;
        tanks.iSelFightTankRoleID = 1001;
        tanks.wTankNum = 1;
        TankRoleDB tank = tanks.astTankList[0];
        tank.iID = 1001;
        tank.nLevel = 1;
        tank.chRank = 1;
        tank.chStar = 1;
        tank.bRaiderNum = (byte)escorts.Length;
        for (int i = 0; i < escorts.Length; i++)
        {
            RaiderDB soldier = tank.astRaiderList[i];
            soldier.iID = escorts[i];
            soldier.chRaiderRole = (sbyte)(4 + i);
            soldier.nLevel = 1;
            soldier.chRank = 1;
            soldier.chStar = 1;
        }
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
    }

    // The stage won, the player's tank drives into the transfer point the win opened: the next
    // stage's map (2010102) loads with the tank carried over, which becomes that stage's player
    // tank: the HUD shows and the fire button fires it.
    [Fact]
    public void TransferPointCarriesThePlayersTankIntoTheNextStage()
    {
        EnterFromLogin(Stage);
        EngineLoop.Run(180);     // 6 s: past the transfer points' 5 s hold
        GameObject player = PlayerTankCreate.instance.SelfTank;
        GameManager.instance.GameOverWin();
        TransferPointCtrl gate = Object.FindObjectOfType(typeof(TransferPointCtrl)) as TransferPointCtrl;
        Assert.True(gate.collider.isTrigger);     // the tank drives into its trigger

        gate.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        EngineLoop.Run(75);

        Assert.Equal("TankBattle2", Application.loadedLevelName);
        Assert.Same(player, PlayerTankCreate.instance.SelfTank);
        Assert.True(BattleGUIControl.instance.BattleGUI.activeSelf);
        GameObject fire = BattleGUIControl.instance.FireUI.transform.Find("Fire1Btn").gameObject;
        fire.SendMessage("OnPress", true);
        fire.SendMessage("OnPress", false);
        EngineLoop.Run(1);
        Assert.Contains(BattleFieldControl.FIRE_ROOT.GetComponentsInChildren<Hit>(), h => h.owner == player);     // among the enemies' shells
    }

    // In the endless tower the stage's 60 s run down: at 0 the battle pauses on the extension
    // choice; the normal extension is asked of the server, whose reply gives 10 s back.
    [Fact]
    public void EndlessTimeLimitRunningOutOffersTheExtensionAndTheReplyGivesTimeBack()
    {
        EnterFromLogin(EndlessStage);
        Assert.Equal("EndlessTower1", Application.loadedLevelName);
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        EndlessFight endless = EndlessFight.instance;
        ExtendTimeUI extend = endless.extendTimeUI.GetComponent<ExtendTimeUI>();
        EngineLoop.Run(565, 0.1f);      // 59 s
        Assert.False(extend.gameObject.activeSelf);

        EngineLoop.Run(10, 0.1f);
        Assert.True(extend.gameObject.activeSelf);
        Assert.True(GameManager.instance.m_bPaused);
        ApolloLoopback.Sent.Clear();
        Click(extend.gameObject, "NormalExtendBtn");
        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND, req.chOp);
        Assert.Equal((byte)ReviveType.REVIVE_NORMAL_TIMEOUT, req.stBattleData.stTimeExtend.bType);
        EngineLoop.Run(30, 0.1f);
        Assert.False(extend.gameObject.activeSelf);     // still paused, waiting for the answer

        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        reply.stBattle.chOp = (sbyte)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND;
        reply.stBattle.stBattleData.construct((long)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND);
        reply.stBattle.stBattleData.stTimeExtend.bType = (byte)ReviveType.REVIVE_NORMAL_TIMEOUT;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(95, 0.1f);       // 9.5 s of the 10 given back
        Assert.False(GameManager.instance.m_bPaused);
        Assert.False(extend.gameObject.activeSelf);
        EngineLoop.Run(10, 0.1f);
        Assert.True(extend.gameObject.activeSelf);
    }

    // In the endless tower the enemy teams come from the rolling screens: screen 0's tank point
    // (screen_refresh row 1, point 2000001 at z 10, active within 8) sends enemy team 3001, two
    // tanks 2001, as the player drives up to it. A kill scores the tank's 10 points; driving on,
    // screen 1's point sends the next team.
    [Fact]
    public void EndlessKillScoresAndTheNextScreensTeamComes()
    {
        EnterFromLogin(EndlessStage);
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        GameObject player = PlayerTankCreate.instance.SelfTank;
        EnemyTankCreate etc = EnemyTankCreate.instance;
        Assert.Null(etc.GetTankGO(10000));

        player.transform.position = new Vector3(0, 0, 2);
        EngineLoop.Run(2, 0.1f);
        GameObject first = etc.GetTankGO(10000);
        Assert.Equal("tank2001", first.transform.FindChild("model").GetChild(0).name);
        Assert.NotNull(etc.GetTankGO(10001));

        first.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(30, 0.1f);
        Assert.Equal("10", EndlessFight.instance.scoreUI.GetComponentInChildren<UILabel>().text);
        Assert.Null(etc.GetTankGO(20000));

        player.transform.position = new Vector3(0, 0, 22);
        EngineLoop.Run(2, 0.1f);
        Assert.NotNull(etc.GetTankGO(20000));
    }

    // The player drives up to screen 2's boss team (enemy_team 2702, boss 9001 at z 55), passing
    // screen 1's elite (tank 2705), which EndlessBossManager loads under itself; it moves its boss
    // to the team's point, shows the warning as the camera's view comes within 5 of it, then the
    // boss with its HP bar as the view reaches it; the boss's death is counted.
    [Fact]
    public void EndlessBossTeamShowsTheWarningThenTheBossAndCountsItsDeath()
    {
        EnterFromLogin(EndlessStage);
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        EndlessBossManager manager = EndlessBossManager.instance;
        GameObject boss = manager.transform.Find("boss9001").gameObject;

        EngineLoop.Run(395, 0.1f);      // the camera rolls up 1 unit a second, to z 40
        PlayerTankCreate.instance.SelfTank.transform.position = new Vector3(-4, 0, 48);
        EngineLoop.Run(10, 0.1f);       // the view's top (41 + 10) within 5 of the boss's point
        Assert.Equal(2705, manager.transform.Find("BountyMonster(Clone)").GetComponent<TankBase>().iTankResID);
        Assert.Equal(new Vector3(0, 0, 55), boss.transform.position);
        Assert.True(manager.Warning.activeSelf);
        Assert.False(boss.activeSelf);
        EngineLoop.Run(40, 0.1f);       // the view's top reaches it
        Assert.True(boss.activeSelf);
        Assert.False(manager.Warning.activeSelf);
        Assert.True(manager.BossHPBar.activeInHierarchy);
        Assert.Equal("1000/1000", manager.BossHPBar.GetComponent<BossMultiHPSimple>().labelHP.text);

        boss.GetComponent<Health>().Hurt(99999);
        Assert.Equal(1, CGameSafe.instance.GetBoss().iBossKillCount);
    }

    // In the endless tower a death with revives left (3, none from soldier skills) pauses the
    // battle 2 s later on the revive panel: the revives left, the first normal revive's price
    // (20 diamonds) and its 5 s countdown; its button asks the server for the normal revive.
    // Revived, the player leaves the run by the pause panel; a stage begun from the city, paused
    // 1 s and left, reports that pause only in its END.
    [Fact]
    public void EndlessDeathWithRevivesLeftShowsTheRevivePanelAndSendsTheRevive()
    {
        EnterFromLogin(EndlessStage, new int[0]);
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        ReviveUI revive = EndlessFight.instance.reviveUI.GetComponent<ReviveUI>();

        PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(15, 0.1f);
        Assert.False(revive.gameObject.activeSelf);
        EngineLoop.Run(10, 0.1f);
        Assert.True(revive.gameObject.activeSelf);
        Assert.True(GameManager.instance.m_bPaused);
        Assert.Equal("3", revive.RevCountLab.text);
        Assert.Equal("20", revive.NormalNeedDiamondNum.text);
        Assert.Equal("5", revive.RevTickLab.text);

        ApolloLoopback.Sent.Clear();
        Click(revive.gameObject, "NormalReviveBtn");
        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE, req.chOp);
        Assert.Equal((byte)ReviveTankType.TANK_NORMAL_TYPE, req.stBattleData.stRevive.bType);
        Assert.False(revive.gameObject.activeSelf);

        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        reply.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE;
        reply.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE);
        reply.stBattle.stBattleData.stRevive.bType = (byte)ReviveTankType.TANK_NORMAL_TYPE;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(10, 0.1f);
        BattleGUIControl.instance.pauseBtn.SendMessage("OnClick");
        Click(BattleGUIControl.instance.endlessPausePanel, "EndlessExitBtn");
        EngineLoop.Run(2);
        PointsSystem.instance.SendEnterStageMsgByStageID(Stage);
        Begin(Stage);
        EngineLoop.Run(75);
        BattleGUIControl.instance.pauseBtn.SendMessage("OnClick");
        EngineLoop.Run(30);
        ApolloLoopback.Sent.Clear();
        Click(BattleGUIControl.instance.stagePausePanel, "BackStageBtn");
        Assert.Equal(1000, Sent().stBody.stBattle.stBattleData.stBattleEnd.stFunnyData.iPauseTime);
    }

    // In the endless tower a broken brick's gold lies on the field when the player dies: revived by
    // the server's reply to the revive button, the new tank pulls the gold in (AutoEatGold) too.
    [Fact]
    public void EndlessReviveWithGoldOnTheFieldGivesTheNewTankItsGoldPull()
    {
        EnterFromLogin(EndlessStage, new int[0]);
        EngineLoop.Run(75);            // the player's tank is built and the HUD shown
        ReviveUI revive = EndlessFight.instance.reviveUI.GetComponent<ReviveUI>();
        BattleFieldControl.instance.CreateGoldBrick(new Vector3(4, 0, 5));
        Assert.NotNull(PlayerTankCreate.instance.SelfTank.GetComponent<AutoEatGold>());

        PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(105);           // the revive panel, its countdown at 4
        Click(revive.gameObject, "NormalReviveBtn");
        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        reply.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE;
        reply.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_REVIVE);
        reply.stBattle.stBattleData.stRevive.bType = (byte)ReviveTankType.TANK_NORMAL_TYPE;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(75);            // the new tank is built

        Assert.NotNull(PlayerTankCreate.instance.SelfTank.GetComponent<AutoEatGold>());
    }

    // The soldiers in the fighting tank's escort seats (7001 left, 7002 right) come into the
    // endless tower 3 units either side of the player's tank, with their models, and follow it:
    // when the tank drives ahead, each drives for the spot 3 to its side and 3 ahead of the tank.
    [Fact]
    public void EndlessEscortSoldiersFollowThePlayersTank()
    {
        EnterFromLogin(EndlessStage, new[] { 7001, 7002 });
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        GameObject player = PlayerTankCreate.instance.SelfTank;
        GameObject[] escorts = player.GetComponent<EscortCommander>().GetEscortList();
        TankEscortWithAI left = escorts[0].GetComponent<TankEscortWithAI>();
        TankEscortWithAI right = escorts[1].GetComponent<TankEscortWithAI>();
        Assert.Same(player.transform, left.Target);
        Assert.Same(player.transform, right.Target);
        Assert.Equal(new Vector3(-7, 0, -9), left.transform.position);
        Assert.Equal(new Vector3(-1, 0, -9), right.transform.position);
        Assert.Equal(7001, escorts[0].GetComponent<EscrotSkill>().GetEscortID());

        player.transform.position = new Vector3(-4, 0, 1);
        EngineLoop.Run(15, 0.1f);
        Assert.Equal(TankEscortWithAI.StateMode.FollowPlayer, left.CurrentState);
        Assert.Equal(TankEscortWithAI.StateMode.FollowPlayer, right.CurrentState);
        Assert.Equal(Vector3.forward, left.rigidbody.velocity.normalized);     // to (-7, 4) and (-1, 4)
        Assert.Equal(Vector3.forward, right.rigidbody.velocity.normalized);
    }

    // A player shell's Hit meets an enemy's body: (100 attack - 20 defence) = 80 damage; a second,
    // stronger shell takes the rest: the tank dies ("OnTankDie") and is removed.
    [Fact]
    public void ShellHitLowersHealthByDamageFormulaAndKillsAtZero()
    {
        StartBattle();
        GameObject.Find("GameManager").AddComponent<GameManager>();
        GameObject enemy = new GameObject("EnemyTank_10101000");
        enemy.tag = "Enemy";
        TankBase tank = enemy.AddComponent<TankBase>();
        tank.InitTankAttrFromTable(ResCtrlSystem.instance.resTank.GetRecord(EnemyTankID));
        tank.iTankType = (int)TankType.TANK_TYPE_NORMAL;
        tank.AttrList = Attrs(0, 20, 200);
        Health health = enemy.AddComponent<Health>();
        BoxCollider body = enemy.AddComponent<BoxCollider>();
        var dead = new List<GameObject>();
        Messenger.AddListener<GameObject>("OnTankDie", dead.Add);
        EngineLoop.Run(1);

        Hit shell = new GameObject("Ammo").AddComponent<Hit>();
        shell.isEnemy = false;
        shell.tankAttrRef = Attrs(100, 0, 1);
        shell.ammoAttrRef = new AttrData();
        shell.SendMessage("OnTriggerEnter", body);

        Assert.Equal(120, tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP]);
        Assert.Empty(dead);

        Hit second = new GameObject("Ammo").AddComponent<Hit>();
        second.isEnemy = false;
        second.tankAttrRef = Attrs(1000, 0, 1);
        second.ammoAttrRef = new AttrData();
        second.SendMessage("OnTriggerEnter", body);

        Assert.Single(dead);
        Assert.Same(enemy, dead[0]);
        EngineLoop.Run(1);
        Assert.True(enemy == null);
    }

    // BTComponent loads tree 9001 from boss_ai_conf / boss_ai (Resources/Bin): a sequence of a
    // 500 ms wait and an ActiveObject action that switches on the boss's "Shield" child.
    [Fact]
    public void BossTreeFromTableRunsItsActionsInOrder()
    {
        StartBattle();
        GameObject boss = new GameObject("Boss");
        GameObject shield = new GameObject("Shield");
        shield.transform.parent = boss.transform;
        shield.SetActive(false);
        BTComponent bt = boss.AddComponent<BTComponent>();
        bt.objId = 9001;

        EngineLoop.Run(9);      // 0.3 s: still waiting
        Assert.False(shield.activeSelf);

        EngineLoop.Run(9);      // 0.6 s: the wait succeeded, the next action ran
        Assert.True(shield.activeSelf);
    }

    // PathFindAI's search: on the map grid a wall between start and goal is walked around, and
    // the first step goes toward a free side.
    [Fact]
    public void PathFindingWalksAroundAWall()
    {
        StartBattle();
        MapData map = new GameObject("MapData").AddComponent<MapData>();
        GRIDPOS size = map.MapDimension;
        Vector3 start = MapHelper.Grid2World(10, 10, size.Row, size.Col) + new Vector3(0.5f, 0, -0.5f);
        Vector3 goal = MapHelper.Grid2World(10, 16, size.Row, size.Col) + new Vector3(0.5f, 0, -0.5f);
        for (int row = 6; row <= 14; row++)
        {
            GameObject wall = new GameObject("Wall");
            wall.tag = "Wall";
            map.SetGameObject2Grid(row, 13, wall);
        }

        AStarPathFind search = new AStarPathFind();
        search.MapObj = map;
        search.AStarPathFinding(start, goal);

        List<GRIDPOS> path = search.path;
        Assert.True(path.Count > 7);
        Assert.Equal(new GRIDPOS(10, 10), path[0]);
        Assert.Equal(new GRIDPOS(10, 16), path[path.Count - 1]);
        foreach (GRIDPOS cell in path)
        {
            Assert.True(map.IsWalkable4Grids(cell));
        }
    }

    // The search clears the road by default: for an enemy tank whose shells break the bricks
    // (weapon 1001, level 1 bricks), a brick wall right across the map is a way through.
    [Fact]
    public void PathFindingGoesThroughBricksTheTankCanBreak()
    {
        StartBattle();
        MapData map = new GameObject("MapData").AddComponent<MapData>();
        GRIDPOS size = map.MapDimension;
        Vector3 start = MapHelper.Grid2World(10, 10, size.Row, size.Col) + new Vector3(0.5f, 0, -0.5f);
        Vector3 goal = MapHelper.Grid2World(10, 16, size.Row, size.Col) + new Vector3(0.5f, 0, -0.5f);
        for (int row = 0; row < size.Row; row++)
        {
            GameObject brick = new GameObject("Brick");
            brick.tag = "Wall";
            brick.AddComponent<MapTileHealth>();
            map.SetGameObject2Grid(row, 13, brick);
        }
        GameObject tank = (GameObject)Object.Instantiate(Resources.Load("Prefabs/TankPrefabs/EnemyTankEndless"));
        EngineLoop.Run(1);

        AStarPathFind search = new AStarPathFind();
        search.MapObj = map;
        search.owner = tank;
        search.AStarPathFinding(start, goal);

        Assert.Equal(new[] { new GRIDPOS(10, 10), new GRIDPOS(10, 11), new GRIDPOS(10, 12), new GRIDPOS(10, 13),
            new GRIDPOS(10, 14), new GRIDPOS(10, 15), new GRIDPOS(10, 16) }, search.path);
    }

    // BuffManager drops buff 501 (invincible for 1 s); the player's tank drives over it
    // (PickUpBuff.OnTriggerEnter), carries the buff, and loses it when it runs out.
    [Fact]
    public void PickedUpBuffLastsItsDurationThenEnds()
    {
        GameObject logic = StartBattle(() => Resources.Register("Bin/buff", BuffTable()));
        logic.AddComponent<BuffManager>();
        new GameObject("BattleFieldControl").AddComponent<BattleFieldControl>();
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        BoxCollider body = player.AddComponent<BoxCollider>();
        EngineLoop.Run(1);

        LevelRoot.GetSystem<BuffManager>().DropBuff(501, 1, new Vector3(2, 0, 3), 0f, 0, 0);
        Transform drop = BattleFieldControl.DROP_ROOT.GetChild(0);
        Assert.Equal("Buff_501", drop.name);
        drop.GetComponent<PickUpBuff>().SendMessage("OnTriggerEnter", body);
        EngineLoop.Run(1);

        BuffOnTank onTank = player.GetComponent<BuffOnTank>();
        Assert.True(onTank.CheckBuffType(BuffType.BUFF_TYPE_GOD));
        Assert.Equal(0, BattleFieldControl.DROP_ROOT.childCount);

        EngineLoop.Run(45);     // 1.5 s
        Assert.False(onTank.CheckBuffType(BuffType.BUFF_TYPE_GOD));
    }

    // Stage 2010102's wave 5 puts its camp and cage (bodies without a TankAction) on the field;
    // the freeze pick-up (buff 2502) still ends after its 3 s: BuffManager's "FreezeEffect" is gone
    // and every tank roams again.
    [Fact]
    public void FreezeBesideACampEndsAfterItsTimeAndEveryTankRoamsAgain()
    {
        EnterFromLogin(DialogueStage, new int[0], DialogueStage);
        EngineLoop.Run(105);    // the 1 s fade, then the player's tank is built
        Messenger.Broadcast<int>("TankCreateEvent", 2701);
        EngineLoop.Run(60);     // the camp's first tank is out and roams
        Assert.Contains(EnemyTankCreate.instance.Enemies, e => e != null && e.GetComponent<TankAction>() == null);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        LevelRoot.GetSystem<BuffManager>().DropBuffAfterTankDie(2502, player.transform.position);
        BattleFieldControl.DROP_ROOT.GetChild(0).SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

        EngineLoop.Run(105);    // 3.5 s
        Assert.Null(GameObject.Find("FreezeEffect"));
        foreach (GameObject e in EnemyTankCreate.instance.Enemies)
            if (e != null && e.GetComponent<TankAction>() != null) Assert.NotEqual(Vector3.zero, e.rigidbody.velocity);
    }

    // A random-explosion skill on the stage's map aimed at its last row (row 19 of 20): the warning
    // goes up over a free 2x2 block at its nearest rows, 18 and 19, on the asked columns.
    [Fact]
    public void RandExplodeAtTheMapsLastRowWarnsOverAFreeBlock()
    {
        EnterFromLogin(Stage);
        EngineLoop.Run(75);     // 2.5 s: the player's tank is built
        GameObject warning = new GameObject("Warning");
        RandExplode explode = new GameObject("RandExplode").AddComponent<RandExplode>();
        explode.WarningEffect = warning;
        explode.BombFlyEffect = warning;
        explode.ExplodeWarnInterval = 0.5f;
        explode.iExplodePosMin = 1;
        explode.iExplodePosMax = 2;
        explode.minRow = 19;
        explode.maxRow = 20;
        explode.minCol = 0;
        explode.maxCol = 4;

        EngineLoop.Run(30);     // 1 s: past the warning's 0.5 s
        Vector3 pos = GameObject.Find("Warning(Clone)").transform.position;
        Assert.Equal(-9f, pos.z);
        Assert.InRange(pos.x, -14f, -12f);
    }

    private static TextAsset Table(string name, System.Action<BinaryWriter> rows)
    {
        var ms = new MemoryStream();
        rows(new BinaryWriter(ms));
        return (TextAsset)System.Activator.CreateInstance(typeof(TextAsset),
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
            new object[] { name, ms.ToArray() }, null);
    }

    // Bin/buff in load layout: one row, id 501, 1000 ms, function GOD (5) value 1.
    private static TextAsset BuffTable() => Table("buff", w =>
    {
        void Str(int n) => w.Write(new byte[n]);
        void Func(byte type, int value) { w.Write(type); w.Write(value); w.Write(0); w.Write((byte)0); w.Write(0); }
        w.Write(1);
        w.Write(501); Str(256); w.Write(0); w.Write(0);
        Str(64); w.Write((byte)0); Str(64); Str(64);
        w.Write(0); w.Write(0); Str(64);
        w.Write(1000); w.Write((byte)1);
        Func((byte)BuffType.BUFF_TYPE_GOD, 1); Func(0, 0);
        for (int i = 0; i < 2; i++) { w.Write((byte)0); w.Write(0); }
        for (int i = 0; i < 3; i++) w.Write(0);
    });

    // The stage's map up and running, then the HUD's pause button clicked: UIEvent pauses the game
    // and shows the stage's pause panel (its buttons are run by name).
    private static BattleGUIControl PauseBattle(int stage)
    {
        EnterFromLogin(stage);
        EngineLoop.Run(75);     // 2.5 s: the player's tank is built and the HUD shown
        BattleGUIControl gui = BattleGUIControl.instance;
        gui.pauseBtn.SendMessage("OnClick");
        return gui;
    }

    private static void Click(GameObject panel, string button) => panel.transform.Find(button).SendMessage("OnClick");

    // Pause stops the game on the stage's pause panel; "PlayBtn" hides it and shows the count-down,
    // and the game runs again 3 s later.
    [Fact]
    public void PauseShowsThePausePanelAndPlayResumesAfterTheCountDown()
    {
        BattleGUIControl gui = PauseBattle(Stage);
        Assert.True(GameManager.instance.m_bPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(gui.pauseBtn.activeSelf);
        Assert.True(gui.stagePausePanel.activeSelf);

        Click(gui.stagePausePanel, "PlayBtn");
        Assert.False(gui.stagePausePanel.activeSelf);
        Assert.True(gui.countDown.activeSelf);
        EngineLoop.Run(85);
        Assert.True(GameManager.instance.m_bPaused);
        EngineLoop.Run(10);
        Assert.False(GameManager.instance.m_bPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(gui.countDown.activeSelf);
    }

    // "BackStageBtn" on the pause panel reports the stage lost (result 2) and goes back to the
    // stage selection.
    [Fact]
    public void BackStageSendsTheLossAndReturnsToTheMenus()
    {
        BattleGUIControl gui = PauseBattle(Stage);
        ApolloLoopback.Sent.Clear();
        Click(gui.stagePausePanel, "BackStageBtn");

        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END, req.chOp);
        Assert.Equal((uint)Stage, req.stBattleData.stBattleEnd.dwPassID);
        Assert.Equal((sbyte)2, req.stBattleData.stBattleEnd.chResult);
        EngineLoop.Run(5);
        Assert.Equal("StageSelect", Application.loadedLevelName);
    }

    // "ReplayBtn" on the pause panel unpauses and asks the server to begin the same stage again.
    [Fact]
    public void ReplaySendsTheBeginRequestForTheSameStage()
    {
        BattleGUIControl gui = PauseBattle(Stage);
        ApolloLoopback.Sent.Clear();
        Click(gui.stagePausePanel, "ReplayBtn");

        Assert.False(GameManager.instance.m_bPaused);
        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN, req.chOp);
        Assert.Equal((uint)Stage, req.stBattleData.stBattleBegin.dwPassID);
    }

    // Holding the HUD's fire button fires the player's tank; a touch right of the stick's
    // centre (150, 150) drives the tank right, and letting go stops it.
    [Fact]
    public void FireButtonFiresAndTheStickMovesThePlayersTank()
    {
        EnterFromLogin(Stage);
        EngineLoop.Run(75);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        GameObject fire = BattleGUIControl.instance.FireUI.transform.Find("Fire1Btn").gameObject;
        fire.SendMessage("OnPress", true);
        EngineLoop.Run(3);
        fire.SendMessage("OnPress", false);
        EngineLoop.Run(1);
        Assert.Contains(BattleFieldControl.FIRE_ROOT.GetComponentsInChildren<Hit>(), h => h.owner == player);     // among the enemies' shells

        Input.SetTouches(new Touch { position = new Vector2(300, 150) });
        EngineLoop.Run(2);
        Assert.Equal(Vector3.right, player.GetComponent<TankMotor>().faceDirection);
        Assert.True(player.rigidbody.velocity.x > 0);
        Input.SetTouches();
        EngineLoop.Run(2);
        Assert.Equal(Vector3.zero, player.rigidbody.velocity);
        EngineLoop.Run(10);     // past the 0.5 s cooldown: facing right, it fires right
        fire.SendMessage("OnPress", true);
        fire.SendMessage("OnPress", false);
        EngineLoop.Run(1);
        Assert.Contains(BattleFieldControl.FIRE_ROOT.GetComponentsInChildren<Hit>(), h => h.owner == player && h.rigidbody.velocity.x > 0);
    }

    // In the endless tower the pause shows the endless pause panel; its "EndlessExitBtn" reports
    // the run and goes back to the main city.
    [Fact]
    public void EndlessPauseExitSendsTheEndAndReturnsToTheMainCity()
    {
        BattleGUIControl gui = PauseBattle(EndlessStage);
        Assert.True(gui.endlessPausePanel.activeSelf);
        Assert.False(gui.stagePausePanel.activeSelf);
        ApolloLoopback.Sent.Clear();
        Click(gui.endlessPausePanel, "EndlessExitBtn");

        CSBattleC req = Sent().stBody.stBattle;
        Assert.Equal((sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END, req.chOp);
        Assert.Equal((uint)EndlessStage, req.stBattleData.stBattleEnd.dwPassID);
        EngineLoop.Run(2);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    // The tower's run over: the host's score panel (EndlessScorePanel) comes with the tower's
    // score, and the server's END reply reveals it.
    [Fact]
    public void EndlessEndShowsTheScorePanelOnTheEndReply()
    {
        EnterFromLogin(EndlessStage, new int[0]);
        EngineLoop.Run(25, 0.1f);       // the player's tank is built and the HUD shown
        GameManager.instance.GameOver(false);
        EngineLoop.Run(40, 0.1f);
        EndlessScorePanel score = GameObject.Find("Endless result").GetComponent<EndlessScorePanel>();
        Assert.False(score.ScorePanelGO.activeSelf);

        CSSvrPkgBody end = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        end.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END;
        end.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, end);
        EngineLoop.Run(2);

        Assert.True(score.ScorePanelGO.activeSelf);
        Assert.Equal("+0", score.Score.text);
    }
}
