using System;
using System.Reflection;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;

// Tank roles, their arms and soldiers (raiders): the main city's panels, the requests they send
// and what the server's replies change.
public class TankRoleTests
{
    private static CSCltPkg Sent()
    {
        byte[] data = ApolloLoopback.Sent.Dequeue();
        CSCltPkg pkg = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref rb, CSCltPkg.CURRVERSION));
        return pkg;
    }

    // The next request of the given command (heartbeats and the like are passed over).
    private static CSCltPkg Sent(CS_CMD_TYPE cmd)
    {
        while (ApolloLoopback.Sent.Count > 0)
        {
            CSCltPkg pkg = Sent();
            if ((CS_CMD_TYPE)pkg.stHead.nCmd == cmd) return pkg;
        }
        throw new Xunit.Sdk.XunitException("no " + cmd + " request was sent");
    }

    private static void Reply(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        CSSvrPkg pkg = new CSSvrPkg();
        pkg.stHead.nCmd = (short)cmd;
        pkg.stHead.dwVersion = CSSvrPkg.CURRVERSION;
        pkg.stBody = body;
        byte[] buf = new byte[200000];
        int len = 0;
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.pack(ref buf, buf.Length, ref len, CSSvrPkg.CURRVERSION));
        ApolloLoopback.ToClient.Enqueue(buf[..len]);
        EngineLoop.Step(0.02f);
    }

    private static CSSvrPkgBody Body(CS_CMD_TYPE cmd)
    {
        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)cmd);
        return body;
    }

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.layer = 8;
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    private static GameObject Prefab(string path, Action<GameObject> fill)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.layer = 8;
        go.SetActive(false);
        fill(go);
        Resources.Register(path, go);
        return go;
    }

    // Tank 1001 (level 3, rank 1, star 1) is owned and fighting, with its first arm 100101 at
    // level 2; the bag holds 10 of item 30002, the card that unlocks tank 1002.
    private static TankRoleDB Tank(int id, short level)
    {
        TankRoleDB tank = new TankRoleDB();
        tank.iID = id;
        tank.nLevel = level;
        tank.chRank = 1;
        tank.chStar = 1;
        tank.iXp = 5;
        return tank;
    }

    // The start as the host plays it, then the server's login reply for a player past the guide
    // who owns tank 1001; the main city is loaded.
    private static void Login()
    {
        EngineLoop.Reset();
        ApolloLoopback.Clear();
        Root.m_hasByLoaded = false;
        Messenger._inited = false;
        typeof(GuideSystem.GuideStepInfo).GetField("Counter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Program.Play(line => { });
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Sent().stHead.nCmd);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_LOGIN);
        RoleData role = body.stLogin.stRoleData;
        role.iLevel = 20;
        role.iGold = 5000;
        role.iRank = 1;
        TaskPermanence finished = body.stLogin.stTask.stTaskPermanence;
        finished.wUsedByteNum = 800;
        for (int id = 5000; id < 5500; id++)
            finished.szCommonTaskFinishRecord[id / 8] |= unchecked((sbyte)(0x80 >> (id % 8)));
        TankRoleListDataDB tanks = body.stLogin.stTankRoleList;
        tanks.iSelFightTankRoleID = 1001;
        tanks.wTankNum = 1;
        tanks.astTankList[0] = Tank(1001, 3);
        tanks.astTankList[0].astArm[0].iID = 100101;
        tanks.astTankList[0].astArm[0].chLevel = 2;
        tanks.astTankList[0].astArm[0].chRank = 1;
        body.stLogin.stBag.wItemNum = 1;
        body.stLogin.stBag.astItemList[0].iID = 30002;
        body.stLogin.stBag.astItemList[0].wNum = 10;
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
        Assert.Equal("MainScene", Application.loadedLevelName);

        Prefab("Prefabs/GUI/ObjectPrefabs/SysNotice", go => go.AddComponent<SysNotice>().ContentLab = Child<UILabel>(go, "Content"));
    }

    private static string Notice() => SysNotice.instance.ContentLab.text;

    // The tank panel: the owned tank's page and the locked tank's page.
    private static void RegisterTankRolePrefab()
    {
        Prefab("Prefabs/GUI/TankRole/Panel - TankRole", go =>
        {
            TankRoleMainUI main = go.AddComponent<TankRoleMainUI>();
            TankRoleActivedPanel owned = Child<TankRoleActivedPanel>(go, "Actived");
            owned.lvLab = Child<UILabel>(owned.gameObject, "Level");
            owned.nameLab = Child<UILabel>(owned.gameObject, "Name");
            owned.fightPowerLab = Child<UILabel>(owned.gameObject, "FightPower");
            owned.fightBtn = Child<UIButton>(owned.gameObject, "FightBtn").gameObject;
            owned.fightStatus = Child<UISprite>(owned.gameObject, "Fighting").gameObject;
            main.activedPanel = owned;
            TankRoleUnActivePanel locked = Child<TankRoleUnActivePanel>(go, "UnActive");
            locked.nameLab = Child<UILabel>(locked.gameObject, "Name");
            locked.activeBtn = Child<UIButton>(locked.gameObject, "ActiveBtn").gameObject;
            locked.activeDesc = Child<UILabel>(locked.gameObject, "ActiveDesc").gameObject;
            locked.progressBar = Child<UISlider>(locked.gameObject, "Progress").gameObject;
            Child<UILabel>(locked.progressBar, "Label");
            main.unActivePanel = locked;
        });
    }

    // The tank institute in the city opens the tank panel on the fighting tank; the next tank is
    // locked and its card count is enough, so its unlock button sends the unlock request, and the
    // server's reply adds it to the roster and shows its page. Making it the fighting tank moves
    // the fighting mark to it.
    [Fact]
    public void TankInstituteUnlocksTheNextTankAndSetsItFighting()
    {
        Login();
        RegisterTankRolePrefab();

        GameObject.Find("City").GetComponent<MainScrollScene>().OnClickTankRole();
        EngineLoop.Step(0.02f);

        TankRoleMainUI ui = TankRoleMainUI.instance;
        Assert.True(ui.activedPanel.gameObject.activeSelf);
        Assert.Equal("Lv 3", ui.activedPanel.lvLab.text);
        Assert.True(ui.activedPanel.fightStatus.activeSelf);
        Assert.False(ui.activedPanel.fightBtn.activeSelf);

        ui.OnClickTankRoleRightBtn();
        Assert.False(ui.activedPanel.gameObject.activeSelf);
        Assert.Equal("虎式", ui.unActivePanel.nameLab.text);
        Assert.Equal("10/10", ui.unActivePanel.progressBar.GetComponentInChildren<UILabel>().text);
        Assert.True(ui.unActivePanel.activeBtn.activeSelf);

        ui.unActivePanel.OnClickTankRoleActiveBtn();
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        Assert.Equal((sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE, req.stBody.stTankRole.chOp);
        Assert.Equal(1002, req.stBody.stTankRole.stTankRoleOpData.iTankID);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        body.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE;
        body.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE);
        body.stTankRole.stItemOpData.stActive.bSource = (byte)DECOMPOSE_SOURCE.DECOMPOSE_SOURCE_ACTIVE;
        body.stTankRole.stItemOpData.stActive.stActivedTankRole = Tank(1002, 1);
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, body);

        Assert.NotNull(CTankRoleSystem.instance.GetTankRoleInfoByID(1002));
        Assert.True(ui.activedPanel.gameObject.activeSelf);
        Assert.Equal("Lv 1", ui.activedPanel.lvLab.text);
        Assert.True(ui.activedPanel.fightBtn.activeSelf);

        ui.activedPanel.OnClickFightBtn();
        req = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        Assert.Equal((sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT, req.stBody.stTankRole.chOp);
        Assert.Equal(1002, req.stBody.stTankRole.stTankRoleOpData.iSelFightTankID);

        body = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        body.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT;
        body.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT);
        body.stTankRole.stItemOpData.iSelFightTankID = 1002;
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, body);

        Assert.Equal(1002, CTankRoleSystem.instance.FightTankRoleID);
        Assert.True(ui.activedPanel.fightStatus.activeSelf);
        Assert.False(ui.activedPanel.fightBtn.activeSelf);
    }
}
