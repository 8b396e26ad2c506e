using System.Collections.Generic;
using System.Linq;
using Apollo;
using UnityEngine;
using Xunit;

public class StartTests
{
    // The start as the host does it: the login scene's objects, the player's two clicks, and what
    // the game ends in: its systems in CGameRoot's order, the tables loaded, the login request sent.
    [Fact]
    public void StartBuildsSystemsLoadsTablesAndSendsLoginRequest()
    {
        EngineLoop.Reset();
        ApolloLoopback.Clear();
        Root.m_hasByLoaded = false;
        Messenger._inited = false;
        var lines = new List<string>();

        Program.Play(lines.Add);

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
}
