using System.Collections.Generic;
using System.Linq;
using Apollo;
using conf;
using cs;
using UnityEngine;
using Xunit;
using static Server;

public class EnemyTests
{
    private const int FirstStage = 2010101;    // pass_desc: map "TankBattle1", wave 1 = 4 x tank 2001 (weapon 2001)
    private const int LastStage = 2010103;     // pass_desc: no next pass, wave 1 = 4 x tank 2001, 2 per batch, 3 s apart
    private const int SpecialStage = 2010102;  // tank_create_order: waves 3-5 wait on their preconditions
    private const int EndlessStage = 7010101;  // the endless tower: screen 1 (screen_refresh 2701) holds brick point 1002701

    private static CSSvrPkgBody Battle(CS_BATTLE_OP_TYPE op)
    {
        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)op;
        body.stBattle.stBattleData.construct((long)op);
        return body;
    }

    // The battle packets the client sent since the last call, unpacked.
    private static List<CSBattleC> SentBattle()
    {
        var list = new List<CSBattleC>();
        while (ApolloLoopback.Sent.Count > 0)
        {
            byte[] data = ApolloLoopback.Sent.Dequeue();
            var pkg = new CSCltPkg();
            int used = 0;
            Assert.Equal(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref data, data.Length, ref used, 0));
            if (pkg.stHead.nCmd == (short)CS_CMD_TYPE.CS_CMD_BATTLE)
            {
                list.Add(pkg.stBody.stBattle);
            }
        }
        return list;
    }

    // From the login scene's persistent objects into a stage: the BEGIN request, the server's
    // reply, the stage's map scene with its battle logic; then the waves' first 6 s.
    private static EnemyTankCreate EnterStage(int stage)
    {
        Connect();
        PointsSystem.instance.SendEnterStageMsgByStageID(stage);
        CSSvrPkgBody begin = Battle(CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN);
        begin.stBattle.stBattleData.stBattleBegin.iPassID = stage;
        begin.stBattle.stBattleData.stBattleBegin.nFactorValue = 77;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, begin);
        if (ScreenTalk.NeedTalk())
        {
            // The stage's lines before the battle wait for the player: the 1 s fade, then two clicks a line.
            EngineLoop.Run(36);
            Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
            for (int i = 0; i < 4; i++) talker.SendMessage("OnClick");
        }
        EngineLoop.Run(180);
        SentBattle();
        return EnemyTankCreate.instance;
    }

    // The login scene's persistent objects, connected, with the task list a signed-in player holds.
    private static void Connect()
    {
        Server.Connect();
        CSSvrPkgBody tasks = new CSSvrPkgBody();
        tasks.construct((long)CS_CMD_TYPE.CS_CMD_TASK);
        tasks.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        tasks.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        Reply(CS_CMD_TYPE.CS_CMD_TASK, tasks);
    }

    private static void Kill(GameObject tank) => tank.GetComponent<Health>().Hurt(99999);

    // The last stage's four enemies are killed: EnemyTankCreate counts them down to "AllEnemyDie",
    // WinLose's default condition ends the level as a win, and after its win lines the victory
    // panel is up and the END report goes out; the server's END answer marks the stage completed.
    [Fact]
    public void KillingEveryEnemyWinsAndReportsTheStage()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        var results = new List<CSBattleEndS>();
        GameObject[] first = etc.Enemies.Where(t => t != null).ToArray();
        Assert.Equal(2, first.Length);     // the stage keeps at most 2 alive
        foreach (GameObject tank in first) Kill(tank);
        EngineLoop.Run(150);
        GameObject[] second = etc.Enemies.Where(t => t != null).ToArray();
        Assert.Equal(2, second.Length);
        Kill(second[0]);
        Assert.False(GameManager.instance.IsGameOver);

        Kill(second[1]);

        Assert.True(GameManager.instance.IsGameOver);
        Assert.True(GameManager.instance.isVictory());
        Assert.Equal(4, GameManager.instance.GetKilledTankNumOfType(0));
        EngineLoop.Run(70);
        Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
        for (int i = 0; i < 4; i++) talker.SendMessage("OnClick");
        EngineLoop.Run(35);

        Assert.NotNull(GameObject.Find("BattleWin"));
        CSBattleEndC end = Assert.Single(SentBattle()).stBattleData.stBattleEnd;
        Assert.Equal((uint)LastStage, end.dwPassID);
        Assert.Equal(1, end.chResult);
        Assert.Equal(77, end.nFactorValue);
        Assert.Equal(7, end.chCurTrade);     // pass_star: the win, its 4 kills and no death give the three stars

        Messenger.AddListener<CSBattleEndS>("OnGetFightReslutData", results.Add);
        CSSvrPkgBody reply = Battle(CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END);
        reply.stBattle.stBattleData.stBattleEnd.dwPassID = LastStage;
        reply.stBattle.stBattleData.stBattleEnd.chResult = (sbyte)CS_BATTLE_RESULT_TYPE.CS_BATTLE_RESULT_TYPE_WIN;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(3);

        Assert.Single(results);
        Assert.True(PointsSystem.instance.IsStageCompleted(LastStage));
    }

    // The player's tank dies: WinLose ends the level as a loss, the fail panel comes up and the
    // END report says 2; an error answer to it completes nothing; back to the stage map on the
    // same stage.
    [Fact]
    public void PlayerDeathLosesTheStage()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        player.GetComponent<TankBase>().AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 100;     // a signed-in player's tank

        Kill(player);
        Assert.True(GameManager.instance.IsGameOver);
        Assert.False(GameManager.instance.isVictory());
        Kill(etc.Enemies.First(t => t != null));     // a later death changes nothing
        Assert.False(GameManager.instance.isVictory());
        EngineLoop.Run(95);

        Assert.NotNull(GameObject.Find("BattleFail"));
        CSBattleEndC end = Assert.Single(SentBattle()).stBattleData.stBattleEnd;
        Assert.Equal(2, end.chResult);
        Assert.Equal(0, end.chCurTrade);

        CSSvrPkgBody reply = Battle(CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END);
        reply.stBattle.nEno = 1;
        reply.stBattle.stBattleData.stBattleEnd.dwPassID = LastStage;
        reply.stBattle.stBattleData.stBattleEnd.chResult = (sbyte)CS_BATTLE_RESULT_TYPE.CS_BATTLE_RESULT_TYPE_WIN;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(3);
        Assert.False(PointsSystem.instance.IsStageCompleted(LastStage));

        PointsSystem.instance.OpenMainSceneStageDlg(false);     // the fail panel's return button
        EngineLoop.Run(5);
        Assert.Equal("StageSelect", Application.loadedLevelName);
        Assert.False(PointsSystem.instance.IsInFight());
    }

    // An enemy given target lock 3001 (tank_target_lock: "Player" within 8 units, 100 %), as
    // BaseEnemyCreate does for a tank whose row names it: it locks the player in sight and its
    // PathFindAI searches a path to the player's cell; out of sight it lets go; a hit from out of
    // sight (passive lock) takes the attacker again.
    [Fact]
    public void TargetLockChasesPlayerInSightAndLetsGoOutOfSight()
    {
        EngineLoop.Reset();
        LevelRoot.Clear();
        Messenger.Cleanup();
        new GameObject(CGameRoot.cRootName).AddComponent<CGameRoot>();
        new GameObject("GameManager").AddComponent<PointsSystem>();
        new GameObject("GameLogic Object").AddComponent<PlayerTankCreate>();
        MapData map = new GameObject("MapData").AddComponent<MapData>();
        COMMON.GRIDPOS size = map.MapDimension;
        Vector3 Cell(int row, int col) => COMMON.MapHelper.Grid2World(row, col, size.Row, size.Col) + new Vector3(0.5f, 0, -0.5f);
        GameObject player = new GameObject("SelfTank");
        player.tag = "Player";
        player.transform.position = Cell(10, 14);
        GameObject enemy = new GameObject("EnemyTank");
        enemy.tag = "Enemy";
        enemy.transform.position = Cell(10, 10);
        EngineLoop.Run(1);

        TargetLock targetLock = enemy.AddComponent<TargetLock>();
        targetLock.Init(ResCtrlSystem.instance.resTankTargetLock.GetRecord(3001));
        EngineLoop.Run(70);     // the path is searched every 2 s (chPathfindTime)

        PathFindAI ai = enemy.GetComponent<PathFindAI>();
        Assert.True(ai.enabled);
        Assert.Equal(new COMMON.GRIDPOS(10, 14), ai.pathfind.path.Last());

        player.transform.position = Cell(10, 24);
        EngineLoop.Run(1);
        Assert.False(ai.enabled);

        targetLock.CheckPassiveTrigger(player);
        Assert.True(ai.enabled);
        EngineLoop.Run(1);
        Assert.True(ai.enabled);     // a passive lock holds out of sight
    }

    // Boss tree 9002 (boss_ai_conf / boss_ai): the higher group waits for the boss's own death
    // ("ObjDie") to show its wreck, the lower one shows its rage while its HP is within 0-500 per
    // mille; neither acts at full HP.
    [Fact]
    public void BossTreeActsOnHpScopeAndOnItsDeath()
    {
        GameObject boss = Boss("Rage", "Wreck");
        new GameObject("GameManager").AddComponent<PointsSystem>();
        TankBase tank = boss.AddComponent<TankBase>();
        tank.InitTankAttrFromTable(ResCtrlSystem.instance.resTank.GetRecord(2001));
        GameObject rage = boss.transform.Find("Rage").gameObject;
        GameObject wreck = boss.transform.Find("Wreck").gameObject;
        boss.AddComponent<BehaviourTree.BTComponent>().objId = 9002;

        EngineLoop.Run(5);
        Assert.False(rage.activeSelf);

        tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = tank.iMaxLife / 2 - 1;
        EngineLoop.Run(2);
        Assert.True(rage.activeSelf);
        Assert.False(wreck.activeSelf);

        Messenger.Broadcast<GameObject>("OnTankDie", boss);
        EngineLoop.Run(2);
        Assert.True(wreck.activeSelf);
    }

    // Boss tree 9003 (boss_ai_conf / boss_ai): its only top-level record, a Single that shows the
    // rage, follows on to a second record that shows the shield; both are loaded into the tree.
    [Fact]
    public void BossTreeLoadsTheRecordATopLevelSingleFollowsOnTo()
    {
        GameObject boss = Boss("Rage", "Shield");
        boss.AddComponent<BehaviourTree.BTComponent>().objId = 9003;

        EngineLoop.Run(2);
        Assert.True(boss.transform.Find("Rage").gameObject.activeSelf);
        Assert.True(boss.transform.Find("Shield").gameObject.activeSelf);
    }

    // A fresh level holding a boss with the named parts hidden under it; the test gives it its tree.
    private static GameObject Boss(params string[] parts)
    {
        EngineLoop.Reset();
        LevelRoot.Clear();
        Messenger.Cleanup();
        new GameObject(CGameRoot.cRootName).AddComponent<CGameRoot>();
        GameObject boss = new GameObject("Boss");
        foreach (string name in parts)
        {
            GameObject part = new GameObject(name);
            part.transform.parent = boss.transform;
            part.SetActive(false);
        }
        return boss;
    }

    // Endless screen 0 (screen_refresh_solution row 1) holds tank point 2000001 (refresh_point:
    // 10 ahead, wakes within 8) whose team 3001 (enemy_team: 2 x tank 2001 side by side) is born
    // once the player comes near: ScreenRefresh -> EnemyTeam -> TeamEnemyCreate, keyed from the
    // screen and point.
    [Fact]
    public void EndlessTankPointBringsItsTeamWhenPlayerComesNear()
    {
        EngineLoop.Reset();
        LevelRoot.Clear();
        Messenger.Cleanup();
        Scenes.Register();   // the host's prefabs (the team's tank body, ...)
        new GameObject(CGameRoot.cRootName).AddComponent<CGameRoot>();
        new GameObject("GameManager").AddComponent<PointsSystem>();
        PathologicalGames.PoolManager.Pools.Create("EffectCache");
        Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.tag = "MainCamera";
        cam.orthographicSize = 10;
        GameObject logic = new GameObject("GameLogic Object");
        logic.AddComponent<EnemyTankCreate>().Init(0);
        GameObject player = new GameObject("SelfTank");
        player.tag = "Player";
        logic.AddComponent<PlayerTankCreate>().SelfTank = player;
        GameObject screen = new GameObject("Screen 0");
        GameObject refresh = new GameObject("ScreenRefresh");
        refresh.transform.parent = screen.transform;
        refresh.AddComponent<ScreenRefresh>().screenIdx = 0;
        var born = new List<GameObject>();
        Messenger.AddListener<GameObject>("CreateEnemyTank", born.Add);

        EngineLoop.Run(5);
        Assert.Empty(born);
        Assert.Equal(1, refresh.GetComponent<ScreenRefresh>().refreshSolutionID);

        player.transform.position = new Vector3(0, 0, 3);
        EngineLoop.Run(2);

        Transform team = refresh.transform.FindChild("TeamBorn_10000");
        Assert.NotNull(team);
        Assert.Equal(new[] { "EnemyTank_10000", "EnemyTank_10001" }, born.Select(t => t.name).ToArray());
        Assert.Equal(new Vector3(2, 0, 10), born[1].transform.position);
        Assert.Same(born[0], EnemyTankCreate.instance.GetTankGO(10000));
        EngineLoop.Run(2);
        Assert.Equal(2, born.Count);     // the point is used once
    }

    private static CompleteWinCondition Group(params (WinConditionType type, float p1, float p2)[] conds) => new CompleteWinCondition
    {
        conditions = conds.Select(c => new WinCondition { type = c.type, parameters = new[] { new WinConditionParam { param1 = c.p1, param2 = c.p2 } } }).ToArray()
    };

    // A stage's own win conditions (set on its WinLose as a designer does): the conditions of a
    // group must all hold, any group ends the level. Surviving 30 s (TimerTick) is not enough
    // while the group also asks for 2 kills of tank type 2; the second kill wins, before the
    // 100 s time limit of the other group.
    [Fact]
    public void WinConditionsOfAGroupMustAllHold()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        LevelRoot.GetSystem<WinLose>().winConditions = new[]
        {
            Group((WinConditionType.SurviveTime, 30, 0), (WinConditionType.TypeCountEnemyDie, (int)TankType.TANK_TYPE_NORMAL, 2)),
            Group((WinConditionType.TimeLimit, 100, 0)),
        };
        GameObject[] enemies = etc.Enemies.Where(t => t != null).ToArray();
        Kill(enemies[0]);
        EngineLoop.Run(31 * 30);
        Assert.False(GameManager.instance.IsGameOver);

        Kill(enemies[1]);
        Assert.True(GameManager.instance.IsGameOver);
        Assert.True(GameManager.instance.isVictory());
    }

    // A player who is not the room master in a 2-player stage: the waves are the master's and
    // come through the server's key frames (cmd 333): a create frame (200, enemy) builds the
    // enemy under the master's key and binds it to the server's object id; a move frame (210)
    // puts it where the master's tank moves from.
    [Fact]
    public void PvpKeyFramesCreateAndMoveTheMastersEnemy()
    {
        Connect();
        PointsSystem.instance.GotoPoint4PvP(LastStage);     // as GameRoomSystem does when the room starts
        EngineLoop.Run(90);
        EnemyTankCreate etc = EnemyTankCreate.instance;
        Assert.Null(etc.Enemies);
        const int key = 10101000;

        CSSvrPkgBody frames = new CSSvrPkgBody();
        frames.construct((long)CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME);
        frames.stKeyFrame.iPkgCount = 2;
        CSKeyFramePkg create = frames.stKeyFrame.astFramePkgs[0];
        create.iCmd = 200;
        create.stFramePkg.construct(200);
        CSObjCreate obj = create.stFramePkg.stCSObjCreatePkg;
        obj.iObjID = 5;
        obj.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK;
        obj.iResID = 2001;
        obj.iReserveValue1 = key;
        obj.ullPlayerGID = 999;
        obj.stPos.fPosX = 0;
        obj.stPos.fPosZ = 9;
        CSKeyFramePkg move = frames.stKeyFrame.astFramePkgs[1];
        move.iCmd = 210;
        move.stFramePkg.construct(210);
        move.stFramePkg.stCSMovePkg.iObjID = 5;
        move.stFramePkg.stCSMovePkg.fSpeed = 3;
        move.stFramePkg.stCSMovePkg.stFromPos.fPosX = 4;
        move.stFramePkg.stCSMovePkg.stFromPos.fPosZ = 7;
        move.stFramePkg.stCSMovePkg.stToPos.fPosZ = -1;
        Reply(CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME, frames);
        EngineLoop.Run(3);

        GameObject tank = etc.GetTankGO(key);
        Assert.NotNull(tank);
        Assert.Equal(5, tank.GetComponent<TankAction>().objID);
        Assert.False(tank.GetComponent<TankAction>().isLocalTank);
        Assert.Equal(4, tank.transform.position.x);
    }

    // A camp, set up as CampEnemyCreate does for camp_birth row 1001 (tank 2001 every 2 s, at
    // most 2 out): its first tank comes at once, the second 2 s later, no third while 2 are
    // out; 2 s after one of them dies the camp sends another.
    [Fact]
    public void CampSendsTanksEveryIntervalUpToItsLimit()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        int campKey = etc.GenerateTankKey(2, 1, 1);
        GameObject campObject = new GameObject("Camp_" + campKey);
        etc.AddCampTankCountItem(campKey);
        Camp camp = campObject.AddComponent<Camp>();
        camp.InitCampData(1001);
        camp.campkey = campKey;
        camp.camppos = new Vector3(0, 0, 5);
        camp.animmodel = campObject;

        EngineLoop.Run(1);
        Assert.Equal(new Vector3(0, 0, 5), etc.GetTankGO(campKey + 1).transform.position);
        Assert.Null(etc.GetTankGO(campKey + 2));
        EngineLoop.Run(70);
        Assert.NotNull(etc.GetTankGO(campKey + 2));
        EngineLoop.Run(90);
        Assert.Null(etc.GetTankGO(campKey + 3));

        Kill(etc.GetTankGO(campKey + 1));
        EngineLoop.Run(70);
        Assert.NotNull(etc.GetTankGO(campKey + 3));
    }

    // A bounty monster (a designer's prefab: body, BountyMonsterAI with its speeds and times)
    // walks down the screen; when its escape time is up it leaves through the nearer edge, up
    // when it is above the camera's centre.
    [Fact]
    public void BountyMonsterWalksDownAndEscapesThroughTheNearerEdge()
    {
        EngineLoop.Reset();
        Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.tag = "MainCamera";
        GameObject monster = new GameObject("BountyMonster");
        monster.AddComponent<Rigidbody>();
        monster.AddComponent<TankBase>();
        BountyMonsterAI ai = monster.AddComponent<BountyMonsterAI>();
        ai.m_MoveSpeed = 300;
        ai.m_RunSpeed = 500;
        ai.m_EscapeTime = 2;
        monster.transform.position = new Vector3(0, 0, 4);

        EngineLoop.Run(2);
        Assert.Equal(new Vector3(0, 0, -3), monster.GetComponent<Rigidbody>().velocity);

        EngineLoop.Run(60);
        Assert.Equal(new Vector3(0, 0, 5), monster.GetComponent<Rigidbody>().velocity);
    }

    // An enemy tank's shell (weapon 2001) hits the target.
    private static void ShellHits(GameObject target, GameObject shooter)
    {
        Hit shell = new GameObject("Ammo").AddComponent<Hit>();
        shell.isEnemy = true;
        shell.tankAttrRef = shooter.GetComponent<TankBase>().AttrList;
        shell.ammoAttrRef = new WeaponMode(2001).ammoAttr;
        shell.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        EngineLoop.Run(1);
    }

    // The host's home base takes its life from map_object 2703 (100): an enemy shell (attack 20)
    // hurts it without losing the stage; the stage is lost only when its life is gone.
    [Fact]
    public void HomeBaseTakesMoreThanOneShell()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        GameObject home = GameObject.Find("HomeBase");
        GameObject enemy = etc.Enemies.First(t => t != null);
        ShellHits(home, enemy);
        MapTileHealth life = home.GetComponent<MapTileHealth>();
        Assert.InRange(life.CurLife, 70, 85);
        Assert.False(GameManager.instance.IsGameOver);

        while (!life.Died) ShellHits(home, enemy);
        Assert.True(GameManager.instance.IsGameOver);
        Assert.False(GameManager.instance.isVictory());
    }

    // The home's HP image shows its life: full once the stage is on, lower as an enemy shell
    // hurts the home.
    [Fact]
    public void HomeBaseHpImageDropsAsItIsHit()
    {
        EnemyTankCreate etc = EnterStage(LastStage);
        HomeBase home = GameObject.Find("HomeBase").GetComponent<HomeBase>();
        Material fill = home.HpImage.renderer.material;
        Assert.Equal(1f, fill.GetFloat("_Fill"));

        ShellHits(home.gameObject, etc.Enemies.First(t => t != null));
        EngineLoop.Run(30);
        Assert.Equal(home._hp.CurLife / 100f, fill.GetFloat("_Fill"));
        Assert.True(fill.GetFloat("_Fill") < 1f);
    }

    // A map turret placed 6 above the player's tank facing down (AutoShootGun with its defaults:
    // map_object 203026001, attack 30, and weapon 2016): its shell hurts the player's tank.
    [Fact]
    public void TurretWithItsRowHurtsThePlayer()
    {
        EnterStage(LastStage);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        player.GetComponent<TankBase>().AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 100;
        GameObject turret = new GameObject("Turret");
        turret.SetActive(false);
        turret.tag = "Enemy";
        turret.transform.position = player.transform.position + new Vector3(0, 0, 6);
        turret.AddComponent<TankBase>();
        AutoShootGun gun = turret.AddComponent<AutoShootGun>();
        gun.m_AnimatorController = turret.AddComponent<Animator>();
        GameObject points = new GameObject("FirePoints");
        points.transform.parent = turret.transform;
        GameObject point = new GameObject("firepoint0");
        point.transform.parent = points.transform;
        point.transform.position = turret.transform.position;
        point.transform.rotation = Quaternion.LookRotation(Vector3.back);
        point.AddComponent<FirePoint>();
        turret.SetActive(true);

        EngineLoop.Run(90);
        Transform shell = BattleFieldControl.FIRE_ROOT.Cast<Transform>().First(t => t.name.StartsWith("Ammo_2016"));
        shell.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

        Assert.InRange(player.GetComponent<TankBase>().AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP], 1, 90);
    }

    // Stage 2010102's wave 5 (a camp and a cage) waits for map event 2701: nothing comes of it
    // until the player's tank drives into the map's MapEventTrigger, then the wave's camp stands
    // at its place (tank_create_position 4).
    [Fact]
    public void EventWaveComesWhenThePlayerEntersItsTrigger()
    {
        EnemyTankCreate etc = EnterStage(SpecialStage);
        GameObject trigger = GameObject.Find("EventTrigger");
        EngineLoop.Run(300);
        Assert.Null(etc.GetTankGO(etc.GenerateTankKey(5, 1, 1)));

        trigger.SendMessage("OnTriggerEnter", PlayerTankCreate.instance.SelfTank.GetComponent<Collider>());
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(-8, 0, 3), etc.GetTankGO(etc.GenerateTankKey(5, 1, 1)).transform.position);
    }

    // Stage 2010102's wave 4 waits for 10 s of the stage's own battle time: on the host's
    // "TankBattle2" it is not out 9.5 s after the stage begins, and is out by 12 s; the same after
    // pause -> "ReplayBtn" and the server's begin reply.
    [Fact]
    public void TimedWaveComesTenSecondsAfterTheStageBeginsAlsoAfterAReplay()
    {
        ComesAtTenSeconds(EnterStage(SpecialStage));

        BattleGUIControl.instance.pauseBtn.SendMessage("OnClick");
        BattleGUIControl.instance.stagePausePanel.transform.Find("ReplayBtn").SendMessage("OnClick");
        Begin(SpecialStage);
        EngineLoop.Run(36);     // the map loads; its lines before the battle wait for the player
        Talker talker = Object.FindObjectOfType(typeof(Talker)) as Talker;
        for (int i = 0; i < 4; i++) talker.SendMessage("OnClick");
        EngineLoop.Run(180);    // 6 s in
        ComesAtTenSeconds(EnemyTankCreate.instance);

        static void ComesAtTenSeconds(EnemyTankCreate etc)
        {
            Assert.Equal("TankBattle2", Application.loadedLevelName);
            EngineLoop.Run(105);    // 9.5 s in
            Assert.Null(etc.GetTankGO(etc.GenerateTankKey(4, 1, 1)));
            EngineLoop.Run(75);     // 12 s in
            Assert.NotNull(etc.GetTankGO(etc.GenerateTankKey(4, 1, 1)));
        }
    }

    // Wave 5's camp (tank 2702, camp_birth 2702: tank 2001 every 3 s, at most 2 out) sends a tank
    // at once, a second 3 s later, no third while 2 are out, and another after one dies; its cage
    // (2703: first after 2 s, 1 out) once destroyed sends its 2 tanks (2001) 1 s later.
    [Fact]
    public void CampSendsTanksUpToItsLimitAndADestroyedCageSendsItsTanks()
    {
        EnemyTankCreate etc = EnterStage(SpecialStage);
        int camp = etc.GenerateTankKey(5, 1, 1), cage = etc.GenerateTankKey(5, 1, 2);
        Messenger.Broadcast<int>("TankCreateEvent", 2701);
        EngineLoop.Run(2);
        Assert.NotNull(etc.GetTankGO(camp + 1));
        Assert.Null(etc.GetTankGO(camp + 2));
        EngineLoop.Run(100);
        Assert.NotNull(etc.GetTankGO(camp + 2));
        Assert.NotNull(etc.GetTankGO(cage + 1));
        EngineLoop.Run(100);
        Assert.Null(etc.GetTankGO(camp + 3));
        Kill(etc.GetTankGO(camp + 1));
        EngineLoop.Run(100);
        Assert.NotNull(etc.GetTankGO(camp + 3));

        Kill(etc.GetTankGO(cage));
        Assert.Null(etc.GetTankGO(cage + 2));
        EngineLoop.Run(70);
        Assert.Equal(2001, etc.GetTankGO(cage + 2).GetComponent<TankBase>().iTankResID);
        Assert.NotNull(etc.GetTankGO(cage + 3));
    }

    // On the host's "TankBattle1" the enemies out of their 2 s hold roam and fire with the host's
    // "EnemyAI" alone; an enemy's shell that reaches the player's tank hurts it.
    [Fact]
    public void EnemiesRoamAndFireAtThePlayer()
    {
        EnemyTankCreate etc = EnterStage(FirstStage);
        Assert.Equal("TankBattle1", Application.loadedLevelName);
        TankBase player = PlayerTankCreate.instance.SelfTank.GetComponent<TankBase>();
        player.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 1000;
        GameObject enemy = etc.Enemies.First(t => t != null);
        Assert.NotEqual(Vector3.zero, enemy.rigidbody.velocity);

        Hit shell = BattleFieldControl.FIRE_ROOT.GetComponentsInChildren<Hit>().First(h => h.owner == enemy);
        Assert.NotEqual(Vector3.zero, shell.rigidbody.velocity);
        shell.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.InRange(player.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP], 1, 999);
    }

    // Wave 5's camp (stage 2010102) sends its first tank out under "BirthFromCamp", its "EnemyAI"
    // off; a second later "BirthFromCamp" has switched "EnemyAI" on and the tank roams and fires.
    [Fact]
    public void CampTankLeavesTheCampThenRoams()
    {
        EnemyTankCreate etc = EnterStage(SpecialStage);
        Messenger.Broadcast<int>("TankCreateEvent", 2701);
        EngineLoop.Run(2);
        GameObject tank = etc.GetTankGO(etc.GenerateTankKey(5, 1, 1) + 1);
        PlayMakerFSM ai = Common.GetFSM(tank, "EnemyAI");
        Assert.False(ai.enabled);
        Assert.NotEqual(Vector3.zero, tank.rigidbody.velocity);

        EngineLoop.Run(45);
        Assert.True(ai.enabled);
        Assert.NotEqual(Vector3.zero, tank.rigidbody.velocity);
        Assert.Contains(BattleFieldControl.FIRE_ROOT.GetComponentsInChildren<Hit>(), h => h.owner == tank);
    }

    // Stage 2010102's wave 4, 10 s in: a self-destruct tank (tank 2701, type 13: self_explosion
    // 2701, locked on "Player" by tank_target_lock 2701) searches a path to the player's cell;
    // once within 2 of the player's tank it blows up, hurting the player and killing itself.
    [Fact]
    public void SelfDestructTankRunsAtThePlayerAndItsBlastHurts()
    {
        EnemyTankCreate etc = EnterStage(SpecialStage);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        TankBase playerTank = player.GetComponent<TankBase>();
        playerTank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 1000;
        Assert.Null(etc.GetTankGO(etc.GenerateTankKey(4, 1, 1)));
        EngineLoop.Run(240);

        GameObject bomber = etc.GetTankGO(etc.GenerateTankKey(4, 1, 1));
        Assert.True(bomber.activeSelf);
        MapData map = MapData.Instance;
        PathFindAI ai = bomber.GetComponent<PathFindAI>();
        Assert.True(ai.enabled);
        Assert.Equal(COMMON.MapHelper.World2Grid(player.transform.position, map.MapDimension.Row, map.MapDimension.Col), ai.pathfind.path.Last());

        player.transform.position = bomber.transform.position + new Vector3(1.5f, 0, 0);
        EngineLoop.Run(6);
        Assert.True(bomber == null);     // it dies in its blast
        Assert.InRange(playerTank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP], 1, 999);
    }

    // Stage 2010102's boss (wave 2, tank 9001, out once wave 1's last batch leaves room), turned
    // by its model's Animator, rams wave 1's last tank: the collision reaches its model's collider,
    // where BossCollisionDamage's Common.MaxValue damage destroys the tank and the kill is
    // counted; once the rest are dead, the stage is won.
    [Fact]
    public void StoryBossRamKillsTheEnemyAndTheStageIsWonWhenTheRestDie()
    {
        EnemyTankCreate etc = EnterStage(SpecialStage);
        foreach (GameObject tank in etc.Enemies.Where(t => t != null).ToArray()) Kill(tank);
        EngineLoop.Run(150);
        Kill(etc.GetTankGO(etc.GenerateTankKey(1, 2, 2)));
        EngineLoop.Run(90);
        GameObject rammed = etc.GetTankGO(etc.GenerateTankKey(1, 2, 1));
        GameObject boss = etc.GetTankGO(etc.GenerateTankKey(2, 1, 1));
        Assert.NotEqual(Vector3.zero, boss.GetComponent<TankMotor>().faceDirection);
        boss.transform.Find("model/boss9001").collider.SendMessage("OnCollisionEnter", new Collision { collider = rammed.GetComponent<Collider>() });
        Assert.Null(etc.GetTankGO(etc.GenerateTankKey(1, 2, 1)));
        Assert.Equal(4, GameManager.instance.GetKilledTankNumOfType(0));

        GameObject.Find("EventTrigger").SendMessage("OnTriggerEnter", PlayerTankCreate.instance.SelfTank.GetComponent<Collider>());
        for (int i = 0; i < 30 && !GameManager.instance.IsGameOver; i++)
        {
            foreach (GameObject tank in etc.Enemies.Where(t => t != null && t.activeSelf).ToArray()) Kill(tank);
            EngineLoop.Run(60);
        }
        Assert.True(GameManager.instance.isVictory());
    }

    // In the endless tower, screen 1's brick (map_object 2702, the host's "Brick" prefab) is
    // destroyed by a player's shell: its drop (item_loot 6001) is a gold brick of 1000 (the
    // "GoldBrick_1" of the map's EffectCache pool), which the player's tank picks up for 1000
    // points of the tower's gold score.
    [Fact]
    public void TowerBrickDropsAGoldBrickThatAddsScore()
    {
        EnterStage(EndlessStage);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        MapTileHealth brick = Object.FindObjectsOfType(typeof(MapTileHealth)).Cast<MapTileHealth>().First(t => t.MapTileID == 2702);
        Hit shell = new GameObject("Ammo").AddComponent<Hit>();
        shell.tankAttrRef = new AttrData();     // a player's tank of attack 100
        shell.tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_ATK] = 100;
        shell.tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO] = 1000;
        shell.tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO] = 1000;
        shell.ammoAttrRef = new WeaponMode(1001).ammoAttr;
        shell.SendMessage("OnTriggerEnter", brick.GetComponent<Collider>());
        EngineLoop.Run(1);
        GoldBrick golds = CGameSafe.instance.GetGoldBrick();
        int before = golds.iGoldScoreTotal;

        Transform drop = BattleFieldControl.DROP_ROOT.Find("Gold 0");
        drop.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(before + 1000, golds.iGoldScoreTotal);     // the tower's gold score
    }
}
