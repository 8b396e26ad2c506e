using System.Linq;
using System.Reflection;
using Apollo;
using COMMON;
using cs;
using UnityEngine;
using Xunit;
using static Server;

public class PvpTests
{
    private const int Stage = 2010103;     // pass_desc: the room's stage
    private const ulong MateGid = 999;      // the other player in the room, the room's master

    // From the login scene's persistent objects, connected, a new player's first battle: the room
    // server's start reply (GameRoomSystem.OnStartGame) takes both players into the room's stage.
    private static void EnterPvpStage()
    {
        Reset();
        foreach (FieldInfo f in typeof(CGameSafe).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
        {
            f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);     // no battle statistics yet
        }
        Scenes.Register();
        Application.LoadLevel("login");
        EngineLoop.Run(2);
        var para = new TalkerInitPara { enc = ApolloEncryptMethod.None, keyMaking = ApolloKeyMaking.None, url = "tcp://127.0.0.1:6641" };
        Assert.True((CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem).StartConnection(para));
        EngineLoop.Run(60);
        CSSvrPkgBody tasks = Body(CS_CMD_TYPE.CS_CMD_TASK);
        tasks.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        tasks.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        Reply(CS_CMD_TYPE.CS_CMD_TASK, tasks);

        PvpManagerSystem.iPointID = Stage;
        CSSvrPkgBody start = Body(CS_CMD_TYPE.CS_CMD_ROOM_START);
        start.stRoomStart.ullPlayerAIGID = MateGid;
        Reply(CS_CMD_TYPE.CS_CMD_ROOM_START, start);
        EngineLoop.Run(90);
        Assert.True(PointsSystem.IsPvpPoint);
        ApolloLoopback.Sent.Clear();
    }

    // A key frame packet (cmd 333) holding the given frames.
    private static void Frames(params CSKeyFramePkg[] frames)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME);
        body.stKeyFrame.iPkgCount = frames.Length;
        frames.CopyTo(body.stKeyFrame.astFramePkgs, 0);
        Reply(CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME, body);
        EngineLoop.Run(2);
    }

    private static CSKeyFramePkg Frame(int cmd)
    {
        CSKeyFramePkg frame = new CSKeyFramePkg();
        frame.iCmd = cmd;
        frame.stFramePkg.construct(cmd);
        return frame;
    }

    // Frame 200: the server creates an object (1 player tank, 2 enemy tank) at (x, z).
    private static CSKeyFramePkg Create(int objId, int type, ulong gid, float x, float z, int key = 0)
    {
        CSKeyFramePkg frame = Frame(200);
        CSObjCreate obj = frame.stFramePkg.stCSObjCreatePkg;
        obj.iObjID = objId;
        obj.iObjType = type;
        obj.iResID = 2001;
        obj.iReserveValue1 = key;
        obj.ullPlayerGID = gid;
        obj.stPos.fPosX = x;
        obj.stPos.fPosZ = z;
        return frame;
    }

    // Frame 203: an object loses hp; map items are found by position, tanks by object id.
    private static CSKeyFramePkg Hurt(GAMEOBJ_TYPE type, float lost, int objId = 0, float x = 0, float z = 0)
    {
        CSKeyFramePkg frame = Frame(203);
        ObjHurtInfo hurt = frame.stFramePkg.stCSObjGetHurtPkg;
        hurt.iObjType = (int)type;
        hurt.stSearchKey.construct((long)type);
        hurt.fHpLost = lost;
        if (type == GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK) hurt.stSearchKey.stPlayerTankSearchKey.iObjID = objId;
        if (type == GAMEOBJ_TYPE.OBJTYPE_MAPITEM)
        {
            hurt.stSearchKey.stMapItemSearchKey.stPos.fPosX = x;
            hurt.stSearchKey.stMapItemSearchKey.stPos.fPosZ = z;
        }
        return frame;
    }

    // Both players' tanks, created by the server's frames: ours (object 1) and the mate's (object 2).
    private static (GameObject self, GameObject mate) CreatePlayers()
    {
        Frames(Create(1, 1, CPlayerSystem.instance.playerGid, -4, -9), Create(2, 1, MateGid, 4, -9));
        EngineLoop.Run(75);     // 2.5 s: both tanks are built
        GameObject self = PlayerTankCreate.instance.SelfTank;
        return (self, PlayerTankCreate.instance.Players.Single(t => t != self));
    }

    // Frame 201: the server destroys an object.
    private static CSKeyFramePkg Destroy(int objId, int type)
    {
        CSKeyFramePkg frame = Frame(201);
        frame.stFramePkg.stCSObjDestroyPkg.iObjID = objId;
        frame.stFramePkg.stCSObjDestroyPkg.iObjType = type;
        return frame;
    }

    // A brick wall of 10 hp on the map's grid at (x, z).
    private static MapTileHealth Wall(float x, float z)
    {
        GameObject go = new GameObject("Wall");
        go.SetActive(false);
        go.tag = "Wall";
        go.transform.position = new Vector3(x, 0, z);
        MapTileHealth health = go.AddComponent<MapTileHealth>();
        health.Life = 10;
        go.SetActive(true);
        GRIDPOS grid = MapData.Instance.GetGridWithPos(x, z);
        MapData.Instance.SetGameObject2Grid(grid.Row, grid.Col, go);
        return health;
    }

    // The server asks for the recorded items (250); the one record the client answers with.
    private static (float x, float z, float hp) SyncRecords()
    {
        CSSvrPkgBody req = Body(CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC);
        req.stReqGameDataSync.ullFromPlayerGID = MateGid;
        Reply(CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC, req);
        EngineLoop.Run(2);
        CSGameDataSync sent = Sent().stBody.stGameDataSync;
        Assert.Equal(MateGid, sent.ullToPlayerGID);
        Assert.Equal(1, sent.stMapItem.iItemCount);
        MapItem item = sent.stMapItem.astItemList[0];
        return (item.stPos.fPosX, item.stPos.fPosZ, item.fCurHp);
    }

    // In the room's stage the server creates both tanks; the mate's moves by its frame and ours is
    // hurt by one: the battle statistics are there for them (the player's hp is recorded).
    [Fact]
    public void PvpStageTanksMoveAndAreHurt()
    {
        EnterPvpStage();
        var (self, mate) = CreatePlayers();
        TankBase selfBase = self.GetComponent<TankBase>();
        selfBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 100;     // a signed-in player's tank

        CSKeyFramePkg move = Frame(210);
        move.stFramePkg.stCSMovePkg.iObjID = 2;
        move.stFramePkg.stCSMovePkg.fSpeed = 3;
        move.stFramePkg.stCSMovePkg.stFromPos.fPosX = 4;
        move.stFramePkg.stCSMovePkg.stFromPos.fPosZ = -7;
        move.stFramePkg.stCSMovePkg.stToPos.fPosZ = 1;
        Frames(move, Hurt(GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK, 10, 1));

        Assert.Equal(new Vector3(4, 0, -7), mate.transform.position);
        Assert.Equal(90, selfBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP]);
        Assert.Equal(selfBase.iMaxLife, CGameSafe.instance.GetTank().iUserTankHP);
    }

    // A destroy frame (201) for the mate's tank and for an enemy: both leave their lists.
    [Fact]
    public void DestroyFrameRemovesTheTank()
    {
        EnterPvpStage();
        var (self, _) = CreatePlayers();
        EnemyTankCreate etc = EnemyTankCreate.instance;
        const int key = 10101000;
        Frames(Create(5, 2, MateGid, 0, 9, key));
        Assert.NotNull(etc.GetTankGO(key));

        Frames(Destroy(2, 1), Destroy(5, 2));

        Assert.Equal(new[] { self }, PlayerTankCreate.instance.Players);
        Assert.Null(etc.GetTankGO(key));
    }

    // A wall's hurt frame lands on the wall and is recorded: the server's sync request (250)
    // for a late joiner gets it. The master's sync (251) of one item sets that wall's hp and
    // gives one record; the wall at the map's centre stays.
    [Fact]
    public void HurtWallIsRecordedAndASyncOfOneItemGivesOneRecord()
    {
        EnterPvpStage();
        MapTileHealth wall = Wall(3, 5);
        MapTileHealth centre = Wall(0, 0);

        Frames(Hurt(GAMEOBJ_TYPE.OBJTYPE_MAPITEM, 4, x: 3, z: 5));

        Assert.Equal(6, wall.CurLife);
        Assert.Equal((3f, 5f, 6f), SyncRecords());

        CSSvrPkgBody sync = Body(CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC);
        sync.stGameDataSync.stMapItem.iItemCount = 1;
        MapItem item = sync.stGameDataSync.stMapItem.astItemList[0];
        item.stPos.fPosX = 3;
        item.stPos.fPosZ = 5;
        item.fCurHp = 2;
        Reply(CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC, sync);
        EngineLoop.Run(2);

        Assert.Equal(2, wall.CurLife);
        Assert.True(centre != null);
        Assert.Equal((3f, 5f, 2f), SyncRecords());
    }

    // Our tank fires by the server's shoot frame (211) and its shell hits a wall: the wall's hurt
    // goes to the server (CS_CMD_OBJ_GET_HURT, a map item found by its position), which sends
    // it back to every player as a hurt frame.
    [Fact]
    public void OwnShellHittingAWallSendsTheWallsHurt()
    {
        EnterPvpStage();
        AttrData attrs = CreatePlayers().self.GetComponent<TankBase>().AttrList;     // a signed-in player's tank
        attrs[BASE_ATTR_TYPE.ATTR_TANK_ATK] = 100;
        attrs[BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO] = 1000;
        attrs[BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO] = 1000;
        MapTileHealth wall = Wall(-4, -5);
        wall.gameObject.AddComponent<BoxCollider>();
        CSKeyFramePkg shoot = Frame(211);
        shoot.stFramePkg.stCSShootPkg.iObjID = 1;
        Frames(shoot);
        Hit shell = BattleFieldControl.FIRE_ROOT.GetComponentInChildren<Hit>();
        ApolloLoopback.Sent.Clear();

        shell.SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());

        CSCltPkg req;
        do req = Sent(); while ((CS_CMD_TYPE)req.stHead.nCmd != CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT);
        CSObjGetHurt hurt = req.stBody.stObjGetHurt;
        Assert.Equal((int)GAMEOBJ_TYPE.OBJTYPE_MAPITEM, hurt.iObjType);
        Assert.Equal((-4f, -5f), (hurt.stSearchKey.stMapItemSearchKey.stPos.fPosX, hurt.stSearchKey.stMapItemSearchKey.stPos.fPosZ));
        Assert.True(hurt.fHpLost > 0);
        Assert.Equal(10, wall.CurLife);
    }

    // A key frame holding a wall's hurt and then the mate's destroy: both are applied.
    [Fact]
    public void FramesAfterAWallsHurtInTheSameKeyFrameAreApplied()
    {
        EnterPvpStage();
        var (self, _) = CreatePlayers();
        MapTileHealth wall = Wall(3, 5);

        Frames(Hurt(GAMEOBJ_TYPE.OBJTYPE_MAPITEM, 4, x: 3, z: 5), Destroy(2, 1));

        Assert.Equal(6, wall.CurLife);
        Assert.Equal(new[] { self }, PlayerTankCreate.instance.Players);
    }
    // The steel arena (pass 8010101, map SteelArena1) and the fort (pass 9010101, map Fort1),
    // opened from the city by a player signed in with tanks 1001 and 1002.
    private const int ArenaStage = 8010101;
    private const int FortStage = 9010101;

    // The login scene's persistent objects, connected; the server's login reply (level 35, past
    // the guide's battles, stamina 100, tanks 1001, 1002, ...) and the task list.
    private static void SignIn(int tankCount = 2)
    {
        Connect();
        CSSvrPkgBody login = LoginPastGuide();
        login.stLogin.stRoleData.iLevel = 35;
        login.stLogin.stRoleData.wTili = 100;
        TankRoleListDataDB tanks = login.stLogin.stTankRoleList;
        tanks.iSelFightTankRoleID = 1001;
        tanks.wTankNum = (ushort)tankCount;
        for (int i = 0; i < tankCount; i++)
        {
            TankRoleDB tank = tanks.astTankList[i];
            tank.iID = 1001 + i;
            tank.nLevel = 1;
            tank.chRank = 1;
            tank.chStar = 1;
        }
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, login);
        EngineLoop.Run(100);
        CSSvrPkgBody tasks = Body(CS_CMD_TYPE.CS_CMD_TASK);
        tasks.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        tasks.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        Reply(CS_CMD_TYPE.CS_CMD_TASK, tasks);
        EngineLoop.Run(2);
        ApolloLoopback.Sent.Clear();
    }

    // The requests of that command the client wrote since the last look (the others are dropped).
    private static CSCltPkg[] Requests(CS_CMD_TYPE cmd)
    {
        var found = new System.Collections.Generic.List<CSCltPkg>();
        while (ApolloLoopback.Sent.Count > 0)
        {
            CSCltPkg pkg = Sent();
            if (pkg.stHead.nCmd == (short)cmd) found.Add(pkg);
        }
        return found.ToArray();
    }

    // A one-vs-N reply of the arena's home (CS_BATTLE_CMD_TYPE_ONEVSN).
    private static CSSvrPkgBody OneVsNReply(CS_ONEVSN_OP_TYPE op)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN;
        body.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN);
        body.stBattle.stBattleData.stOneVsN.bOpType = (byte)op;
        body.stBattle.stBattleData.stOneVsN.stData.construct((long)op);
        return body;
    }

    // The arena, opened from the city as its building does: it asks for its UI data, and the
    // server's (five challenges a day, none used) shows on its home.
    private static Transform OpenArena()
    {
        SignIn();
        Click("City/Building/SteelArena/mainscenebuilding09");
        EngineLoop.Run(2);
        Assert.Equal((byte)CS_ONEVSN_OP_TYPE.GET_UI_DATA, Requests(CS_CMD_TYPE.CS_CMD_BATTLE).Single().stBody.stBattle.stBattleData.stOneVsN.bOpType);
        CSSvrPkgBody ui = OneVsNReply(CS_ONEVSN_OP_TYPE.GET_UI_DATA);
        ui.stBattle.stBattleData.stOneVsN.stData.stBaseUIData.bTodayMaxCount = 5;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, ui);
        EngineLoop.Run(2);
        Transform arena = GameObject.Find("UI Root/Camera/SteelArena").transform;
        Assert.Equal("今日挑战次数0/5", arena.Find("LeftTimes").GetComponent<UILabel>().text);
        return arena;
    }

    // The arena's enter button opens the opponents' screen, which asks for the opponents; the
    // server's reply holds two, "Alpha" with tank 1001 (power 100) and "Bravo" with tank 1002
    // (power 300).
    private static Transform OpenArenaVs()
    {
        OpenArena().Find("EnterFight").gameObject.SendMessage("OnClick");
        EngineLoop.Run(1);
        Assert.Equal((byte)CS_ONEVSN_OP_TYPE.GET_FIGHTDATA, Requests(CS_CMD_TYPE.CS_CMD_BATTLE).Single().stBody.stBattle.stBattleData.stOneVsN.bOpType);
        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        reply.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.ONEVSN_INFO;
        reply.stBattle.stBattleData.construct((long)CS_BATTLE_OP_TYPE.ONEVSN_INFO);
        CSBattleOneVsNS oneVsN = reply.stBattle.stBattleData.stOneVsN;
        oneVsN.bOpType = (byte)CS_ONEVSN_OP_TYPE.GET_FIGHTDATA;
        oneVsN.stData.construct((long)CS_ONEVSN_OP_TYPE.GET_FIGHTDATA);
        OneVsNFightDataS fight = oneVsN.stData.stGetFightData;
        fight.iPassID = ArenaStage;
        fight.iEnemyCount = 2;
        string[] names = { "Alpha", "Bravo" };
        for (int i = 0; i < 2; i++)
        {
            TRankUserAttachInfo user = fight.astEnemyDataList[i].stUserInfo;
            System.Text.Encoding.UTF8.GetBytes(names[i]).CopyTo(user.szNickName, 0);
            user.stSelFightTank.iID = 1001 + i;
            user.stSelFightTank.bLevel = 1;
            user.stSelFightTank.bRank = 1;
            user.stSelFightTank.bStar = 1;
            user.stSelFightTank.dwBp = (uint)(100 + 200 * i);
        }
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(2);
        return GameObject.Find("UI Root/Camera/SteelVs").transform;
    }

    // The opponents' screen lists the server's two opponents, a card each with the name, and
    // their average power.
    [Fact]
    public void ArenaVsListsTheOpponentsAndTheirAveragePower()
    {
        Transform vs = OpenArenaVs();
        Transform grid = vs.Find("Scroll/Grid");
        Assert.Equal(new[] { "Alpha", "Bravo" }, grid.GetComponentsInChildren<AdversaryInfo>().Select(card => card.m_PlayerName.text));
        Assert.Equal("平均战力:200", vs.Find("AvrPower").GetComponent<UILabel>().text);
    }

    // The opponents' screen's Fight: the server's begin loads the arena's stage.
    private static void EnterArena()
    {
        OpenArenaVs().Find("Fight").gameObject.SendMessage("OnClick");
        Begin(ArenaStage);
        EngineLoop.Run(78);     // 2.6 s: the player's tank and the first batch are built
        Assert.Equal("SteelArena1", Application.loadedLevelName);
    }

    // The END report the client sent for the battle just over.
    private static CSBattleEndC EndReport()
    {
        while (true)
        {
            CSBattleC battle = Sent().stBody.stBattle;
            if (battle != null && battle.chOp == (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END)
                return battle.stBattleData.stBattleEnd;
        }
    }

    // The arena's two opponents come with their names on their plates; killing both (with damage
    // numbers) wins: 3 s later the result panel shows and the END report goes out, the server's reply puts its score
    // on the panel, and the confirm returns to the arena's menu.
    [Fact]
    public void ArenaOpponentsComeWithTheirNamesAndKillingBothWins()
    {
        EnterArena();
        GameObject[] enemies = EnemyTankCreate.instance.Enemies;
        Assert.Equal(new[] { 1001, 1002 }, enemies.Select(e => e.GetComponent<TankBase>().iTankResID));
        EngineLoop.Run(1);
        Transform plates = GameObject.Find("UI Root/Camera/FloatBarPanel").transform;
        foreach (string name in new[] { "Alpha", "Bravo" })
            Assert.Equal(name, plates.Find(name).GetComponent<UILabel>().text);

        string first = enemies[0].name;
        foreach (GameObject enemy in enemies)
            enemy.GetComponent<Health>().Hurt(99999);
        Assert.Equal("gd-", plates.Find("HudText-" + first).GetComponent<UIArtText>()._decors[0].spriteName);     // a damage number
        EngineLoop.Run(100);
        BattleResult result = BattleGUIControl.instance.endlessResultPanel.GetComponent<BattleResult>();
        Assert.True(result.gameObject.activeSelf);
        CSBattleEndC end = EndReport();
        Assert.Equal((uint)ArenaStage, end.dwPassID);
        Assert.Equal(1, end.chResult);

        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        reply.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END;
        reply.stBattle.stBattleData.construct((long)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_END);
        reply.stBattle.stBattleData.stBattleEnd.dwPassID = ArenaStage;
        reply.stBattle.stBattleData.stBattleEnd.chResult = 1;
        reply.stBattle.stBattleData.stBattleEnd.iScore = 150;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(2);
        Assert.Equal("150", result.totalScoreLab.text);

        result.transform.Find("Confirm").gameObject.SendMessage("OnClick");
        EngineLoop.Run(3);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(GUIControl.instance.GetUIInstance(GUIState.STEELARENA).activeSelf);
    }

    // The player's tank dies in the arena: 3 s later the result panel shows and the END report
    // goes out, a loss.
    [Fact]
    public void ArenaPlayersDeathLosesWithAnEndReport()
    {
        EnterArena();

        PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(100);

        Assert.True(BattleGUIControl.instance.endlessResultPanel.activeSelf);
        CSBattleEndC end = EndReport();
        Assert.Equal((uint)ArenaStage, end.dwPassID);
        Assert.Equal(2, end.chResult);
    }

    // The arena's ranking button opens the bronze bracket's ranking (rank level 21), which asks
    // for its first page; the server's page of two shows a row each: rank, name, score, level.
    [Fact]
    public void ArenaRankingShowsTheBracketsRows()
    {
        OpenArena().Find("Ranking").gameObject.SendMessage("OnClick");
        EngineLoop.Run(1);
        CSGetTopRankC asked = Requests(CS_CMD_TYPE.CS_CMD_TOP_RANK).Select(p => p.stBody.stTopRank).Single(r => r.chChoice == 0);
        Assert.Equal((21, 1), (asked.stTopRank.chScoreType, asked.stTopRank.nNextPage));

        CSSvrPkgBody reply = Body(CS_CMD_TYPE.CS_CMD_TOP_RANK);
        reply.stTopRank.chOperation = asked.chOperation;
        CSGetTopRankRes page = reply.stTopRank.stData;
        page.chScoreType = 21;
        page.nCurrentPage = 1;
        page.nRankNum = page.nPerPage = 2;
        string[] names = { "Alpha", "Bravo" };
        for (int i = 0; i < 2; i++)
        {
            page.astUserRankInfo[i].iRank = i + 1;
            page.astUserRankInfo[i].iValue = 900 - 100 * i;
            page.astUserRankInfo[i].stUserInfo.bLevel = (byte)(30 - i);
            System.Text.Encoding.UTF8.GetBytes(names[i]).CopyTo(page.astUserRankInfo[i].stUserInfo.szNickName, 0);
        }
        Reply(CS_CMD_TYPE.CS_CMD_TOP_RANK, reply);
        EngineLoop.Run(2);
        Transform ranking = GameObject.Find("UI Root/Camera/SteelRanking").transform;
        Assert.Equal("青铜", ranking.Find("Desc").GetComponent<UILabel>().text);
        Assert.Equal(new[] { "1 Alpha 900 Lv30", "2 Bravo 800 Lv29" }, ranking.Find("Scroll/Grid").GetComponentsInChildren<TopRankItem>()
            .Select(r => r.RankLab.text + " " + r.NameLab.text + " " + r.ScoreLab.text + " " + r.LevelLab.text));
    }

    // The arena's score button opens the own scores of the bronze bracket: it asks for them
    // (bracket 1) with the empty list's tip shown; the server's two scores replace the tip with a
    // row each: place, clear time, score.
    [Fact]
    public void ArenaScoreListsTheOwnScores()
    {
        OpenArena().Find("MyScoreBtn").gameObject.SendMessage("OnClick");
        EngineLoop.Run(1);
        CSBattleOneVsNC asked = Requests(CS_CMD_TYPE.CS_CMD_BATTLE).Single().stBody.stBattle.stBattleData.stOneVsN;
        Assert.Equal((byte)CS_ONEVSN_OP_TYPE.GET_RANK_SCORE, asked.bOpType);
        Assert.Equal(1, asked.stData.stGetRankScore.bRankType);
        Transform score = GameObject.Find("UI Root/Camera/SteelScore").transform;
        Assert.True(score.Find("NullTip").gameObject.activeSelf);

        CSSvrPkgBody reply = OneVsNReply(CS_ONEVSN_OP_TYPE.GET_RANK_SCORE);
        OneVsNRankScoreList list = reply.stBattle.stBattleData.stOneVsN.stData.stGetRankScore.stRankScoreList;
        list.bRankID = 1;
        list.bCount = 2;
        list.astScoreList[0].wTime = 95;
        list.astScoreList[0].iValue = 300;
        list.astScoreList[1].wTime = 120;
        list.astScoreList[1].iValue = 250;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, reply);
        EngineLoop.Run(2);
        Assert.False(score.Find("NullTip").gameObject.activeSelf);
        Assert.Equal(new[] { "01  通关时长     95秒 300", "02  通关时长     120秒 250" }, score.Find("Scroll/Grid").GetComponentsInChildren<SteelScoreItem>()
            .Select(r => r.m_TimeDesc.text + " " + r.m_Score.text));
    }

    // A battle command of the fort (BATTLE_OP_FORT) from the server.
    private static CSSvrPkgBody FortReply(FORT_OP_TYPE op)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)BATTLE_OP_TYPE.BATTLE_OP_FORT;
        body.stBattle.stBattleData.construct((long)BATTLE_OP_TYPE.BATTLE_OP_FORT);
        body.stBattle.stBattleData.stFort.bOpType = (byte)op;
        body.stBattle.stBattleData.stFort.stFortData.construct((long)op);
        return body;
    }

    // The fort, opened from the city as its building does, asks for its stage data; the server's
    // data (pass 9010101, filled further by the caller) draws its map.
    private static Transform OpenFort(System.Action<FortFightDataS> fill)
    {
        Click("City/Building/Fort/mainscenebuilding07");
        EngineLoop.Run(2);
        Assert.Equal((byte)FORT_OP_TYPE.FORT_GET_DATA, Requests(CS_CMD_TYPE.CS_CMD_BATTLE).Single().stBody.stBattle.stBattleData.stFort.bOpType);
        CSSvrPkgBody data = FortReply(FORT_OP_TYPE.FORT_GET_DATA);
        FortFightDataS fort = data.stBattle.stBattleData.stFort.stFortData.stGetFightData;
        fort.iPassID = FortStage;
        fill(fort);
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, data);
        EngineLoop.Run(2);
        return GameObject.Find("UI Root/Camera/Fort").transform;
    }

    // The fort's map from the server's data at the second stage: the first stage passed, the
    // second current with the fight mark over it, the third locked; the first chest opened, the
    // second closed, the third hidden. A click on the passed stage says so.
    [Fact]
    public void FortMapDrawsItsStagesAndChests()
    {
        SignIn();
        Transform root = OpenFort(fort => fort.bProgress = 1).Find("Scroll/Root");
        string Shown(string cell, params string[] marks) => marks.Single(m => root.Find(cell + "/" + m).gameObject.activeSelf);
        Assert.Equal(new[] { "Done", "Now", "Locked" }, new[] { 1, 2, 3 }.Select(i => Shown("Fort" + i, "Done", "Now", "Locked")));
        Assert.Equal(root.Find("Fort2").localPosition + new Vector3(0, 70, 0), root.Find("CurFight").localPosition);
        Assert.Equal(new[] { "Opened", "Closed" }, new[] { 1, 2 }.Select(i => Shown("FortAwardBoxItem" + i, "Opened", "Closed")));
        Assert.False(root.Find("FortAwardBoxItem3").gameObject.activeSelf);

        root.Find("Fort1").gameObject.SendMessage("OnClick");
        Assert.Equal("您已经打过这一关啦", SysNotice.instance.ContentLab.text);
    }

    // The current stage's click shows the enemy's page, whose "Next" opens the lineup.
    private static Transform OpenFortTeamConfig(Transform fort)
    {
        fort.Find("Scroll/Root/Fort1").gameObject.SendMessage("OnClick");
        fort.Find("Desc/Next").gameObject.SendMessage("OnClick");
        EngineLoop.Run(1);
        return GameObject.Find("UI Root/Camera/FortTeamConfig").transform;
    }

    // The lineup of a player with seven tanks: six picked in turn fill the fighting row, the
    // seventh is refused; a click in the fighting row takes its tank out.
    [Fact]
    public void FortLineupTakesSixTanksAndRefusesTheSeventh()
    {
        SignIn(7);
        Transform config = OpenFortTeamConfig(OpenFort(fort => { }));
        FortTeamSelectItem[] tanks = config.Find("SelectGrid").GetComponentsInChildren<FortTeamSelectItem>();
        Assert.Equal(7, tanks.Length);
        foreach (FortTeamSelectItem tank in tanks)
            tank.SendMessage("OnClick");
        Assert.Equal("当前出战坦克已满", SysNotice.instance.ContentLab.text);
        FortTeamFightItem[] Fighting() => config.Find("FightGrid").GetComponentsInChildren<FortTeamFightItem>();
        Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005, 1006 }, Fighting().Select(t => t.m_iTankID));
        Assert.True(tanks[0].FightStatusGo.activeSelf);

        Fighting()[0].SendMessage("OnClick");
        Assert.Equal(new[] { 1002, 1003, 1004, 1005, 1006 }, Fighting().Select(t => t.m_iTankID));
        Assert.False(tanks[0].FightStatusGo.activeSelf);
    }

    // The fort's stage data (the team 1001 and 1002, the commander's tanks 1001 and 1002); the
    // lineup's "Challenge" asks to start with the team, and the server's answer to that asks for
    // the stage, whose begin loads the fort's map.
    private static void EnterFort()
    {
        SignIn();
        Transform config = OpenFortTeamConfig(OpenFort(fort =>
        {
            fort.bSelectTankNum = 2;
            fort.SelectTanIDList = new[] { 1001, 1002 };
            fort.stEnemyData.wTankNum = 2;
            for (int i = 0; i < 2; i++)
            {
                fort.stEnemyData.astTankList[i].iID = 1001 + i;
                fort.stEnemyData.astTankList[i].nLevel = 1;
            }
        }));
        config.Find("Challenge").gameObject.SendMessage("OnClick");
        FortSelectTankC team = Requests(CS_CMD_TYPE.CS_CMD_BATTLE).Single().stBody.stBattle.stBattleData.stFort.stFortData.stSelectTankFight;
        Assert.Equal(new[] { 1001, 1002 }, team.TankIDList.Take(team.bTankFightForFortNum));
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, FortReply(FORT_OP_TYPE.FORT_OP_START));
        EngineLoop.Run(2);
        Begin(FortStage);
        EngineLoop.Run(78);     // 2.6 s: the player's tank and the first batch are built
        Assert.Equal("Fort1", Application.loadedLevelName);
    }

    // In the fort the first tank (1001) dies: the relay opens and its continue sends the next
    // tank (1002) on; the stage's four enemies, the commander's two among them, killed: the stage
    // is won, and the END report gives tank 1001 as dead.
    [Fact]
    public void FortRelaySendsTheNextTankOnAndKillingAllEnemiesWins()
    {
        EnterFort();
        PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(2);
        FortRelayUI relay = FortRelayUI.instance;
        Assert.True(relay.gameObject.activeSelf);
        Assert.Equal("1", relay.LeftNumLab.text);

        relay.transform.Find("Continue").gameObject.SendMessage("OnClick");
        EngineLoop.Run(75);
        Assert.Equal(1002, CFortSystem.instance.m_iSelFightTankID);
        Assert.NotNull(PlayerTankCreate.instance.SelfTank);

        var killed = new System.Collections.Generic.List<int>();
        for (int batch = 0; batch < 2; batch++)
        {
            foreach (GameObject enemy in EnemyTankCreate.instance.Enemies)
            {
                killed.Add(enemy.GetComponent<TankBase>().iTankResID);
                enemy.GetComponent<Health>().Hurt(99999);
            }
            EngineLoop.Run(120);
        }
        killed.Sort();
        Assert.Equal(new[] { 1001, 1002, 2001, 2001 }, killed);
        CSBattleEndC end = EndReport();
        Assert.Equal((uint)FortStage, end.dwPassID);
        Assert.Equal(1, end.chResult);
        Assert.Equal(1, end.stEndData.stFortMode.iDieTankNum);
        Assert.Equal(1001, end.stEndData.stFortMode.DieTankID[0]);
    }

    // In the fort the first tank (1001) dies: the relay names the team's tanks, the dead one
    // darkened; a click on it leaves the choice and the select mark on 1002, a click on 1002 picks
    // it; Exit loses the battle: the END report goes out, and the fail panel's return button goes
    // back to the fort in the city.
    [Fact]
    public void FortRelayNamesTheTeamPicksOnlyLivingTanksAndExitLoses()
    {
        EnterFort();
        PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(99999);
        EngineLoop.Run(2);
        FortRelayUI relay = FortRelayUI.instance;
        FortTeamFightItem[] slots = relay.GetComponentsInChildren<FortTeamFightItem>();
        Assert.Equal(new[] { "[AAC9CD]猎豹[-]", "[AAC9CD]虎式[-]" }, slots.Select(s => s.NameLab.text));
        Assert.Equal(Color.black, slots[0].Icon.color);

        slots[0].SendMessage("OnClick");
        Assert.Equal(1002, CFortSystem.instance.m_iSelFightTankID);
        Assert.Equal(slots[1].transform.position, relay.SelectEff.transform.position);
        slots[1].SendMessage("OnClick");
        Assert.Equal(1002, CFortSystem.instance.m_iSelFightTankID);
        Assert.Equal(slots[1].transform.position, relay.SelectEff.transform.position);

        relay.transform.Find("Exit").gameObject.SendMessage("OnClick");
        EngineLoop.Run(100);
        Assert.False(relay.gameObject.activeSelf);
        CSBattleEndC end = EndReport();
        Assert.Equal((uint)FortStage, end.dwPassID);
        Assert.Equal(2, end.chResult);

        GameObject.Find("BattleFail").transform.Find("StageDescBackBtn").SendMessage("OnClick");
        EngineLoop.Run(5);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("UI Root/Camera/Fort"));
    }
}
