// The prefabs of the growth menus' panels (tanks, arms, soldiers, tasks, army rank, leaderboards, friends' scores), loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterGrowthMenus()
    {
        GrowthTankRole();
        GrowthTankArm();
        GrowthSoldiers();
        GrowthTasks();
        GrowthRanks();
        GrowthFriends();
    }

    // Toggle groups of the panels' tab rows (any number no other row uses).
    const int ArmTabs = 401, SoldierTabs = 402, UpgradeTabs = 403, StoryTabs = 404, TopRankBoards = 405, TopRankScores = 406;

    // A prefab the code takes from a panel's field, not by path. It is registered all the same: the engine stand-in makes
    // a prefab of what is registered only (a template left in the scene would be copied inactive, and destroyed by the
    // next scene's load).
    static GameObject GrowthBound(string path, System.Action<GameObject> fill) => Prefab(path, fill);

    // A before/after row of an attribute list: the name, the two values and the change.
    static void GrowthAttrRow(string name, Transform list)
    {
        var row = Make(name, list, GuiLayer);
        foreach (string label in new[] { "Name", "FromVal", "ToVal", "Add" })
            Widget<UILabel>(label, row.transform);
    }

    // An attribute list: the fight power row, the level row and four attribute rows.
    static UIAttrListEx GrowthAttrList(string name, Transform parent)
    {
        var list = Widget<UIAttrListEx>(name, parent);
        GrowthAttrRow("FightPower", list.transform);
        GrowthAttrRow("Level", list.transform);
        for (int i = 1; i <= 4; i++) GrowthAttrRow("Attr" + i, list.transform);
        return list;
    }

    // An arm's slot: its icon, level and rank; a click sends OnClickArmItem up when clickEvent.
    static UIArmItemSlot GrowthArmSlot(string name, Transform parent, bool clickEvent)
    {
        var slot = Widget<UIArmItemSlot>(name, parent);
        slot.IconSpr = Widget<UISprite>("Icon", slot.transform);
        slot.NameLab = Widget<UILabel>("Name", slot.transform);
        slot.LevelLab = Widget<UILabel>("Level", slot.transform);
        slot.RankLab = Widget<UILabel>("Rank", slot.transform);
        slot.ClickEvent = clickEvent;
        return slot;
    }

    // An item cell: its icon, quality frame and count.
    static ItemCell GrowthItemCell(string name, Transform parent)
    {
        var cell = Widget<ItemCell>(name, parent);
        cell.Icon = Widget<UISprite>("Icon", cell.transform);
        cell.QualityFrame = Widget<UISprite>("Quality", cell.transform);
        cell.Number = Widget<UILabel>("Number", cell.transform);
        cell.NumberGo = cell.Number.gameObject;
        return cell;
    }

    // A soldier's icon: photo, quality frame, name, level and stars.
    static SoldierIcon GrowthSoldierIcon(string name, Transform parent)
    {
        var icon = Widget<SoldierIcon>(name, parent);
        icon.Photo = Widget<UISprite>("Photo", icon.transform);
        icon.QualityFrame = Widget<UISprite>("QualityFrame", icon.transform);
        icon.LbName = Widget<UILabel>("Name", icon.transform);
        icon.LbLevel = Widget<UILabel>("Level", icon.transform);
        icon.Stars = Stars<StarGroup>("Stars", icon.transform);
        return icon;
    }

    // A soldier's special attribute line: its name and value labels under the parent.
    static SoldierSpecialAttrs GrowthSpecials(string name, Transform parent)
    {
        var line = Make(name, parent, GuiLayer);
        return new SoldierSpecialAttrs
        {
            PropertyName = Widget<UILabel>("Name", line.transform),
            PropertyValue = Widget<UILabel>("Value", line.transform),
        };
    }

    // Sprites prefix1..prefixN.
    static UISprite[] GrowthSprites(string prefix, Transform parent, int count)
    {
        var sprites = new UISprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Widget<UISprite>(prefix + (i + 1), parent);
        return sprites;
    }

    // The tank institute and the rank-up and star-up confirm box and results.
    static void GrowthTankRole()
    {
        // GUIState.TANKROLE: the owned tank's page (level-up, rank and star, arms, soldiers) and the locked tank's page,
        // under "BkgFrame" as the guide finds them.
        Prefab("Prefabs/GUI/TankRole/Panel - TankRole", go =>
        {
            var main = go.AddComponent<TankRoleMainUI>();
            var frame = Make("BkgFrame", go.transform, GuiLayer).transform;
            Button("LeftBtn", frame, main.OnClickTankRoleLeftBtn);
            Button("RightBtn", frame, main.OnClickTankRoleRightBtn);

            var owned = Widget<TankRoleActivedPanel>("Actived", frame);
            main.activedPanel = owned;
            owned.lvLab = Widget<UILabel>("Level", owned.transform);
            owned.nameLab = Widget<UILabel>("Name", owned.transform);
            owned.fightPowerLab = Widget<UILabel>("FightPower", owned.transform);
            owned.starsGo = Stars<StarsSet>("Stars", owned.transform).gameObject;
            owned.fightBtn = Button("FightBtn", owned.transform, owned.OnClickFightBtn).gameObject;
            owned.fightStatus = Widget<UISprite>("Fighting", owned.transform).gameObject;

            owned.groupPanel = Make("Group", owned.transform, GuiLayer);
            var strong = Widget<TankRoleStrengthenPanel>("TabInfo", owned.groupPanel.transform);
            owned.strongPanel = strong;
            Button("UpgradeBtn", Make("Window1", strong.transform, GuiLayer).transform, strong.OnClickTankLevelUpBtn);
            strong.rankProgBar = Widget<UISlider>("RankProgress", strong.transform).transform;
            Widget<UILabel>("Label", strong.rankProgBar);
            strong.starProgBar = Widget<UISlider>("StarProgress", strong.transform).transform;
            Widget<UILabel>("Label", strong.starProgBar);
            strong.rankNeedItem = GrowthItemCell("RankItem", strong.transform).gameObject;
            strong.starNeedItem = GrowthItemCell("StarItem", strong.transform).gameObject;
            strong.rankBtn = Button("RankBtn", strong.transform, strong.OnClickTankRankUpBtn).gameObject;
            strong.rankBtn.AddComponent<UISprite>();
            Widget<UILabel>("Label", strong.rankBtn.transform);
            strong.starBtn = Button("StarBtn", strong.transform, strong.OnClickTankStarUpBtn).gameObject;
            strong.starBtn.AddComponent<UISprite>();
            Widget<UILabel>("Label", strong.starBtn.transform);
            strong.rankFull = Widget<UISprite>("RankFull", strong.transform).gameObject;
            strong.starFull = Widget<UISprite>("StarFull", strong.transform).gameObject;
            // The six arm slots, found by name; a click opens the arm screen.
            var arms = Make("Arm", Make("ArmPart", owned.groupPanel.transform, GuiLayer).transform, GuiLayer).transform;
            owned.armPart = arms;
            for (int i = 1; i <= 6; i++) GrowthArmSlot("Arm" + i, arms, true);
            Button("SoldierBtn", Make("Bottom", owned.groupPanel.transform, GuiLayer).transform, owned.OnClickSoliderBtn);

            // The level-up panel: the xp bar and the xp cards (the grid's first child is the card template).
            var upgrade = Widget<TankRoleUpgradePanel>("Upgrade", owned.transform);
            owned.upgradePanel = upgrade;
            upgrade.LbProgress = Widget<UILabel>("Progress", upgrade.transform);
            upgrade.LbLvProgress = Widget<UILabel>("LvProgress", upgrade.transform);
            upgrade.Progress = Widget<UISlider>("Bar", upgrade.transform);
            var stuff = Make("StuffSel", upgrade.transform, GuiLayer).transform;
            upgrade.LbEmpty = Widget<UILabel>("Empty", stuff);
            upgrade.BtnAuto = Button("AutoBtn", stuff, upgrade.OnClickAutoSelect);
            Widget<UILabel>("Label", upgrade.BtnAuto.transform);
            upgrade.StuffList = Widget<UIGridEx>("StuffList", stuff);
            GrowthItemCell("PackItem", upgrade.StuffList.transform);
            var attrPart = Make("AttrPart", upgrade.transform, GuiLayer).transform;
            upgrade.AttrList = GrowthAttrList("AttrList", attrPart);
            upgrade.BtnUpgrade = Button("Button Upgrade", attrPart, upgrade.OnClickUpgrade);
            Widget<UISprite>("Background", upgrade.BtnUpgrade.transform);
            Widget<UILabel>("Label", upgrade.BtnUpgrade.transform);
            Button("Close", upgrade.transform, upgrade.OnClose);
            upgrade.gameObject.SetActive(false);

            var locked = Widget<TankRoleUnActivePanel>("UnActive", frame);
            main.unActivePanel = locked;
            locked.nameLab = Widget<UILabel>("Name", locked.transform);
            locked.descLab = Widget<UILabel>("Desc", locked.transform);
            locked.activeDesc = Widget<UILabel>("ActiveDesc", locked.transform).gameObject;
            locked.activeItem = GrowthItemCell("ActiveItem", locked.transform).gameObject;
            locked.activeBtn = Button("ActiveBtn", locked.transform, locked.OnClickTankRoleActiveBtn).gameObject;
            locked.progressBar = Widget<UISlider>("Progress", locked.transform).gameObject;
            Widget<UILabel>("Label", locked.progressBar.transform);
        });

        // TankRoleUpConfirmUI.instance: the rank-up or star-up cost, confirmed or cancelled.
        Prefab("Prefabs/GUI/TankRole/Panel - TankRoleUpConfirm", go =>
        {
            var confirm = go.AddComponent<TankRoleUpConfirmUI>();
            confirm.titleLab = Widget<UILabel>("Title", go.transform);
            confirm.msgInfoLab = Widget<UILabel>("Info", go.transform);
            confirm.goldLab = Widget<UILabel>("Gold", go.transform);
            confirm.itemLab = Widget<UILabel>("Item", go.transform);
            Button("Confirm", go.transform, confirm.OnClickConfirmBtn);
            Button("Cancel", go.transform, confirm.OnClickCancelBtn);
        });

        // TankRoleRankUpOkUI.instance: the rank-up result, the tank before and after and its attributes.
        Prefab("Prefabs/GUI/TankRole/Panel - TankRoleRankUpOk", go =>
        {
            var ok = go.AddComponent<TankRoleRankUpOkUI>();
            ok.AttrList = GrowthAttrList("AttrList", go.transform);
            foreach (string item in new[] { "OldItem", "NewItem" })
            {
                var icon = Widget<TankRoleIconItem>(item, go.transform);
                icon.NameLab = Widget<UILabel>("Name", icon.transform);
                icon.RankSpr = Widget<UISprite>("Rank", icon.transform);
                icon.Icon = Widget<UISprite>("Icon", icon.transform);
                if (item == "OldItem") ok.OldItem = icon; else ok.NewItem = icon;
            }
            Button("Close", go.transform, ok.OnClose);
        });

        // TankRoleStarUpOkUI.instance: the star-up result, the stars before and after and the attributes.
        Prefab("Prefabs/GUI/TankRole/Panel - TankRoleStarUpOk", go =>
        {
            var ok = go.AddComponent<TankRoleStarUpOkUI>();
            ok.AttrList = GrowthAttrList("AttrList", go.transform);
            ok.OldStars = Stars<StarsSet>("OldStars", go.transform);
            ok.NewStars = Stars<StarsSet>("NewStars", go.transform);
            Button("Close", go.transform, ok.OnClose);
        });
    }

    // The arm screen, its rank-up result, a material's where-to-get and the arm tip's slot.
    static void GrowthTankArm()
    {
        // GUIState.ARMUPGRADE: the tank's six arms, the chosen one, and its level-up and rank-up tabs.
        Prefab("Prefabs/GUI/TankArm/Panel - ArmUpgrade", go =>
        {
            var ui = go.AddComponent<TankArmUpgradeUI>();
            var top = Make("Top", go.transform, GuiLayer).transform;
            ui.SelectArm = GrowthArmSlot("SelectArm", top, false);
            ui.AttrList = GrowthAttrList("AttrList", top);
            var arms = Make("Arms", top, GuiLayer).transform;
            ui.TankArms = new UIArmItemSlot[6];
            for (int i = 0; i < 6; i++) ui.TankArms[i] = GrowthArmSlot("Arm" + (i + 1), arms, true);
            ui.LeftArrow = Button("LeftArrow", top, ui.OnClickLeftBtn).gameObject;
            ui.RightArrow = Button("RightArrow", top, ui.OnClickRightBtn).gameObject;
            var tabs = Make("Tabs", top, GuiLayer).transform;
            ui.LevelUpTab = Tab("LevelUpTab", tabs, ArmTabs, 0, ui.OnSwitchUpgradeTab);
            ui.RankUpTab = Tab("RankUpTab", tabs, ArmTabs, 1, ui.OnSwitchUpgradeTab);

            // The level-up tab: the material, its count and the gold.
            var levelUp = Widget<ArmLevelUpPanel>("LevelUp", top);
            ui.LevelUpPanel = levelUp;
            levelUp.NormalPanel = Make("Normal", levelUp.transform, GuiLayer);
            levelUp.MaxLevelPanel = Make("MaxLevel", levelUp.transform, GuiLayer);
            levelUp.MaxTipsLab = Widget<UILabel>("MaxTips", levelUp.MaxLevelPanel.transform);
            levelUp.CondTipsLab = Widget<UILabel>("CondTips", levelUp.NormalPanel.transform);
            var material = GrowthItemCell("LevelUpItem", levelUp.NormalPanel.transform);
            material.ClickShowGetWay = true;
            levelUp.LevelUpItem = material.gameObject;
            levelUp.ItemNumLab = Widget<UILabel>("ItemNum", levelUp.NormalPanel.transform);
            levelUp.CostMoney = Widget<UILabel>("Cost", levelUp.NormalPanel.transform);
            Button("LevelUpBtn", levelUp.NormalPanel.transform, levelUp.OnClickLevelUpBtn);

            // The rank-up tab: the arm before and after, five material slots and the gold.
            var rankUp = Widget<ArmRankUpPanel>("RankUp", top);
            ui.RankUpPanel = rankUp;
            rankUp.NormalPanel = Make("Normal", rankUp.transform, GuiLayer);
            rankUp.MaxRankPanel = Make("MaxRank", rankUp.transform, GuiLayer);
            rankUp.CondTipsLab = Widget<UILabel>("CondTips", rankUp.NormalPanel.transform);
            rankUp.RankBeforeItem = GrowthArmSlot("Before", rankUp.NormalPanel.transform, false);
            rankUp.RankAfterItem = GrowthArmSlot("After", rankUp.NormalPanel.transform, false);
            rankUp.StuffItem = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                var stuff = GrowthItemCell("Stuff" + i, rankUp.NormalPanel.transform);
                stuff.EventBubble = true;
                rankUp.StuffItem[i] = stuff.gameObject;
            }
            rankUp.CostMoney = Widget<UILabel>("Cost", rankUp.NormalPanel.transform);
            rankUp.RankUpBtn = Button("RankUpBtn", rankUp.NormalPanel.transform, rankUp.OnClickRankUpBtn).gameObject;

            // In place of the rank-up tab, for a material made of fragments: the material, its fragments and the
            // compose animation, whose clip's end (no intro event) goes back to the refreshed rank-up tab.
            var compose = Widget<ItemComposePanel>("Compose", top);
            compose.ComposeItem = GrowthItemCell("ComposeItem", compose.transform).gameObject;
            compose.FragmentItem = GrowthItemCell("FragmentItem", compose.transform).gameObject;
            compose.ArmRankUpGo = rankUp.gameObject;
            var anim = Make("Anim", compose.transform, GuiLayer);
            anim.AddComponent<Animator>();
            ClipEvents(anim, compose.transform, "OnAnimEnd").HasIntro = false;
            Button("ComposeBtn", compose.transform, compose.OnClickComposeBtn);
            Button("BackBtn", compose.transform, compose.OnClickBackBtn);
            compose.gameObject.SetActive(false);
            rankUp.ComposePanel = compose;
            ui.ComposePanel = compose.gameObject;
        });

        // TankArmUpOkUI.instance: the arm rank-up result, the arm before and after and its attributes.
        Prefab("Prefabs/GUI/TankArm/Panel - ArmUpOk", go =>
        {
            var ok = go.AddComponent<TankArmUpOkUI>();
            ok.OldItem = GrowthArmSlot("OldItem", go.transform, false).gameObject;
            ok.NewItem = GrowthArmSlot("NewItem", go.transform, false).gameObject;
            ok.AttrPart = GrowthAttrList("AttrPart", go.transform).transform;
            Button("OK", go.transform, ok.OnClickUpOKUI);
        });

        // GUIState.ARMGETWAY: the material and the stages that drop it (two at most in the item table), each opening its stage.
        Prefab("Prefabs/GUI/TankArm/Panel - ArmGetWay", go =>
        {
            var way = go.AddComponent<TankArmGetWayUI>();
            way.nameLab = Widget<UILabel>("Name", go.transform);
            way.itemObj = GrowthItemCell("Item", go.transform).gameObject;
            for (int i = 0; i < 2; i++)
            {
                var stage = Widget<ArmGetWayItem>("Way" + i, go.transform);
                stage.nameLab = Widget<UILabel>("Name", stage.transform);
                way.wayList.Add(stage.gameObject);
            }
            Button("Close", go.transform, way.OnClickCloseBtn);
        });

        // The arm tip's slot beside the tip's name and description.
        Prefab("Prefabs/GUI/TankArm/ArmItem", go =>
        {
            var slot = go.AddComponent<UIArmItemSlot>();
            slot.IconSpr = Widget<UISprite>("Icon", go.transform);
            slot.LevelLab = Widget<UILabel>("Level", go.transform);
            slot.RankLab = Widget<UILabel>("Rank", go.transform);
        });
    }

    // A soldier cell of the camp or the seat selector: photo, the locked part (compose button, piece, progress) and
    // the owned part (level, fight power, rank, stars, seat).
    static void GrowthSoldierCell(GameObject go)
    {
        var cell = go.AddComponent<SoldierCellSmall>();
        cell.Background = go.AddComponent<UISprite>();
        cell.Photo = Widget<UISprite>("Photo", go.transform);
        cell.QualityFrame = Widget<UISprite>("QualityFrame", go.transform);
        cell.PhotoFrame = Widget<UISprite>("PhotoFrame", go.transform);
        cell.LbName = Widget<UILabel>("Name", go.transform);
        cell.InActiveGroup = Make("InActive", go.transform, GuiLayer);
        cell.ActiveButton = Button("ActiveBtn", cell.InActiveGroup.transform, cell.OnActiveClicked);
        cell.Piece = Widget<UISprite>("Piece", cell.InActiveGroup.transform);
        cell.Piece.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(cell.OnShowPieceInfo));
        cell.Progress = Widget<UISlider>("Progress", cell.InActiveGroup.transform);
        cell.LbProgressNumber = Widget<UILabel>("Number", cell.Progress.transform);
        cell.ActiveGroup = Make("Active", go.transform, GuiLayer);
        cell.lbLv = Widget<UILabel>("Level", cell.ActiveGroup.transform);
        cell.lbFight = Widget<UILabel>("Fight", cell.ActiveGroup.transform);
        cell.lbRank = Widget<UILabel>("Rank", Widget<UISprite>("RankBg", cell.ActiveGroup.transform).transform);
        cell.Stars = Stars<StarGroup>("Stars", cell.ActiveGroup.transform);
        cell.lbEquip = Widget<UILabel>("Equip", cell.ActiveGroup.transform);
        cell.lbTankName = Widget<UILabel>("TankName", cell.ActiveGroup.transform);
    }

    // A soldier panel (the camp or the seat selector): the owned and locked tabs over the grid of cells.
    static SoldiersPanel GrowthSoldiersPanel(GameObject go, int mode)
    {
        var panel = go.AddComponent<SoldiersPanel>();
        panel.Mode = mode;
        Tab("OwnedTab", go.transform, SoldierTabs, 0, panel.OnTabActive, true);
        Tab("LockedTab", go.transform, SoldierTabs, 1, panel.OnTabActive);
        Widget<UIGrid>("Grid", Widget<UIScrollView>("ScrollView", go.transform).transform);
        return panel;
    }

    // The soldiers' panels and cells, and the popups their panels instantiate.
    static void GrowthSoldiers()
    {
        foreach (string cell in new[] { "SoldierCell", "SoldierCellActive" })
            Prefab("Prefabs/GUI/Soldier/" + cell, GrowthSoldierCell);

        // GUIState.SOLDIERACTIVE: the soldier camp.
        Prefab("Prefabs/GUI/Soldier/Panel - SoldierCreate", go => GrowthSoldiersPanel(go, 0));

        // The compare popup of the seat selector, for an occupied seat: the seated soldier beside the chosen one.
        var compare = GrowthBound("Prefabs/GUI/Soldier/ComparePanel", go =>
        {
            var panel = go.AddComponent<SoldierComparePanel>();
            panel.Photo1 = GrowthSoldierIcon("Photo1", go.transform);
            panel.Photo2 = GrowthSoldierIcon("Photo2", go.transform);
            panel.LbFight1 = Widget<UILabel>("Fight1", go.transform);
            panel.LbFight2 = Widget<UILabel>("Fight2", go.transform);
            panel.LbNormals1 = Widget<UILabel>("Normals1", go.transform);
            panel.LbNormals2 = Widget<UILabel>("Normals2", go.transform);
            panel.Specials1 = GrowthSpecials("Specials1", go.transform);
            panel.Specials2 = GrowthSpecials("Specials2", go.transform);
            panel.Decorates = GrowthSprites("Decorate", go.transform, 7);
            Button("OK", go.transform, panel.OnClickOK);
            Button("Cancel", go.transform, panel.OnClickCancel);
        });

        // GUIState.SOLDIERSELECT: the soldier for a tank seat.
        Prefab("Prefabs/GUI/Soldier/Panel - SoldierSelect", go => GrowthSoldiersPanel(go, 1).PrefabComparePanel = compare);

        // GUIState.SOLDIEREQUIP: a tank's five seats ("Soldier Item 1".."5" with the seated soldier's icon and flag),
        // the special attributes of seats 1-3, the skills of seats 4-5 and the popups.
        Prefab("Prefabs/GUI/Soldier/Panel - SoldierEquip", go =>
        {
            var panel = go.AddComponent<SoldierEquipPanel>();
            panel.LbTankName = Widget<UILabel>("TankName", go.transform);
            panel.LbFight = Widget<UILabel>("Fight", go.transform);
            panel.Soldiers = new SoldierIcon[5];
            panel.SlotFlags = new UISprite[5];
            panel.Specials = new SoldierSpecialAttrs[3];
            var decorates = Make("Decorates", go.transform, GuiLayer).transform;
            EventDelegate.Callback[] slotClicks = { panel.OnClickSlot1, panel.OnClickSlot2, panel.OnClickSlot3, panel.OnClickSlot4, panel.OnClickSlot5 };
            for (int i = 0; i < 5; i++)
            {
                var item = Make("Soldier Item " + (i + 1), go.transform, GuiLayer).transform;
                Widget<UISprite>("BG", item);
                panel.Soldiers[i] = GrowthSoldierIcon("Photo Icon", item);
                if (i < 3) panel.Specials[i] = GrowthSpecials("Specials", item);
                // The seat's flag ("+ N" as the guide finds it): the add or lock mark, and the seat's click.
                var flag = Widget<UISprite>("+ " + (i + 1), decorates);
                flag.gameObject.AddComponent<BoxCollider>();
                flag.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(slotClicks[i]));
                panel.SlotFlags[i] = flag;
            }
            EventDelegate.Callback[] leftClicks = { panel.OnClickSkillLeft1, panel.OnClickSkillLeft2, panel.OnClickSkillLeft3, panel.OnClickSkillLeft4 };
            EventDelegate.Callback[] rightClicks = { panel.OnClickSkillRight1, panel.OnClickSkillRight2, panel.OnClickSkillRight3, panel.OnClickSkillRight4 };
            panel.LeftSkills = new SoldierSkillIcon[4];
            panel.RightSkills = new SoldierSkillIcon[4];
            for (int i = 0; i < 4; i++)
            {
                foreach (bool left in new[] { true, false })
                {
                    var skill = Widget<SoldierSkillIcon>((left ? "LeftSkill" : "RightSkill") + (i + 1), panel.transform.Find("Soldier Item " + (left ? 4 : 5)));
                    skill.Icon = Widget<UISprite>("Icon", skill.transform);
                    skill.LbLevel = Widget<UILabel>("Level", skill.transform);
                    skill.LockIcon = Widget<UISprite>("Lock", skill.transform);
                    skill.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(left ? leftClicks[i] : rightClicks[i]));
                    if (left) panel.LeftSkills[i] = skill; else panel.RightSkills[i] = skill;
                }
            }
            // The seated soldier's popup: change the soldier or open its upgrade.
            panel.PanelSelectSolider = Widget<UIPanel>("SelectSoldier", go.transform);
            Widget<UISprite>("hilight", panel.PanelSelectSolider.transform);
            Button("Change", panel.PanelSelectSolider.transform, panel.OnClickChangeSoldier);
            Button("Upgrade", panel.PanelSelectSolider.transform, panel.OnClickUpgradeSoldier);
            // A skill's popup: its name and descriptions.
            panel.PanelSelectSkill1 = Widget<UIPanel>("SelectSkill1", go.transform);
            panel.PanelSelectSkill2 = Widget<UIPanel>("SelectSkill2", go.transform);
            foreach (UIPanel popup in new[] { panel.PanelSelectSkill1, panel.PanelSelectSkill2 })
                foreach (string label in new[] { "name", "desc 1", "desc 2" })
                    Widget<UILabel>(label, popup.transform);
        });

        // SoldierUpgradePanel's skill cell, four of them under the skill tab's table.
        var skillCell = GrowthBound("Prefabs/GUI/Soldier/SkillUpgradeCell", go =>
        {
            var cell = go.AddComponent<SoldierSkillUpgradeCell>();
            cell.Icon = Widget<UISprite>("Icon", go.transform);
            cell.LbName = Widget<UILabel>("Name", go.transform);
            cell.LbDesc1 = Widget<UILabel>("Desc1", go.transform);
            cell.LbDesc2 = Widget<UILabel>("Desc2", go.transform);
            cell.LbNum = Widget<UILabel>("Num", go.transform);
            cell.LbLock = Widget<UILabel>("Lock", go.transform);
            cell.LbLevel = Widget<UILabel>("Level", go.transform);
            cell.BtnUpgrade = Button("Upgrade", go.transform, cell.OnClickUpgrade);
        });

        // An xp card of the soldier's level-up panel: its icon and the chosen count.
        var stuffCell = GrowthBound("Prefabs/GUI/Soldier/StuffCell", go =>
        {
            var cell = go.AddComponent<ItemCell>();
            cell.ResetAtAwake = false;
            cell.Icon = Widget<UISprite>("Icon", go.transform);
            cell.QualityFrame = Widget<UISprite>("Quality", go.transform);
            cell.Number = Widget<UILabel>("Number", go.transform);
        });

        // The soldier's level-up panel: the xp bar and the xp cards.
        var stuffPanel = GrowthBound("Prefabs/GUI/Soldier/StuffPanel", go =>
        {
            var panel = go.AddComponent<SoldierStuffPanel>();
            panel.LbProgress = Widget<UILabel>("Progress", go.transform);
            panel.LbLvProgress = Widget<UILabel>("LvProgress", go.transform);
            panel.LbEmpty = Widget<UILabel>("Empty", go.transform);
            panel.Progress = Widget<UISlider>("Bar", go.transform);
            panel.BtnAuto = Button("AutoBtn", go.transform, panel.OnClickAutoSelect);
            Widget<UILabel>("Label", panel.BtnAuto.transform);
            panel.BtnUpgrade = Button("Upgrade", go.transform, panel.OnClickUpgrade);
            panel.StuffList = Widget<UIGrid>("StuffList", go.transform);
            panel.PrefabStuffCell = stuffCell;
            Button("Close", go.transform, panel.OnClose);
        });

        // The star-up result: the soldier, the stars before and after and the attributes.
        var starUp = GrowthBound("Prefabs/GUI/Soldier/StarUpResult", go =>
        {
            var result = go.AddComponent<SoldierStarUpResult>();
            result.ClipMask = Widget<UIPanel>("ClipMask", go.transform);
            result.Photo = GrowthSoldierIcon("Photo", result.ClipMask.transform);
            result.Star1 = Stars<StarGroup>("Star1", result.ClipMask.transform);
            result.Star2 = Stars<StarGroup>("Star2", result.ClipMask.transform);
            result.LbNames = Widget<UILabel>("Names", result.ClipMask.transform);
            result.LbValuesOrigin = Widget<UILabel>("Origin", result.ClipMask.transform);
            result.LbValuesUp = Widget<UILabel>("Up", result.ClipMask.transform);
            result.LbvaluesAdd = Widget<UILabel>("Add", result.ClipMask.transform);
            result.Arrows = GrowthSprites("Arrow", result.ClipMask.transform, 6);
            Button("Close", go.transform, result.OnClose);
        });

        // The quality-up result: the soldier before and after, the attributes and a skill it gained.
        var qualityUp = GrowthBound("Prefabs/GUI/Soldier/QualityUpResult", go =>
        {
            var result = go.AddComponent<SoldierQualityUpResult>();
            result.ClipMask = Widget<UIPanel>("ClipMask", go.transform);
            result.Photo1 = GrowthSoldierIcon("Photo1", result.ClipMask.transform);
            result.Photo2 = GrowthSoldierIcon("Photo2", result.ClipMask.transform);
            result.LbNames = Widget<UILabel>("Names", result.ClipMask.transform);
            result.LbValuesOrigin = Widget<UILabel>("Origin", result.ClipMask.transform);
            result.LbValuesUp = Widget<UILabel>("Up", result.ClipMask.transform);
            result.LbvaluesAdd = Widget<UILabel>("Add", result.ClipMask.transform);
            result.Arrows = GrowthSprites("Arrow", result.ClipMask.transform, 6);
            result.PnlSkill = Widget<UIPanel>("Skill", result.ClipMask.transform);
            result.PnlSkill.gameObject.AddComponent<TweenPosition>();
            result.SkillIcon = Widget<UISprite>("Icon", result.PnlSkill.transform);
            result.LbSkillName = Widget<UILabel>("Name", result.PnlSkill.transform);
            result.LbSkillDesc = Widget<UILabel>("Desc", result.PnlSkill.transform);
            Button("Close", go.transform, result.OnClose);
        });

        // GUIState.SOLDIERUPGRADE: a soldier's card, its base tab (star, quality and level) and skill tab.
        Prefab("Prefabs/GUI/Soldier/Panel - SoldierUpgrade", go =>
        {
            var panel = go.AddComponent<SoldierUpgradePanel>();
            panel.PrefabSkillUpgradeCell = skillCell;
            panel.PrefabStuffPanel = stuffPanel;
            panel.PrefabStarUpResult = starUp;
            panel.PrefabQualityUpResult = qualityUp;

            var card = Widget<SoldierCardPanel>("Card", go.transform);
            panel.Card = card;
            card.lbName = Widget<UILabel>("Name", card.transform);
            card.lbRank = Widget<UILabel>("Rank", card.transform);
            card.Frame = Widget<UISprite>("Frame", card.transform);
            card.Photo = Widget<UITexture>("Photo", card.transform);
            card.Skills = GrowthSprites("Skill", card.transform, 4);
            card.Star = Stars<StarGroup>("Star", card.transform);

            Tab("BaseTab", go.transform, UpgradeTabs, 0, panel.OnTabActive, true);
            Tab("SkillTab", go.transform, UpgradeTabs, 1, panel.OnTabActive);
            Button("LeftArrow", go.transform, panel.OnClickLeftArrow);
            Button("RightArrow", go.transform, panel.OnClickRightArrow);

            panel.GroupBase = Make("GroupBase", go.transform, GuiLayer);
            panel.LbFight = Widget<UILabel>("Fight", panel.GroupBase.transform);
            panel.LbNormal = Widget<UILabel>("Normal", panel.GroupBase.transform);
            panel.Specials = GrowthSpecials("Specials", panel.GroupBase.transform);

            panel.Group1 = Make("Group1", go.transform, GuiLayer);
            var star = Make("Star", panel.Group1.transform, GuiLayer).transform;
            panel.StarIcon = Widget<UISprite>("Icon", star);
            panel.StarIcon.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(panel.OnClickIcon1));
            panel.StarProgress = Widget<UISlider>("Progress", star);
            panel.LbStarProgress = Widget<UILabel>("Label", star);
            panel.BtnUpgradeStar = Button("Upgrade", star, panel.OnClickUpgradeStar);
            var quality = Make("Quality", panel.Group1.transform, GuiLayer).transform;
            panel.QualityIcon = Widget<UISprite>("Icon", quality);
            panel.QualityIcon.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(panel.OnClickIcon2));
            panel.QualityProgress = Widget<UISlider>("Progress", quality);
            panel.LbQualityProgress = Widget<UILabel>("Label", quality);
            panel.BtnUpgradeQuality = Button("Upgrade", quality, panel.OnClickUpgradeQuality);
            var level = Make("Level", panel.Group1.transform, GuiLayer).transform;
            panel.LevelProgress = Widget<UISlider>("Progress", level);
            panel.LbLevelProgress = Widget<UILabel>("Label", level);
            Button("Upgrade", level, panel.OnClickUpgradeLevel);

            panel.Group2 = Make("Group2", go.transform, GuiLayer);
            panel.SkillTable = Widget<UIGrid>("SkillTable", panel.Group2.transform);
            panel.Group2.SetActive(false);
        });

        // MessageBox.ShowSoldierUpStar / ShowSoldierUpQuality: the cost (gold and material), confirmed or cancelled.
        Prefab("Prefabs/GUI/Soldier/Panel - UpgradeConfirm", go =>
        {
            var box = go.AddComponent<MessageBoxUI>();
            box.titleLabel = Widget<UILabel>("Title", go.transform);
            box.contentLabel = Widget<UILabel>("Content", go.transform);
            Widget<UILabel>("Label Money", go.transform);
            Widget<UILabel>("Label Piece", go.transform);
            box.ConfirmButtom = Widget<UIEventListener>("Confirm", go.transform).gameObject;
            box.confirmLabel = Widget<UILabel>("Label", box.ConfirmButtom.transform);
            box.CancelButtom = Widget<UIEventListener>("Cancel", go.transform).gameObject;
            box.cancelLabel = Widget<UILabel>("Label", box.CancelButtom.transform);
        });
    }

    // The three task panels and their row.
    static void GrowthTasks()
    {
        // A task row: its name, description, progress, rewards, the claim (a click on the row) and the go button.
        var row = GrowthBound("Prefabs/GUI/Task/TaskItem", go =>
        {
            var item = go.AddComponent<TaskItem>();
            go.AddComponent<UISprite>();
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(item.OnClickTaskItem));
            Widget<UILabel>("Name", go.transform);
            Widget<UILabel>("Desc", go.transform);
            Widget<UISprite>("Icon", go.transform);
            var award = Make("Award", go.transform, GuiLayer).transform;
            for (int i = 0; i < 5; i++) Widget<UILabel>("Label", Widget<UISprite>("AwardItem" + i, award).transform);
            Button("GoBtn", go.transform, item.OnClickGoBtn);
            Widget<UILabel>("Status", go.transform);
            Widget<UISprite>("RecvImg", go.transform);
        });

        // A task panel of the given kind: the list under "dialog/Scroll View/Grid" (as the guide finds the story's).
        TaskMainUI TaskPanel(GameObject go, cs.TASK_TYPE_GROUP type)
        {
            var ui = go.AddComponent<TaskMainUI>();
            ui.m_TaskType = type;
            ui.PrefabItem = row;
            ui.scrollView = Widget<UIScrollView>("Scroll View", Make("dialog", go.transform, GuiLayer).transform);
            ui.listGrid = Widget<UIGrid>("Grid", ui.scrollView.transform).gameObject;
            return ui;
        }

        // GUIState.DALIYTASK: the daily tasks, closed by its close button.
        Prefab("Prefabs/GUI/Task/Panel - Task", go =>
        {
            var ui = TaskPanel(go, cs.TASK_TYPE_GROUP.TASK_TYPE_DAILY);
            Button("Close", go.transform, ui.OnClickCloseBtn);
        });
        // GUIState.STORYTASK: the story tasks, the normal and elite tabs and the chapter's info (closed by the back button).
        Prefab("Prefabs/GUI/Task/Panel - StoryTask", go =>
        {
            var ui = TaskPanel(go, cs.TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY);
            Tab("NormalTab", go.transform, StoryTabs, 1, ui.OnTaskTabSelection);
            Tab("EliteTab", go.transform, StoryTabs, 2, ui.OnTaskTabSelection);
            var info = Widget<StoryTaskInfo>("StoryInfo", go.transform);
            info.m_StoryNum = Widget<UILabel>("Num", info.transform);
            info.m_StoryName = Widget<UILabel>("Name", info.transform);
            info.m_StoryDesc = Widget<UILabel>("Desc", info.transform);
            info.m_StoryPic = Widget<UISprite>("Pic", info.transform);
            ui.m_StoryInfoObj = info.gameObject;
        });
        // GUIState.ACHIEVTASK: the achievements (closed by the back button).
        Prefab("Prefabs/GUI/Task/Panel - ArchTask", go => TaskPanel(go, cs.TASK_TYPE_GROUP.TASK_TYPE_ACHIEVE));
    }

    // The army rank panel, its cell and the rank-up popup; the leaderboards and a player's card.
    static void GrowthRanks()
    {
        // GUIState.ARMYRANK: the player's head, name, level and xp, the strip of ranks, the arrows and the help.
        Prefab("Prefabs/GUI/Panel - Rank", go =>
        {
            var ui = go.AddComponent<RankMainUI>();
            ui.scroll = Widget<UIScrollView>("Scroll View", go.transform);
            ui.grid = Widget<UIGrid>("Grid", ui.scroll.transform);
            ui.leftArrow = Make("LeftArrow", go.transform, GuiLayer);
            ui.rightArrow = Make("RightArrow", go.transform, GuiLayer);
            ui.helpBtn = Make("HelpBtn", go.transform, GuiLayer);
            ui.headImg = Widget<UITexture>("Head", go.transform);
            ui.playerID = Widget<UILabel>("ID", go.transform);
            ui.playerNick = Widget<UILabel>("Nick", go.transform);
            ui.playerLevel = Widget<UILabel>("Level", go.transform);
            ui.playerXP = Widget<UILabel>("XP", go.transform);
            ui.XPBar = Widget<UISlider>("XPBar", go.transform);
            ui.tankMaxLevel = Widget<UILabel>("TankMaxLevel", go.transform);
            ui.rangerMaxLevel = Widget<UILabel>("RangerMaxLevel", go.transform);
            ui.achievements = Widget<UILabel>("Achievements", go.transform);
            ui.bonusDesc = Widget<UILabel>("BonusDesc", go.transform);
            ui.helpFrame = Make("Help", go.transform, GuiLayer);
            ui.helpMask = Make("Mask", ui.helpFrame.transform, GuiLayer);
            ui.helpText = Widget<UILabel>("Text", ui.helpFrame.transform);
            ui.helpFrame.SetActive(false);
        });

        // A rank of the strip: locked, current or earned.
        Prefab("Prefabs/GUI/RankCell", go =>
        {
            var cell = go.AddComponent<RankCell>();
            cell.rankIcon = Widget<UISprite>("Icon", go.transform);
            cell.lockIcon = Widget<UISprite>("Lock", go.transform);
            cell.rankMask = Widget<UISprite>("Mask", go.transform);
            cell.rankName = Widget<UILabel>("Name", go.transform);
            cell.bonusName = Widget<UILabel>("BonusName", go.transform);
            cell.bonusValue = Widget<UILabel>("BonusValue", go.transform);
            cell.unlockText = Widget<UILabel>("UnlockText", go.transform);
            cell.unlockValue = Widget<UILabel>("UnlockValue", go.transform);
            cell.rankStat = Widget<UILabel>("Stat", go.transform);
            cell.currHighlight = Widget<UISprite>("Highlight", go.transform).gameObject;
        });

        // GUIState.ARMYRANKUP: the new rank's name, icon and bonus; a click on the mask closes it.
        Prefab("Prefabs/GUI/Panel - RankUp", go =>
        {
            var ui = go.AddComponent<RankUpUI>();
            ui.mask = Make("Mask", go.transform, GuiLayer);
            ui.rankName = Widget<UILabel>("Name", go.transform);
            ui.rankIcon = Widget<UISprite>("Icon", go.transform);
            ui.rankBonus = Widget<UILabel>("Bonus", go.transform);
        });

        // GUIState.TOPRANK: the friends' and the world's boards, by score, listed in the grid (its first child is the row
        // template: rank, name, level, score and id; a click opens the player's card).
        Prefab("Prefabs/GUI/TopRank/Panel - TopRank", go =>
        {
            var panel = go.AddComponent<TopRankPanel>();
            panel.ScrollView = Widget<UIScrollView>("Scroll View", go.transform);
            var grid = Widget<UIGridEx>("Grid", panel.ScrollView.transform);
            grid.arrangement = UIGrid.Arrangement.Vertical;
            grid.cellHeight = 100f;
            panel.m_RankListGrid = grid;
            var item = Widget<TopRankItem>("Item", grid.transform);
            item.RankLab = Widget<UILabel>("Rank", item.transform);
            item.RankSpr = Widget<UISprite>("RankSpr", item.transform);
            item.NameLab = Widget<UILabel>("Name", item.transform);
            item.LevelLab = Widget<UILabel>("Level", item.transform);
            item.ScoreLab = Widget<UILabel>("Score", item.transform);
            item.IDLab = Widget<UILabel>("ID", item.transform);
            Tab("FriendTab", go.transform, TopRankBoards, (int)cs.CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_FRIEND, panel.OnSwitchRankTab, true);
            Tab("WorldTab", go.transform, TopRankBoards, (int)cs.CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_ALL, panel.OnSwitchRankTab);
            Tab("BpTab", go.transform, TopRankScores, (int)cs.CS_TOP_RANK_TYPE.CS_TOP_RANK_BP, panel.OnSwitchScoreTab, true);
            Tab("EndlessTab", go.transform, TopRankScores, (int)cs.CS_TOP_RANK_TYPE.CS_TOP_RANK_ENDLESS, panel.OnSwitchScoreTab);
            Tab("PvpTab", go.transform, TopRankScores, (int)cs.CS_TOP_RANK_TYPE.CS_TOP_RANK_PVP, panel.OnSwitchScoreTab);
        });

        // GUIState.USERDETAIL: a ranked player's card.
        Prefab("Prefabs/GUI/TopRank/Panel - UserDetail", go =>
        {
            var card = go.AddComponent<UserDetailPanel>();
            card.LevelLab = Widget<UILabel>("Level", go.transform);
            card.NameLab = Widget<UILabel>("Name", go.transform);
            card.IDLab = Widget<UILabel>("ID", go.transform);
            card.FightLab = Widget<UILabel>("Fight", go.transform);
            card.ScoreLab = Widget<UILabel>("Score", go.transform);
            card.PassLab = Widget<UILabel>("Pass", go.transform);
            card.ArmyRank = Widget<UISprite>("ArmyRank", go.transform);
            card.SoliderIcons = new SimpleSoliderIconItem[0];
            Button("Close", go.transform, card.OnClose);
        });
    }

    // The friends' rows: the endless road's score board and the friends board.
    static void GrowthFriends()
    {
        // A row of the endless road's friends' score board: rank, name, week's best, and the driver and tank or the
        // player's own mark.
        Prefab("Prefabs/GUI/BoardCell", go =>
        {
            var cell = go.AddComponent<EndlessRankCell>();
            cell.rankLab = Widget<UILabel>("Rank", go.transform);
            cell.rankTitleSpr = Widget<UISprite>("Title", go.transform);
            cell.nameLab = Widget<UILabel>("Name", go.transform);
            cell.scoreLab = Widget<UILabel>("Score", go.transform);
            cell.driverSpr = Widget<UISprite>("Driver", go.transform);
            cell.tankSpr = Widget<UISprite>("Tank", go.transform);
            cell.showOffObj = Widget<UISprite>("ShowOff", go.transform).gameObject;
        });

        // A friend's row: rank, name, medal, head, the heart button (a direct child, its click wired by the board) and
        // the co-op invite button.
        Prefab("Prefabs/GUI/RelaCell", go =>
        {
            var cell = go.AddComponent<RelaCell>();
            cell.rankText = Widget<UILabel>("Rank", go.transform);
            cell.nickText = Widget<UILabel>("Nick", go.transform);
            cell.UIRankImg = Widget<UISprite>("RankImg", go.transform);
            cell.UIHeadImg = Widget<UITexture>("Head", go.transform);
            cell.UIHeartUmg = Widget<UISprite>("Heart", go.transform);
            cell.UIHeartUmg.gameObject.AddComponent<UIButton>();
            cell.UIHeartUmg.gameObject.AddComponent<BoxCollider>();
            cell.btnInvitePlayer = Widget<UIImageButton>("Invite", go.transform);
            cell.lblButtonTips = Widget<UILabel>("Tips", cell.btnInvitePlayer.transform);
        });
    }
}
