using System.Collections.Generic;
using System.Linq;
using Apollo;
using cs;
using UnityEngine;
using Xunit;
using static Server;

public class StartTests
{
    // The start as the host does it: the logo, the version check, the login scene's objects, the
    // player's two clicks, and what the game ends in: its systems in CGameRoot's order, the tables
    // loaded, the version shipped on the login panel, the login request sent.
    [Fact]
    public void StartBuildsSystemsLoadsTablesAndSendsLoginRequest()
    {
        Reset();
        var lines = new List<string>();

        Program.Play(lines.Add);

        Assert.Equal(new[] { "scene Logo", "scene VerUpdate", "scene login" }, lines.Where(l => l.StartsWith("scene ")));
        Assert.Contains("version label: Ver:0.0.0.1", lines);
        var systems = lines.Where(l => l.StartsWith("system ")).Select(l => l.Substring(7)).ToArray();
        Assert.Equal(new[] { "EventDispatcher", "NetworkSystem", "ResCtrlSystem", "CPlayerSystem", "CGameSafe",
            "GameRoomSystem", "PvpManagerSystem", "CTankRoleSystem", "CTankArmSystem", "CTaskSystem",
            "PvpSceneRecorderSystem", "CItemSystem", "CSkillSystem", "CSoldierSystem", "CTopRankSystem",
            "CTradeSystem", "GuideSystem", "CTimerSyncSystem", "CActivitySystem", "CFortSystem" }, systems);
        ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
        Assert.True(res.IsSysEnable);
        Assert.NotNull(res.resPassDesc.GetRecord(2010101));

        byte[] sent = Assert.Single(ApolloLoopback.Sent);
        var pkg = new cs.CSCltPkg();
        int used = 0;
        Assert.Equal(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref sent, sent.Length, ref used, 0));
        Assert.Equal((int)cs.CS_CMD_TYPE.CS_CMD_LOGIN, (int)pkg.stHead.nCmd);
        Assert.Equal("tcp://127.0.0.1:6641", ApolloLoopback.LastUrl);
    }

    // The server's answer to the login request sent last, for a player past the guide's battles:
    // the main city loads and the first heartbeat goes out.
    private static void ReplyLoginToMainCity()
    {
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Sent().stHead.nCmd);
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_LOGIN);
        TaskPermanence finished = body.stLogin.stTask.stTaskPermanence;
        finished.wUsedByteNum = 800;
        for (int id = 5000; id < 5500; id++)
            finished.szCommonTaskFinishRecord[id / 8] |= unchecked((sbyte)(0x80 >> (id % 8)));
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Equal(CS_CMD_TYPE.CS_CMD_HEARTBEAT, (CS_CMD_TYPE)Sent().stHead.nCmd);
        ApolloLoopback.Sent.Clear();   // the main city's own requests
    }

    private static void LoginToMainCity()
    {
        Reset();
        Program.Play(line => { });
        ReplyLoginToMainCity();
    }

    // The connection drops and a stage's begin request fails: the connector is rebuilt, the client
    // logs in again, and on the server's login reply the failed request goes out; heartbeats go on.
    [Fact]
    public void AfterADropTheReconnectResendsTheFailedRequestAndHeartbeatsRepeat()
    {
        LoginToMainCity();

        ApolloLoopback.Drop();
        PointsSystem.instance.SendEnterStageMsgByStageID(2010101);
        Assert.Empty(ApolloLoopback.Sent);
        EngineLoop.Run(100);
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Sent().stHead.nCmd);
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, Body(CS_CMD_TYPE.CS_CMD_LOGIN));
        EngineLoop.Step(0.02f);
        CSCltPkg resent = Sent();
        Assert.Equal(CS_CMD_TYPE.CS_CMD_BATTLE, (CS_CMD_TYPE)resent.stHead.nCmd);
        Assert.Equal(2010101u, resent.stBody.stBattle.stBattleData.stBattleBegin.dwPassID);

        EngineLoop.Run(2401);
        Assert.Equal(2, Sent().stBody.chHeartBeat);
        Assert.Empty(ApolloLoopback.Sent);
    }

    // Logging out in the main city goes back to the login scene; signing in again there, the player
    // opens the server list, picks the directory's other server from its group's list and starts:
    // the login request goes to that server, and its reply loads the main city once more (the game
    // loads "Login", finds the scene "login" and checks for that name).
    [Fact]
    public void LogoutThenANewSignInSendsTheLoginRequestAgain()
    {
        LoginToMainCity();

        GameManager.instance.Logout();
        EngineLoop.Run(10);
        Assert.Equal("login", Application.loadedLevelName);
        GameObject.Find("UI Root/Camera/Panel - Login/Platform/QQPlay").SendMessage("OnClick");
        EngineLoop.Run(10);
        Click("UI Root/Camera/Panel - Login/CurServerPart/SelectSvr");
        EngineLoop.Step(0.02f);
        SelectServerUI list = SelectServerUI.instance;
        Assert.Equal("Local server", list.m_LastLoginSvr.NameLab.text);   // the server logged in to last
        Click(list, "GroupGrid/GroupItem");
        Transform row = list.m_SvrListGrid.transform.GetChild(0);
        Assert.Equal("Local server 2", row.GetComponent<ServerItem>().NameLab.text);
        row.gameObject.SendMessage("OnSelect", true);   // NGUI selects the row it clicks
        Assert.False(list.gameObject.activeSelf);
        Assert.Equal("Local server 2", GameObject.Find("UI Root/Camera/Panel - Login/CurServerPart/Name").GetComponent<UILabel>().text);
        GameObject.Find("UI Root/Camera/Panel - Login/CurServerPart/Start").SendMessage("OnClick");
        EngineLoop.Run(60);
        Assert.Equal("tcp://127.0.0.1:6642", ApolloLoopback.LastUrl);
        ReplyLoginToMainCity();
    }
}
