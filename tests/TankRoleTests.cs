using System;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;
using static Server;

// Tank roles, their arms and soldiers (raiders): the main city's panels, the requests they send
// and what the server's replies change.
public class TankRoleTests
{

    // The next request of the given command (heartbeats and the like are passed over).
    private static CSCltPkg Sent(CS_CMD_TYPE cmd)
    {
        while (ApolloLoopback.Sent.Count > 0)
        {
            CSCltPkg pkg = Server.Sent();
            if ((CS_CMD_TYPE)pkg.stHead.nCmd == cmd) return pkg;
        }
        throw new Xunit.Sdk.XunitException("no " + cmd + " request was sent");
    }

    private static void Reply(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        Server.Reply(cmd, body);
        EngineLoop.Step(0.02f);
    }

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.layer = Scenes.GuiLayer;
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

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
    // (level 20, 5000 gold); the main city is loaded. Tank 1001 (level 3, rank 1, star 1, xp 5) is
    // owned and fighting, with its first arm 10011 at level 2 and soldier 7002 (level, rank and
    // star 1) in its gunner seat. The bag holds 10 of item 30002, the card that unlocks tank 1002,
    // 10 of the rank-up material 30010 (10 needed at rank 1), 5 of the star-up material 30001 (20
    // needed), 5 of the arm level-up material 30020 and 3 of the arm rank-up material 30021.
    private static void Login()
    {
        Reset();
        Program.Play(line => { });
        Assert.Equal(CS_CMD_TYPE.CS_CMD_LOGIN, (CS_CMD_TYPE)Server.Sent().stHead.nCmd);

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
        tanks.astTankList[0].astArm[0].iID = 10011;
        tanks.astTankList[0].astArm[0].chLevel = 2;
        tanks.astTankList[0].astArm[0].chRank = 1;
        tanks.astTankList[0].bRaiderNum = 1;
        RaiderDB soldier = tanks.astTankList[0].astRaiderList[0];
        soldier.iID = 7002;
        soldier.chRaiderRole = 1;
        soldier.nLevel = 1;
        soldier.chRank = 1;
        soldier.chStar = 1;
        int[,] bag = { { 30002, 10 }, { 30010, 10 }, { 30001, 5 }, { 30020, 5 }, { 30021, 3 } };
        body.stLogin.stBag.wItemNum = (ushort)bag.GetLength(0);
        for (int i = 0; i < bag.GetLength(0); i++)
        {
            body.stLogin.stBag.astItemList[i].iID = bag[i, 0];
            body.stLogin.stBag.astItemList[i].wNum = (ushort)bag[i, 1];
        }
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    private static string Notice() => SysNotice.instance.ContentLab.text;

    // The player's click on a button of the host's panel.

    // The tank institute in the city opens the tank panel on the fighting tank; the next tank is
    // locked and its card count is enough, so its unlock button sends the unlock request; a
    // refusal leaves it locked, and the server's success adds it to the roster and shows its page. Making it the fighting tank moves
    // the fighting mark to it.
    [Fact]
    public void TankInstituteUnlocksTheNextTankAndSetsItFighting()
    {
        Login();

        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);

        TankRoleMainUI ui = TankRoleMainUI.instance;
        Assert.True(ui.activedPanel.gameObject.activeSelf);
        Assert.Equal("Lv 3", ui.activedPanel.lvLab.text);
        Assert.True(ui.activedPanel.fightStatus.activeSelf);
        Assert.False(ui.activedPanel.fightBtn.activeSelf);

        Click(ui, "BkgFrame/RightBtn");
        Assert.False(ui.activedPanel.gameObject.activeSelf);
        Assert.Equal("虎式", ui.unActivePanel.nameLab.text);
        Assert.Equal("10/10", ui.unActivePanel.progressBar.GetComponentInChildren<UILabel>().text);
        Assert.True(ui.unActivePanel.activeBtn.activeSelf);

        ui.unActivePanel.activeBtn.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        Assert.Equal((sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE, req.stBody.stTankRole.chOp);
        Assert.Equal(1002, req.stBody.stTankRole.stTankRoleOpData.iTankID);

        CSSvrPkgBody refused = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        refused.stTankRole.wEno = 1;
        refused.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE;
        refused.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE);
        refused.stTankRole.stItemOpData.stActive.stActivedTankRole = Tank(1002, 1);
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, refused);
        Assert.Null(CTankRoleSystem.instance.GetTankRoleInfoByID(1002));
        Assert.True(ui.unActivePanel.gameObject.activeSelf);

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

        ui.activedPanel.fightBtn.SendMessage("OnClick");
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

    private static string FightPowerChange(UIAttrListEx list)
    {
        Transform power = list.transform.Find("FightPower");
        return power.Find("FromVal").GetComponent<UILabel>().text + "->" + power.Find("ToVal").GetComponent<UILabel>().text;
    }

    // The strengthen panel of the fighting tank: star-up is refused for want of material; rank-up
    // goes through the confirm box (its gold and material cost from tank_role_rank_cost_conf) to
    // the request from rank 1 to 2, and the server's reply raises the tank's rank and shows the
    // result panel with the fight power before and after. With the star material made up (20 of
    // 30001), star-up goes the same way to star 2 and its result panel.
    [Fact]
    public void RankUpGoesThroughTheConfirmBoxAndShowsTheNewFightPower()
    {
        Login();
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        TankRoleStrengthenPanel strong = TankRoleMainUI.instance.activedPanel.strongPanel;
        Assert.Equal("10/10", strong.rankProgBar.GetComponentInChildren<UILabel>().text);
        Assert.Equal("5/20", strong.starProgBar.GetComponentInChildren<UILabel>().text);

        strong.starBtn.SendMessage("OnClick");
        Assert.Equal("材料不足，无法升星", Notice());
        Assert.Null(TankRoleUpConfirmUI.instance);

        strong.rankBtn.SendMessage("OnClick");
        TankRoleUpConfirmUI confirm = TankRoleUpConfirmUI.instance;
        Assert.Equal("品质进化", confirm.titleLab.text);
        Assert.Equal("进化猎豹", confirm.msgInfoLab.text);
        Assert.Equal("2000", confirm.goldLab.text);
        Assert.EndsWith("*10", confirm.itemLab.text);
        Click(confirm, "Confirm");
        Assert.False(confirm.gameObject.activeSelf);
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        Assert.Equal((sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP, req.stBody.stTankRole.chOp);
        CSPowerUpC rankUp = req.stBody.stTankRole.stTankRoleOpData.stRankUp;
        Assert.Equal(new[] { 1001, 1, 2 }, new[] { rankUp.iTankRoleID, rankUp.nBeforeValue, rankUp.nTargetValue });

        PushItem(30001, 20);   // the star-up material, now enough
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        body.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP;
        body.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP);
        body.stTankRole.stItemOpData.stRankUp.iTankRoleID = 1001;
        body.stTankRole.stItemOpData.stRankUp.nBeforeValue = 1;
        body.stTankRole.stItemOpData.stRankUp.nTargetValue = 2;
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, body);

        Assert.Equal(2, CTankRoleSystem.instance.GetTankRoleInfoByID(1001).chRank);
        // level 3: 300 hp and 30 attack; rank 2 adds 50 hp (fight power: hp + attack / 8)
        Assert.Equal("303->353", FightPowerChange(TankRoleRankUpOkUI.instance.AttrList));
        Assert.Equal("10/15", strong.rankProgBar.GetComponentInChildren<UILabel>().text);

        GameObject stars = TankRoleMainUI.instance.activedPanel.starsGo;
        Assert.Equal(new[] { true, false }, new[] { StarLit(stars, 1), StarLit(stars, 2) });
        strong.starBtn.SendMessage("OnClick");
        Click(TankRoleUpConfirmUI.instance, "Confirm");
        CSPowerUpC starUp = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP).stBody.stTankRole.stTankRoleOpData.stStarUp;
        Assert.Equal(new[] { 1001, 1, 2 }, new[] { starUp.iTankRoleID, starUp.nBeforeValue, starUp.nTargetValue });
        body = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        body.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_STAR_UP;
        body.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_STAR_UP);
        body.stTankRole.stItemOpData.stStarUp.iTankRoleID = 1001;
        body.stTankRole.stItemOpData.stStarUp.nBeforeValue = 1;
        body.stTankRole.stItemOpData.stStarUp.nTargetValue = 2;
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, body);
        Assert.Equal(2, CTankRoleSystem.instance.GetTankRoleInfoByID(1001).chStar);
        Assert.True(TankRoleStarUpOkUI.instance.gameObject.activeSelf);
        Assert.Equal("353->383", FightPowerChange(TankRoleStarUpOkUI.instance.AttrList));
        TankRoleStarUpOkUI ok = TankRoleStarUpOkUI.instance;
        Assert.Equal(new[] { true, false, true, true, false }, new[] { StarLit(ok.OldStars.gameObject, 1),
            StarLit(ok.OldStars.gameObject, 2), StarLit(ok.NewStars.gameObject, 1), StarLit(ok.NewStars.gameObject, 2),
            StarLit(ok.NewStars.gameObject, 3) });
        Assert.Equal(new[] { true, true }, new[] { StarLit(stars, 1), StarLit(stars, 2) });
    }

    // Whether a star row's star N shows lit (its "Active" mark on).
    private static bool StarLit(GameObject stars, int n) => stars.transform.Find("Star" + n + "/Active").gameObject.activeSelf;

    private static void ArmReply(int op, short level, short rank)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TANKARM_OP);
        body.stTankArm.chOp = (sbyte)op;
        body.stTankArm.stItemOpData.construct(op);
        if (op == (int)CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP)
        {
            TankArmLevelUpS up = body.stTankArm.stItemOpData.stLevelUp;
            up.nTankID = 1001; up.nArmID = 10011; up.nAfterLevel = level;
        }
        else
        {
            TankArmAdvanceS up = body.stTankArm.stItemOpData.stAdvance;
            up.nTankID = 1001; up.nArmID = 10011; up.nAfterLevel = level; up.nAfterRank = rank;
        }
        Reply(CS_CMD_TYPE.CS_CMD_TANKARM_OP, body);
    }

    // A click on the tank's first arm opens the arm upgrade screen on its level-up tab (cost from
    // tank_arm_level_conf: 3 of 30020 and 150 gold at level 2); its rank-up tab refuses below the
    // rank's top level; level-up asks for level 3 and the reply shows it. At the rank's top level the screen turns to the rank-up tab, whose request
    // asks for rank 2; the reply shows the result panel and the arm's new rank.
    [Fact]
    public void ArmUpgradeScreenLevelsUpThenRanksUpTheTanksArm()
    {
        Login();
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        Transform arm1 = TankRoleMainUI.instance.activedPanel.armPart.Find("Arm1");
        Assert.Equal("Lv.2", arm1.GetComponent<UIArmItemSlot>().LevelLab.text);

        arm1.gameObject.SendMessage("OnClick");
        TankArmUpgradeUI ui = TankArmUpgradeUI.instance;
        Assert.True(ui.gameObject.activeInHierarchy);
        Assert.True(ui.LevelUpTab.value);
        Assert.Equal("5/3", ui.LevelUpPanel.ItemNumLab.text);
        Assert.Equal("150", ui.LevelUpPanel.CostMoney.text);

        Click(ui, "Top/Tabs/RankUpTab");
        Click(ui.RankUpPanel, "Normal/RankUpBtn");
        Assert.Equal("装备达到10级才能进阶", Notice());
        Assert.DoesNotContain(ApolloLoopback.Sent, d => IsCmd(d, CS_CMD_TYPE.CS_CMD_TANKARM_OP));
        Click(ui, "Top/Tabs/LevelUpTab");

        Click(ui.LevelUpPanel, "Normal/LevelUpBtn");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_TANKARM_OP);
        Assert.Equal((sbyte)CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP, req.stBody.stTankArm.chOp);
        TankArmLevelUpC levelUp = req.stBody.stTankArm.stTankArmOpData.stLevelUp;
        Assert.Equal(new[] { 1001, 10011, 2, 3 }, new int[] { levelUp.nTankID, levelUp.nArmID, levelUp.nBeforeLevel, levelUp.nAfterLevel });

        ArmReply((int)CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP, 3, 1);
        Assert.Equal(3, CTankArmSystem.instance.GetTankArmDB(10011).chLevel);
        Assert.Equal("Lv.3", ui.SelectArm.LevelLab.text);
        Assert.Equal("5/4", ui.LevelUpPanel.ItemNumLab.text);

        ArmReply((int)CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP, 10, 1);
        Assert.True(ui.RankUpTab.value);
        Assert.Equal("3000", ui.RankUpPanel.CostMoney.text);

        Click(ui.RankUpPanel, "Normal/RankUpBtn");
        req = Sent(CS_CMD_TYPE.CS_CMD_TANKARM_OP);
        Assert.Equal((sbyte)CS_TANKARM_OP_TYPE.CS_TANKARM_ADVANCE, req.stBody.stTankArm.chOp);
        TankArmAdvanceC advance = req.stBody.stTankArm.stTankArmOpData.stAdvance;
        Assert.Equal(new[] { 1, 2 }, new int[] { advance.nBeforeRank, advance.nAfterRank });

        ArmReply((int)CS_TANKARM_OP_TYPE.CS_TANKARM_ADVANCE, 10, 2);
        Assert.True(TankArmUpOkUI.instance.gameObject.activeSelf);
        Assert.Equal("(2阶)", TankArmUpOkUI.instance.NewItem.GetComponent<UIArmItemSlot>().RankLab.text);
        Assert.Equal("(2阶)", ui.SelectArm.RankLab.text);
        Assert.True(ui.LevelUpTab.value);
    }

    // The arm's rank-up material 30021 is composed of 10 fragments 30022 (item_compose_conf): a click on
    // its cell opens the compose panel, which refuses with none held and sends nothing; the server's
    // push of 10 fragments is announced and marked new; reopened, the panel asks to compose 30021 and
    // the reply plays the compose animation, at whose end the rank-up tab shows the new count.
    [Fact]
    public void ArmRankUpMaterialIsComposedOfEnoughFragments()
    {
        Login();
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        TankRoleMainUI.instance.activedPanel.armPart.Find("Arm1").gameObject.SendMessage("OnClick");
        TankArmUpgradeUI ui = TankArmUpgradeUI.instance;
        Click(ui, "Top/Tabs/RankUpTab");
        Click(ui.RankUpPanel, "Normal/Stuff0");
        ItemComposePanel compose = ui.RankUpPanel.ComposePanel;
        Assert.True(compose.gameObject.activeInHierarchy);
        Assert.Equal("0/10", compose.FragmentItem.GetComponent<ItemCell>().Number.text);
        Click(compose, "ComposeBtn");
        Assert.Equal("碎片不足，无法合成", Notice());
        Assert.DoesNotContain(ApolloLoopback.Sent, d => IsCmd(d, CS_CMD_TYPE.CS_CMD_ITEM_OP));

        PushItem(30022, 10, 9);
        Assert.Equal("获得 武装核心碎片 x 10", Notice());
        Assert.True(CItemSystem.instance.IsItemNewArrive(30022));
        Click(compose, "BackBtn");
        Click(ui.RankUpPanel, "Normal/Stuff0");
        EngineLoop.Run(30);     // the panel stays as it shows
        Click(compose, "ComposeBtn");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_ITEM_OP);
        Assert.Equal((sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE, req.stBody.stItemOp.chType);
        Assert.Equal(30021, req.stBody.stItemOp.stItemOpData.stItemCompose.iComposeItemID);

        CSSvrPkgBody done = Body(CS_CMD_TYPE.CS_CMD_ITEM_OP);
        done.stItemOp.chType = (sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE;
        done.stItemOp.stItemOpData.construct((long)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_COMPOSE);
        PushItem(30021, 4);
        Reply(CS_CMD_TYPE.CS_CMD_ITEM_OP, done);
        Assert.True(compose.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Play"));
        EngineLoop.Run(35);     // the clip's end
        Assert.False(compose.gameObject.activeSelf);
        Assert.True(ui.RankUpPanel.gameObject.activeSelf);
        Assert.Equal("4/3", ui.RankUpPanel.StuffItem[0].GetComponent<ItemCell>().Number.text);
    }

    // The server's bag push of an item's count (the bag's slots are matched by instance id, 0 for
    // the login's items; a new item comes with one of its own).
    private static void PushItem(int id, ushort num, uint inst = 0)
    {
        CSSvrPkgBody bag = Body(CS_CMD_TYPE.CS_CMD_ITEM_CHG);
        bag.stItemChg.iType = (int)CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_ADD;
        bag.stItemChg.iNum = 1;
        bag.stItemChg.astItems[0].iID = id;
        bag.stItemChg.astItems[0].wNum = num;
        bag.stItemChg.astItems[0].dwInstID = inst;
        Reply(CS_CMD_TYPE.CS_CMD_ITEM_CHG, bag);
    }

    // The server's bag push of a soldier's card (a new soldier, level, rank and star 1).
    private static void PushSoldierCard(int id, uint instId)
    {
        CSSvrPkgBody bag = Body(CS_CMD_TYPE.CS_CMD_ITEM_CHG);
        bag.stItemChg.iType = (int)CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_ADD;
        bag.stItemChg.iNum = 1;
        ItemDB item = bag.stItemChg.astItems[0];
        item.iID = id;
        item.wNum = 1;
        item.dwInstID = instId;
        item.chItemType = (sbyte)ITEM_CTEGORY.ITEM_RAIDER;
        item.stItemSpecAttr.construct((long)item.chItemType);
        RaiderDB raider = item.stItemSpecAttr.stRaiderAttr;
        raider.iID = id;
        raider.nLevel = 1;
        raider.chRank = 1;
        raider.chStar = 1;
        Reply(CS_CMD_TYPE.CS_CMD_ITEM_CHG, bag);
    }

    private static CSSvrPkgBody RaiderReply(ushort eno)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RAIDER_OP);
        body.stRaider.wEno = eno;
        body.stRaider.chOp = (sbyte)CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE;
        body.stRaider.stRaiderOpData.construct((long)CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE);
        return body;
    }

    // A locked soldier on the soldier camp's locked tab, asked for with its cell's activate
    // button: the request to compose soldier 7001 goes out, and a second press waits for the
    // answer. The server's refusal is shown in the message box and frees the button; after a new
    // press, the server puts the soldier into the bag and answers with its instance, and the
    // soldier is owned and leaves the locked tab.
    [Fact]
    public void SoldierActivateWaitsForTheReplyShowsRefusalsAndOwnsTheComposedSoldier()
    {
        Login();
        CSoldierSystem soldiers = CGameRoot.GetGameSystem<CSoldierSystem>();
        PushItem(7101, 20);   // the 20 pieces soldier 7001 needs
        Click("City/Building/Soldier");
        EngineLoop.Step(0.02f);
        SoldiersPanel camp = GameObject.Find("UI Root/Camera/SoldierActive").GetComponent<SoldiersPanel>();
        Click(camp, "LockedTab");
        SoldierCellSmall locked = Assert.Single(ShownCells(camp));
        Assert.Equal(7001, locked.Data.id);
        GameObject activate = locked.ActiveButton.gameObject;

        activate.SendMessage("OnClick");
        CSCltPkg req = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP);
        Assert.Equal((sbyte)CS_RAIDER_OP_TYPE.CS_RAIDER_COMPOSE, req.stBody.stRaider.chOp);
        Assert.Equal(7001, req.stBody.stRaider.stRaiderOpData.stCompose.iID);
        activate.SendMessage("OnClick");
        Assert.Empty(ApolloLoopback.Sent);

        Reply(CS_CMD_TYPE.CS_CMD_RAIDER_OP, RaiderReply((ushort)SERVER_NOTIFY_ERR_NO.EC_RAIDER_PIECE_NOT_ENOUGH));
        Assert.Equal("没有足够的碎片来激活", MessageBox.Instance.GetComponent<MessageBoxUI>().contentLabel.text);

        activate.SendMessage("OnClick");
        Assert.Equal(7001, Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stCompose.iID);

        PushSoldierCard(7001, 7);
        CSSvrPkgBody done = RaiderReply(0);
        done.stRaider.stRaiderOpData.stCompose.bSource = 1;
        done.stRaider.stRaiderOpData.stCompose.stItem.iResID = 7001;
        done.stRaider.stRaiderOpData.stCompose.stItem.iInstID = 7;
        Reply(CS_CMD_TYPE.CS_CMD_RAIDER_OP, done);

        Assert.NotNull(soldiers.GetActiveDataByID(7001));
        Assert.DoesNotContain(soldiers.GetFilteredData(CSoldierSystem.FilterMode.OnlyInactive), d => d.id == 7001);
        Assert.Empty(ShownCells(camp));
    }

    // A soldier won outside the camp, as a reward brings it (the server's bag push of its card
    // alone), is owned and leaves the camp's locked tab.
    [Fact]
    public void ASoldierWonAsARewardLeavesTheLockedTab()
    {
        Login();
        Click("City/Building/Soldier");
        EngineLoop.Step(0.02f);
        SoldiersPanel camp = GameObject.Find("UI Root/Camera/SoldierActive").GetComponent<SoldiersPanel>();
        Click(camp, "LockedTab");
        Assert.Equal(7001, Assert.Single(ShownCells(camp)).Data.id);

        PushSoldierCard(7001, 7);
        EngineLoop.Step(0.02f);
        Click(camp, "OwnedTab");
        Assert.Contains(ShownCells(camp), c => c.Data.id == 7001);
        Click(camp, "LockedTab");

        Assert.Empty(ShownCells(camp));
    }

    // The level-up button of the strengthen panel turns the tank page to its upgrade panel (xp
    // 5 of the 400 level 4 needs, from tank_role_level_cost_conf) listing the bag's xp cards (2
    // of 30030, 100 xp each); upgrading with no card chosen is refused; a chosen card adds its
    // xp and the upgrade asks to spend it. The server's level-up answer sets the tank's level and
    // xp, and the panel congratulates and shows the new level.
    [Fact]
    public void TankUpgradePanelRefusesWithoutMaterialAndShowsTheServersLevelUp()
    {
        Login();
        PushItem(30030, 2);
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        TankRoleActivedPanel page = TankRoleMainUI.instance.activedPanel;

        Click(page.strongPanel, "Window1/UpgradeBtn");
        Assert.False(page.groupPanel.activeSelf);
        TankRoleUpgradePanel upgrade = page.upgradePanel;
        Assert.True(upgrade.gameObject.activeSelf);
        Assert.Equal("5/400", upgrade.LbProgress.text);
        Assert.Equal("Lv.3", upgrade.LbLvProgress.text);

        ItemCell card = Assert.Single(upgrade.StuffList.GetComponentsInChildren<ItemCell>(), c => c.gameObject.activeSelf);
        Assert.Equal(30030, card.Data.iID);

        Click(upgrade, "AttrPart/Button Upgrade");
        Assert.Equal("材料不足不能升级，请先选择材料", Notice());
        Assert.DoesNotContain(ApolloLoopback.Sent, d => IsCmd(d, CS_CMD_TYPE.CS_CMD_TANKROLE_OP));

        card.gameObject.SendMessage("OnClick");
        Assert.Equal("105/400", upgrade.LbProgress.text);
        Click(upgrade, "AttrPart/Button Upgrade");
        CSLevelUpC levelUp = Sent(CS_CMD_TYPE.CS_CMD_TANKROLE_OP).stBody.stTankRole.stTankRoleOpData.stLevelUp;
        Assert.Equal(new[] { 1001, 1, 30030, 1 }, new int[] { levelUp.iTankRoleID, levelUp.nCostCount, levelUp.astCostList[0].iResID, levelUp.astCostList[0].wNum });

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        body.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP;
        body.stTankRole.stItemOpData.construct((long)CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP);
        body.stTankRole.stItemOpData.stLevelUp.iTankRoleID = 1001;
        body.stTankRole.stItemOpData.stLevelUp.nAfterLevel = 4;
        body.stTankRole.stItemOpData.stLevelUp.nXP = 50;
        Reply(CS_CMD_TYPE.CS_CMD_TANKROLE_OP, body);

        TankRoleDB tank = CTankRoleSystem.instance.GetTankRoleInfoByID(1001);
        Assert.Equal(new[] { 4, 50 }, new[] { tank.nLevel, tank.iXp });
        Assert.Equal("恭喜，坦克升级成功！", Notice());
        Assert.Equal("50/500", upgrade.LbProgress.text);
        Assert.Equal("Lv.4", upgrade.LbLvProgress.text);
        Assert.Equal("Lv 4", page.lvLab.text);
    }

    private static bool IsCmd(byte[] data, CS_CMD_TYPE cmd)
    {
        CSCltPkg pkg = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
        pkg.unpack(ref rb, CSCltPkg.CURRVERSION);
        return (CS_CMD_TYPE)pkg.stHead.nCmd == cmd;
    }

    // The server's push for a tank card the player already owns (a loot, not an unlock): the card
    // panel shows the tank's card and what it was converted into (5 of item 1003, 合金装甲).
    [Fact]
    public void OwnedTankCardPushShowsTheCardAndWhatItBecame()
    {
        Login();

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM);
        CSDecomposeTankItemS push = body.stDecomposeTankItem;
        push.chOp = (sbyte)CS_DECOMPOSETANKITEM_OP_TYPE.CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKROLE;
        push.stDecomposeTankItemData.stTankItem.iID = 1001;
        push.stDecomposeTankItemData.stTankItem.bRank = 1;
        push.stDecomposeTankItemData.stTankItem.bStar = 2;
        push.stDecomposeTankItemData.bNum = 1;
        push.stDecomposeTankItemData.astItemList[0].iResID = 1003;
        push.stDecomposeTankItemData.astItemList[0].wNum = 5;
        Reply(CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM, body);

        WholeCardLoot loot = GameObject.Find("UI Root/Camera/GetWholeCard").GetComponent<WholeCardLoot>();
        Assert.True(loot.tankCard.gameObject.activeSelf);
        Assert.False(loot.armCard.gameObject.activeSelf);
        Assert.Equal("猎豹", loot.tankCard.lbName.text);
        Assert.Equal("已拥有此坦克, 2星1阶坦克自动转换为合金装甲5个。", loot.decomposeText.text);
    }

    // The end of a won battle carries the fighting tank's new level and xp.
    [Fact]
    public void BattleEndSetsTheFightingTanksLevelAndXp()
    {
        Login();

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END;
        body.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END);
        body.stBattle.stBattleData.stBattleEnd.chResult = 1;
        body.stBattle.stBattleData.stBattleEnd.stTankRole = Tank(1001, 5);
        body.stBattle.stBattleData.stBattleEnd.stTankRole.iXp = 70;
        Reply(CS_CMD_TYPE.CS_CMD_BATTLE, body);

        TankRoleDB tank = CTankRoleSystem.instance.GetTankRoleInfoByID(1001);
        Assert.Equal(new[] { 5, 70 }, new[] { tank.nLevel, tank.iXp });
    }

    private static void RaiderUpReply(CS_RAIDER_OP_TYPE op, short from, short to)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RAIDER_OP);
        body.stRaider.chOp = (sbyte)op;
        body.stRaider.stRaiderOpData.construct((long)op);
        CSRaiderUpS up = op == CS_RAIDER_OP_TYPE.CS_RAIDER_STAR_UP ? body.stRaider.stRaiderOpData.stStarUp : body.stRaider.stRaiderOpData.stRankUp;
        up.iID = 7002;
        up.nBeforeValue = from;
        up.nTargetValue = to;
        Reply(CS_CMD_TYPE.CS_CMD_RAIDER_OP, body);
    }

    // The soldier camp's owned soldier picked: its upgrade panel.
    private static SoldierUpgradePanel OpenSoldierUpgrade()
    {
        Click("City/Building/Soldier");
        EngineLoop.Step(0.02f);
        SoldiersPanel camp = GameObject.Find("UI Root/Camera/SoldierActive").GetComponent<SoldiersPanel>();
        Assert.Single(ShownCells(camp)).gameObject.SendMessage("OnSelect", true);
        EngineLoop.Step(0.02f);
        return GameObject.Find("UI Root/Camera/SoldierUpgrade").GetComponent<SoldierUpgradePanel>();
    }

    // The confirm box the upgrade panel opens: its cost shown, then confirmed.
    private static string ConfirmUpgrade()
    {
        EngineLoop.Step(0.02f);
        Transform box = GameObject.Find("UI Root/Camera/Panel - UpgradeConfirm(Clone)").transform;
        string cost = box.Find("Label Money").GetComponent<UILabel>().text;
        box.GetComponent<MessageBoxUI>().ConfirmButtom.SendMessage("OnClick");
        return cost;
    }

    // A soldier seated in a tank, picked in the soldier camp and raised a star and then a quality
    // grade as the upgrade panel's confirm boxes ask: each request goes from the soldier's current
    // value to the next, and each answer raises the soldier and its seat in the tank and shows the
    // result. The base tab shows its special attribute from the raider tables (暴击伤害 for 7002),
    // which grows with the star.
    [Fact]
    public void SeatedSoldiersStarAndQualityRiseWithTheServersAnswers()
    {
        Login();
        CSoldierSystem soldiers = CGameRoot.GetGameSystem<CSoldierSystem>();
        SoldierData data = soldiers.GetActiveDataByID(7002);
        Assert.Equal(1001, data.tank);
        PushItem(7102, 20);   // the star's material
        SoldierUpgradePanel panel = OpenSoldierUpgrade();
        SoldierSpecialAttrs specials = panel.Specials;
        Assert.Equal(new[] { "暴击伤害：", "+12" }, new[] { specials.PropertyName.text, specials.PropertyValue.text });
        RaiderDB seat = CTankRoleSystem.instance.GetTankRoleInfoByID(1001).astRaiderList[0];

        panel.BtnUpgradeStar.SendMessage("OnClick");
        Assert.Equal("2000", ConfirmUpgrade());
        CSRaiderUpC star = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stStarUp;
        Assert.Equal(new[] { 7002, 1, 2 }, new[] { star.iID, star.nBeforeValue, star.nTargetValue });
        RaiderUpReply(CS_RAIDER_OP_TYPE.CS_RAIDER_STAR_UP, 1, 2);
        Assert.Equal(new[] { 2, 2 }, new int[] { data.star, seat.chStar });
        Assert.Equal("+13", specials.PropertyValue.text);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(SoldierStarUpResult)));

        panel.BtnUpgradeQuality.SendMessage("OnClick");
        ConfirmUpgrade();
        CSRaiderUpC rank = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stRankUp;
        Assert.Equal(new[] { 1, 2 }, new int[] { rank.nBeforeValue, rank.nTargetValue });
        RaiderUpReply(CS_RAIDER_OP_TYPE.CS_RAIDER_RANK_UP, 1, 2);
        Assert.Equal(new[] { 2, 2 }, new int[] { data.quality, seat.chRank });
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(SoldierQualityUpResult)));
    }

    // The upgrade panel's skill tab lists soldier 7002's four skills; the first one's upgrade
    // button asks for skill 70021 from level 0 to 1 (its cost in raider_skill_level_cost_conf),
    // and the server's answer shows the new level.
    [Fact]
    public void SoldiersSkillUpgradeAsksForTheNextLevelAndShowsIt()
    {
        Login();
        SoldierUpgradePanel panel = OpenSoldierUpgrade();
        Click(panel, "SkillTab");
        SoldierSkillUpgradeCell[] skills = panel.SkillTable.GetComponentsInChildren<SoldierSkillUpgradeCell>();
        Assert.Equal(4, skills.Length);

        skills[0].BtnUpgrade.SendMessage("OnClick");
        CSRaiderSkillLevelUpC up = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stSkillLevelUp;
        Assert.Equal(new[] { 7002, 70021, 0, 1 }, new int[] { up.iID, up.iSkillID, up.nBeforeValue, up.nTargetValue });

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RAIDER_OP);
        body.stRaider.chOp = (sbyte)CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_LEVEL_UP;
        body.stRaider.stRaiderOpData.construct((long)CS_RAIDER_OP_TYPE.CS_RAIDER_SKILL_LEVEL_UP);
        body.stRaider.stRaiderOpData.stSkillLevelUp.iID = 7002;
        body.stRaider.stRaiderOpData.stSkillLevelUp.iSkillID = 70021;
        body.stRaider.stRaiderOpData.stSkillLevelUp.nTargetValue = 1;
        Reply(CS_CMD_TYPE.CS_CMD_RAIDER_OP, body);
        Assert.Equal("Lv.1", skills[0].LbLevel.text);
    }

    private static SoldierCellSmall[] ShownCells(SoldiersPanel panel)
    {
        return System.Array.FindAll(panel.GetComponentsInChildren<SoldierCellSmall>(), c => c.gameObject.activeSelf);
    }

    // The soldier camp in the city lists the owned soldiers (the one seated as gunner in tank
    // 1001); the locked tab lists the other soldier of the raider table with its piece progress.
    [Fact]
    public void SoldierCampListsOwnedThenLockedSoldiers()
    {
        Login();

        Click("City/Building/Soldier");
        EngineLoop.Step(0.02f);
        SoldiersPanel panel = GameObject.Find("UI Root/Camera/SoldierActive").GetComponent<SoldiersPanel>();
        SoldierCellSmall owned = Assert.Single(ShownCells(panel));
        Assert.Equal(7002, owned.Data.id);
        Assert.Equal("Lv.1", owned.lbLv.text);
        Assert.Equal("炮手", owned.lbRank.text);
        Assert.StartsWith("猎豹", owned.lbTankName.text);

        Click(panel, "LockedTab");

        SoldierCellSmall locked = Assert.Single(ShownCells(panel));
        Assert.Equal(7001, locked.Data.id);
        Assert.Equal("0/20", locked.LbProgressNumber.text);
    }

    // The tank page's soldier button: the crew panel of tank 1001.
    private static SoldierEquipPanel OpenCrew()
    {
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        Click(TankRoleMainUI.instance, "BkgFrame/Actived/Group/Bottom/SoldierBtn");
        EngineLoop.Step(0.02f);
        return GameObject.Find("UI Root/Camera/SoldierEquip").GetComponent<SoldierEquipPanel>();
    }

    // The seat selector's cell of a soldier, picked.
    private static void PickSoldier(int id)
    {
        SoldiersPanel select = GameObject.Find("UI Root/Camera/SoldierSelect").GetComponent<SoldiersPanel>();
        System.Array.Find(ShownCells(select), c => c.Data.id == id).gameObject.SendMessage("OnSelect", true);
    }

    // An empty seat of tank 1001's crew (the 4th): the soldier picked in the seat selector is
    // asked to sit there.
    [Fact]
    public void SoldierPickedForAnEmptySeatIsAskedToSitThere()
    {
        Login();
        PushSoldierCard(7001, 7);
        SoldierEquipPanel crew = OpenCrew();

        Click(crew, "Decorates/+ 4");
        PickSoldier(7001);

        CSRaiderMoveC move = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stMove;
        Assert.Equal(new[] { 0, 1001, 4 }, new[] { move.stItemA.iRaiderID, move.stItemA.iTankRoleID, move.stItemA.bRaiderRole });
        Assert.Equal(new[] { 7001, 0, 0 }, new[] { move.stItemB.iRaiderID, move.stItemB.iTankRoleID, move.stItemB.bRaiderRole });
    }

    // Swapping a soldier from the bag into tank 1001's gunner seat: the seat's change button, the
    // soldier picked in the seat selector and the comparison confirmed; the request names both
    // sides, and the server's answer seats the new soldier in the tank and sends the old one to
    // the bag.
    [Fact]
    public void EquipAnswerSwapsTheBagSoldierIntoTheTanksSeat()
    {
        Login();
        PushSoldierCard(7001, 7);
        CSoldierSystem soldiers = CGameRoot.GetGameSystem<CSoldierSystem>();
        Assert.Equal(0, soldiers.GetActiveDataByID(7001).tank);
        SoldierEquipPanel crew = OpenCrew();
        Assert.Equal(7002, crew.Soldiers[0].SoldierID);

        Click(crew, "Decorates/+ 1");
        Click(crew, "SelectSoldier/Change");
        PickSoldier(7001);
        SoldierComparePanel compare = (SoldierComparePanel)UnityEngine.Object.FindObjectOfType(typeof(SoldierComparePanel));
        Click(compare, "OK");

        CSRaiderMoveC move = Sent(CS_CMD_TYPE.CS_CMD_RAIDER_OP).stBody.stRaider.stRaiderOpData.stMove;
        Assert.Equal(new[] { 7002, 1001, 1 }, new[] { move.stItemA.iRaiderID, move.stItemA.iTankRoleID, move.stItemA.bRaiderRole });
        Assert.Equal(new[] { 7001, 0, 0 }, new[] { move.stItemB.iRaiderID, move.stItemB.iTankRoleID, move.stItemB.bRaiderRole });

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_RAIDER_OP);
        body.stRaider.chOp = (sbyte)CS_RAIDER_OP_TYPE.CS_RAIDER_MOVE;
        body.stRaider.stRaiderOpData.construct((long)CS_RAIDER_OP_TYPE.CS_RAIDER_MOVE);
        CSRaiderMoveS moved = body.stRaider.stRaiderOpData.stMove;
        moved.stItemA.iTankRoleID = 1001;
        moved.stItemA.stRaider.iID = 7001;
        moved.stItemA.stRaider.chRaiderRole = 1;
        moved.stItemA.stRaider.nLevel = 1;
        moved.stItemB.iTankRoleID = 0;
        moved.stItemB.stRaider.iID = 7002;
        moved.stItemB.stRaider.chRaiderRole = 0;
        moved.stItemB.stRaider.nLevel = 1;
        bool equipped = false;
        Messenger.AddListener(CSoldierSystem.NOTIFY_SOLDIER_EQUIPED, () => equipped = true);
        Reply(CS_CMD_TYPE.CS_CMD_RAIDER_OP, body);

        Assert.True(equipped);
        Assert.Equal(new[] { 1001, 1 }, new int[] { soldiers.GetActiveDataByID(7001).tank, soldiers.GetActiveDataByID(7001).role });
        Assert.Equal(0, soldiers.GetActiveDataByID(7002).tank);
        TankRoleDB tank = CTankRoleSystem.instance.GetTankRoleInfoByID(1001);
        Assert.Equal(1, tank.bRaiderNum);
        Assert.Equal(7001, tank.astRaiderList[0].iID);
        Assert.Equal(7001, crew.Soldiers[0].SoldierID);
    }

    // The arm level-up tab's material cell (30020) opens its "where to get" panel, which lists the
    // stages the item's sources name.
    [Fact]
    public void ArmMaterialsWhereToGetListsItsStages()
    {
        Login();
        Click("City/Building/TankRole/MainSceneBuilding02_0");
        EngineLoop.Step(0.02f);
        TankRoleMainUI.instance.activedPanel.armPart.Find("Arm1").gameObject.SendMessage("OnClick");

        TankArmUpgradeUI.instance.LevelUpPanel.LevelUpItem.SendMessage("OnClick");
        var stages = new System.Collections.Generic.List<string>();
        foreach (GameObject way in TankArmGetWayUI.instance.wayList)
            if (way.activeSelf) stages.Add(way.GetComponent<ArmGetWayItem>().nameLab.text);
        Assert.Equal(new[] { "第1章-第2关", "第1章-第3关" }, stages);
    }
}
