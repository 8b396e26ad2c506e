using System.Reflection;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;

// The game's server is not rebuilt: tests play its part on the loopback connector, with packets
// packed and unpacked by the game's own protocol classes.
internal static class Server
{
    // A reply packed with the game's classes and queued where NetworkSystem reads it on its next update.
    public static void Reply(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        CSSvrPkg pkg = new CSSvrPkg();
        pkg.stHead.nCmd = (short)cmd;
        pkg.stHead.dwVersion = CSSvrPkg.CURRVERSION;
        pkg.stBody = body;
        byte[] buf = new byte[200000];
        int len = 0;
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.pack(ref buf, buf.Length, ref len, CSSvrPkg.CURRVERSION));
        ApolloLoopback.ToClient.Enqueue(buf[..len]);
    }

    // A reply body with the member of that command selected.
    public static CSSvrPkgBody Body(CS_CMD_TYPE cmd)
    {
        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)cmd);
        return body;
    }

    // The next request the client wrote.
    public static CSCltPkg Sent()
    {
        byte[] data = ApolloLoopback.Sent.Dequeue();
        CSCltPkg pkg = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref rb, CSCltPkg.CURRVERSION));
        return pkg;
    }

    // The engine, the connector and the game's process-wide state as at a fresh start.
    public static void Reset()
    {
        EngineLoop.Reset();
        ApolloLoopback.Clear();
        Root.m_hasByLoaded = false;
        Messenger._inited = false;
        ZalviniaController.m_IsLoaded = false;
        // Guide steps number themselves from a static counter, right for the first GuideSystem a
        // process builds (the game builds one); each test builds another.
        typeof(GuideSystem.GuideStepInfo).GetField("Counter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
    }

    // A player's click on the object at this path in the scene (a city building, a panel's button),
    // or at this path under a panel.
    public static void Click(string path) => GameObject.Find(path).SendMessage("OnClick");
    public static void Click(Component panel, string path) => panel.transform.Find(path).gameObject.SendMessage("OnClick");

    // The server's begin reply for the stage asked for, which loads the stage's map.
    public static void Begin(int stage)
    {
        CSSvrPkgBody begin = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        begin.stBattle.chOp = (sbyte)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN;
        begin.stBattle.stBattleData.construct((long)CS_BATTLE_OP_TYPE.CS_BATTLE_OP_BEGIN);
        begin.stBattle.stBattleData.stBattleBegin.iPassID = stage;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, begin);
    }

    // The host's login scene with its persistent objects, connected to the loopback server.
    public static void Connect()
    {
        Reset();
        Scenes.Register();
        Application.LoadLevel("login");
        EngineLoop.Run(2);
        var para = new TalkerInitPara { enc = ApolloEncryptMethod.None, keyMaking = ApolloKeyMaking.None, url = "tcp://127.0.0.1:6641" };
        Assert.True((CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem).StartConnection(para));
        EngineLoop.Run(60);
    }

    // The server's login reply for a level 20 player past the guide's battles (tasks 5000-5499 done).
    public static CSSvrPkgBody LoginPastGuide()
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_LOGIN);
        body.stLogin.stRoleData.iLevel = 20;
        TaskPermanence finished = body.stLogin.stTask.stTaskPermanence;
        finished.wUsedByteNum = 800;
        for (int id = 5000; id < 5500; id++)
            finished.szCommonTaskFinishRecord[id / 8] |= unchecked((sbyte)(0x80 >> (id % 8)));
        return body;
    }
}
