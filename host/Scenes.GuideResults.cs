// The prefabs the guide, the notices, the stage entry and the battle results load by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterGuideResults()
    {
        // SysNotice.instance: the floating notice, with the label its text goes to.
        Prefab("Prefabs/GUI/ObjectPrefabs/SysNotice", go =>
            go.AddComponent<SysNotice>().ContentLab = Widget<UILabel>("Content", go.transform));
        RegisterGuide();
        RegisterStageEntry();
        RegisterLoot();
        RegisterBattleResults();
        RegisterShells();
    }

    // The new player's guide: the talk, the tip box, the highlight ring and the two masks.
    static void RegisterGuide()
    {
        // GuideGirlTalk: a click on the panel goes on once its "click to continue" tip shows (after 2 s).
        Prefab("Guide/Panel - Guide Girl", go =>
        {
            go.AddComponent<ClickContinueGame>().ClickTip = Widget<UILabel>("ClickTip", go.transform).gameObject;
            Widget<UILabel>("Label", go.transform);
        });
        // GuideTipBox: the instruction text and its box.
        Prefab("Guide/Panel - Guide Text", go =>
        {
            Widget<UILabel>("Label", go.transform);
            Widget<UISprite>("Guide box", go.transform);
        });
        // CircleGuide: the ring around a guided button, with the parts a step switches off.
        Prefab("Guide/Panel - Guide Circle", go =>
        {
            foreach (string part in new[] { "Arrow", "HoleMask", "Hand", "Wave Circle" })
                Make(part, go.transform, GuiLayer);
        });
        // MaskBattleField: the spot on the field; its second child is the arrow a step may show.
        Prefab("Guide/HoleMask", go =>
        {
            go.layer = 0;
            Make("Hole", go.transform);
            Make("Arrow", go.transform).SetActive(false);
        });
        // MaskMainUI: the city's full-screen mask whose click goes on ("OnClickUIMask").
        Prefab("Guide/UIMask", go =>
        {
            go.AddComponent<ClickContinueGameEx>();
            Widget<UISprite>("Mask", go.transform);
            Widget<UILabel>("Label", go.transform);
        });
    }

    // A stage's description with its start and sweep buttons, the door leaving stage select, and
    // the endless tower's entry with its shop.
    static void RegisterStageEntry()
    {
        // StageDescUI (GUIState.STAGEDESC): the stage's texts, drops, stars, tank, sweeps and buttons.
        Prefab("Prefabs/GUI/Stages/Panel - StageDesc", go =>
        {
            var desc = go.AddComponent<StageDescUI>();
            Transform window = Make("DownWindow", Make("animattion", go.transform, GuiLayer).transform, GuiLayer).transform;
            desc.nameLab = Widget<UILabel>("Name", window);
            desc.descLab = Widget<UILabel>("Desc", window);
            desc.fightLab = Widget<UILabel>("Fight", window);
            desc.consumeLab = Widget<UILabel>("Consume", window);
            desc.leftTimesLab = Widget<UILabel>("Label", Widget<UISprite>("LeftTimes", window).transform);
            desc.m_SelfTankIcon = Widget<UISprite>("TankIcon", window);
            desc.m_SelfTankRankIcon = Widget<UISprite>("TankRank", window);
            desc.m_RaiderList = new SoldierIcon[0];
            // The three stars won; pressing them shows the star tasks' descriptions.
            desc.m_StageStarPanel = Widget<UISprite>("Stars", window).gameObject;
            desc.m_StageStarDescPanel = Widget<UISprite>("StarDesc", window).gameObject;
            desc.m_StageStarDescPanel.SetActive(false);
            desc.m_StageStarList = new GameObject[3];
            desc.m_StageStarDesc = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                desc.m_StageStarList[i] = Widget<UISprite>("Star" + (i + 1), desc.m_StageStarPanel.transform).gameObject;
                desc.m_StageStarDesc[i] = Widget<UILabel>("Desc" + (i + 1), desc.m_StageStarDescPanel.transform);
            }
            // The drop slots: background, icon, quality frame and fragment mark.
            const int drops = 4;
            desc.m_ItemsBk = new GameObject[drops];
            desc.m_spGetItems = new UISprite[drops];
            desc.m_ItemQuality = new UISprite[drops];
            desc.m_ItemFragmet = new UISprite[drops];
            for (int i = 0; i < drops; i++)
            {
                var bk = Widget<UISprite>("Drop" + i, window).gameObject;
                desc.m_ItemsBk[i] = bk;
                desc.m_spGetItems[i] = Widget<UISprite>("Icon", bk.transform);
                desc.m_ItemQuality[i] = Widget<UISprite>("Quality", bk.transform);
                desc.m_ItemFragmet[i] = Widget<UISprite>("Fragment", bk.transform);
            }
            // The sweeps, open on a 3-star stage.
            desc.SweepActiveGo = Make("Sweep", window, GuiLayer);
            desc.SweepLeftTimes = Widget<UILabel>("LeftTimes", desc.SweepActiveGo.transform);
            desc.SweepNumLab = Widget<UILabel>("Tickets", desc.SweepActiveGo.transform);
            Button("SweepOne", desc.SweepActiveGo.transform, desc.OnClickSweepSingleBtn);
            Button("SweepMult", desc.SweepActiveGo.transform, desc.OnClickSweepMultBtn);
            desc.SweepCloseGo = Make("SweepClosed", window, GuiLayer);
            Button("StartBtn", window, desc.OnClickStartBtn);
            Button("BackBtn", window, desc.OnClickBackBtn);
        });
        // The door that closes when stage select is left for the city.
        Prefab("Prefabs/GUI/Stages/Panel - TransScene", go =>
        {
            go.AddComponent<TransSceneUI>();
            Make("Door", go.transform, GuiLayer).AddComponent<Animator>();
        });
        // FightPrepare (GUIState.ENDLESS): the tower's entry, its shop (store 7) on the board, the start button and the
        // friends' scores.
        Prefab("Prefabs/GUI/Panel - FightPrepare", go =>
        {
            var prepare = go.AddComponent<FightPrepare>();
            prepare.BlingEff = Make("Bling", go.transform, GuiLayer);
            prepare.boardGO = Make("Board", go.transform, GuiLayer);
            var shop = prepare.boardGO.AddComponent<EndlessShopUI>();
            shop.ItemGrid = Widget<UIGrid>("Grid", prepare.boardGO.transform).gameObject;
            shop.BlessBuffDesc = Widget<UILabel>("BlessBuff", prepare.boardGO.transform);
            Button("StartBtn", go.transform, prepare.StartFight);
            // The friends' scores on the endless road (TowerBoard), asked for each time the panel shows.
            var friends = Make("TowerBoard", go.transform, GuiLayer).AddComponent<TowerBoard>();
            friends.FriendGrid = Widget<UIGrid>("Grid", friends.transform).gameObject;
        });
        // One good of the tower's shop: icon, price, owned count (its badge toggles) and the buy button.
        Prefab("Prefabs/GUI/EndlessItem", go =>
        {
            var item = go.AddComponent<EndlessShopItem>();
            item.iconSpr = Widget<UISprite>("Icon", go.transform);
            item.priceSpr = Widget<UISprite>("PriceIcon", go.transform);
            item.priceNumLab = Widget<UILabel>("Price", go.transform);
            item.itemOwnNumLab = Widget<UILabel>("Label", Widget<UISprite>("Own", go.transform).transform);
            item.itemNameLab = Widget<UILabel>("Name", go.transform);
            item.itemDescLab = Widget<UILabel>("Desc", go.transform);
            Button("BuyBtn", go.transform, item.OnClickBuyBtn);
        });
    }

    // The loot panels of the city: the reward one by one, an opened box's and the sweeps' lists, a whole card.
    static void RegisterLoot()
    {
        // AwardLootResult (GUIState.LOOTSINGLE): the commander's XP step, then money and each item a click at a time.
        Prefab("Prefabs/GUI/Panel - AwardLoot", go =>
        {
            var award = go.AddComponent<AwardLootResult>();
            ResultSteps(award, go);
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(award.OnClickPanel));
        });
        // BoxLoot (GUIState.BOXLOOT): one box at a time (several scroll by), then the quit button.
        Prefab("Prefabs/GUI/Loot/Panel - BoxLoot", go =>
        {
            var loot = go.AddComponent<BoxLoot>();
            LootList(loot, go);
            loot.QuitBtn = Button("QuitBtn", go.transform, loot.QuitThisDlg).gameObject;
        });
        // One box of a loot list: its number and the grid its items' cells go in.
        Prefab("Prefabs/GUI/Loot/BoxLootSingle", go =>
        {
            var box = go.AddComponent<BoxLootSingle>();
            box.Grid = Widget<UIGrid>("Grid", go.transform);
            box.Index = Widget<UILabel>("Index", go.transform);
        });
        // SweepLoot (GUIState.SWEEPLOOT): a box per sweep; quitting goes on to the reward panel's XP step.
        Prefab("Prefabs/GUI/Loot/Panel - SweepLoot", go =>
        {
            var loot = go.AddComponent<SweepLoot>();
            LootList(loot, go);
            loot.QuitBtn = Button("QuitBtn", go.transform, loot.QuitThisDlg).gameObject;
        });
        // One sweep's box.
        Prefab("Prefabs/GUI/Loot/SweepLootSingle", go =>
        {
            var box = go.AddComponent<SweepLootSingle>();
            box.Grid = Widget<UIGrid>("Grid", go.transform);
            box.Index = Widget<UILabel>("Index", go.transform);
        });
        // WholeCardLoot (GUIState.GETWHOLECARD): a new (or converted) tank, arm or soldier card; a click closes it.
        Prefab("Prefabs/GUI/Loot/Panel - WholeCard", go =>
        {
            var card = go.AddComponent<WholeCardLoot>();
            card.title = Widget<UISprite>("Title", go.transform);
            card.decomposeGo = Widget<UISprite>("Decompose", go.transform).gameObject;
            card.decomposeText = Widget<UILabel>("Text", card.decomposeGo.transform);
            card.tankCard = Widget<TankCardLoot>("TankCard", go.transform);
            card.tankCard.lbName = Widget<UILabel>("Name", card.tankCard.transform);
            card.tankCard.Frame = Widget<UISprite>("Frame", card.tankCard.transform);
            card.tankCard.Photo = Widget<UITexture>("Photo", card.tankCard.transform);
            card.tankCard.Star = Stars<StarGroup>("Stars", card.tankCard.transform);
            card.armCard = Widget<ArmCardLoot>("ArmCard", go.transform);
            card.armCard.nameLab = Widget<UILabel>("Name", card.armCard.transform);
            card.armCard.descLab = Widget<UILabel>("Desc", card.armCard.transform);
            card.armCard.posLab = Widget<UILabel>("Pos", card.armCard.transform);
            card.soldierCard = Widget<SoldierCardLoot>("SoldierCard", go.transform);
            card.soldierCard.lbName = Widget<UILabel>("Name", card.soldierCard.transform);
            card.soldierCard.Frame = Widget<UISprite>("Frame", card.soldierCard.transform);
            card.soldierCard.Photo = Widget<UITexture>("Photo", card.soldierCard.transform);
            card.soldierCard.Star = Stars<StarGroup>("Stars", card.soldierCard.transform);
            card.soldierCard.Skills = new UISprite[4];
            for (int i = 0; i < 4; i++)
                card.soldierCard.Skills[i] = Widget<UISprite>("Skill" + i, card.soldierCard.transform);
        });
    }

    // A loot list (LootGroup): the single box's place, the scroll view of several, the quit
    // button (shown once the boxes have scrolled by), the splash mask and the opening effect, whose
    // clip's end (ClipEvents, the frame after it shows, so once the result is set) shows the list
    // and starts its scroll.
    static void LootList(LootGroup loot, GameObject go)
    {
        loot.ItemListGO = Make("Items", go.transform, GuiLayer);
        loot.MultiGroupGO = Make("Multi", go.transform, GuiLayer);
        loot.ScrollView = Widget<UIScrollView>("ScrollView", loot.MultiGroupGO.transform);
        loot.ScrollView.gameObject.AddComponent<UIPanel>();
        loot.SplashMask = Make("SplashMask", go.transform, GuiLayer);
        loot.OpenLootEffect = Make("OpenEffect", go.transform, GuiLayer);
        ClipEvents(loot.OpenLootEffect, go.transform, "OpenLootEffectEnd", "BeginScroll").IntroSeconds = 0f;
    }

    // The steps a result panel (LootOneByOne) plays: the commander's XP (its level-up labels) under
    // a group shown with it, the level-up, and the loot panel with the item cell and its name.
    // Each animated step carries its Animator and the clip events (ClipEvents) that tell the panel
    // when its intro and outro end.
    static void ResultSteps(LootOneByOne result, GameObject go)
    {
        var commander = Make("Commander", go.transform, GuiLayer);
        commander.SetActive(false);
        result.CommanderXPUI = XpUI(Animated("CommanderXP", commander.transform, go, out result.CommanderXPAnim));
        result.CommanderAddXPUI = result.CommanderXPUI.gameObject;
        result.CommanderLevelUpUI = Animated("LevelUp", go.transform, go, out result.CommanderLevelAnim);
        result.CommanderXPUI.UpOldLevel = Widget<UILabel>("OldLevel", result.CommanderLevelUpUI.transform);
        result.CommanderXPUI.UpNewLevel = Widget<UILabel>("NewLevel", result.CommanderLevelUpUI.transform);
        result.CommanderXPUI.UpAttrs = new UILabel[3];
        for (int i = 0; i < 3; i++)
            result.CommanderXPUI.UpAttrs[i] = Widget<UILabel>("Attr" + i, result.CommanderLevelUpUI.transform);

        result.LootItemPanel = Make("Loot", go.transform, GuiLayer);
        result.lootItemCell = Widget<ItemCell>("Item", result.LootItemPanel.transform);
        result.lootItemCell.Icon = Widget<UISprite>("Icon", result.lootItemCell.transform);
        result.lootItemCell.Number = Widget<UILabel>("Number", result.lootItemCell.transform);
        result.lootItemCell.NumberGo = result.lootItemCell.Number.gameObject;
        result.lootItemName = Widget<UILabel>("Name", result.LootItemPanel.transform);
    }

    // An animated step of a result panel: its Animator, and its clip events sent to the panel as "WinEffectEnd".
    static GameObject Animated(string name, Transform parent, GameObject panel, out Animator anim)
    {
        var go = Make(name, parent, GuiLayer);
        anim = go.AddComponent<Animator>();
        ClipEvents(go, panel.transform, "WinEffectEnd");
        return go;
    }

    // An object's clip events (ClipEvents), each sent to the listener by a messager for each callback.
    static ClipEvents ClipEvents(GameObject go, Transform listener, params string[] callbacks)
    {
        foreach (string callback in callbacks)
        {
            var messager = go.AddComponent<AnimationMessager>();
            messager.CallbackName = callback;
            messager.EventListener = listener;
        }
        return go.AddComponent<ClipEvents>();
    }

    // An XP row (AddXpUI): name, level, XP gained and the head picture.
    static AddXpUI XpUI(GameObject go)
    {
        var xp = go.AddComponent<AddXpUI>();
        xp.xpName = Widget<UILabel>("Name", go.transform);
        xp.XPLevel = Widget<UILabel>("Level", go.transform);
        xp.addXP = Widget<UILabel>("AddXP", go.transform);
        xp.headImg = Widget<UITexture>("Head", go.transform);
        return xp;
    }

    // The battle's panels: the joystick settings, the won and lost stage's results, the tower's score.
    static void RegisterBattleResults()
    {
        // SetJoyParamUIEvents (the stage pause panel's "SetJoyParamBtn"): the 15 joystick values,
        // each the label of its input box, with save and back.
        Prefab("Prefabs/GUI/Tmp - Panel - SetJoyParam", go =>
        {
            var joy = go.AddComponent<SetJoyParamUIEvents>();
            UILabel Field(string name)
            {
                var box = Widget<UISprite>(name, go.transform);
                var input = box.gameObject.AddComponent<UIInput>();
                input.label = Widget<UILabel>("Label", box.transform);
                return input.label;
            }
            joy.CenterPosX = Field("CenterPosX");
            joy.CenterPosY = Field("CenterPosY");
            joy.Radius = Field("Radius");
            joy.NoResponseRadius = Field("NoResponseRadius");
            joy.IsFixed = Field("IsFixed");
            joy.ClipRectLeft = Field("ClipRectLeft");
            joy.ClipRectTop = Field("ClipRectTop");
            joy.ClipRectRight = Field("ClipRectRight");
            joy.ClipRectBottom = Field("ClipRectBottom");
            joy.ClipRadius = Field("ClipRadius");
            joy.ClipType = Field("ClipType");
            joy.ResponseRange = Field("ResponseRange");
            joy.ClipCenterPosX = Field("ClipCenterPosX");
            joy.ClipCenterPosY = Field("ClipCenterPosY");
            joy.NoBtnResponseLength = Field("NoBtnResponseLength");
            Button("Save", go.transform, joy.OnClickSave);
            Button("Back", go.transform, joy.OnClickBackToMenu);
        });

        // BattleVictory: "Victory" with the stars' tasks, the commander's XP and level-up, the
        // tank's and soldiers' XP, then the stage's loot; a click on the panel goes on, the last
        // back to the stage map.
        Prefab("Prefabs/GUI/Battle/Panel - BattleWin", go =>
        {
            var win = go.AddComponent<BattleVictory>();
            win.VictoryUI = Animated("Victory", go.transform, go, out win.VictoryAnim);
            win.LabStarDesc = new UILabel[3];
            win.StarSpinEff = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                win.LabStarDesc[i] = Widget<UILabel>("StarDesc" + i, win.VictoryUI.transform);
                win.StarSpinEff[i] = Make("StarSpin" + i, win.VictoryUI.transform, GuiLayer);
            }
            ResultSteps(win, go);
            win.TankRaiderXPUI = Animated("TankXP", go.transform, go, out win.TankRaiderXPAnim);
            win.TankXPUI = XpUI(Make("Tank", win.TankRaiderXPUI.transform, GuiLayer));
            win.TankXPUI.starGroup = Stars<StarGroup>("Stars", win.TankXPUI.transform);
            win.RaiderXPGrid = Widget<UIGrid>("Raiders", win.TankRaiderXPUI.transform);
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(win.OnClickPanel));
        });
        // A soldier's XP row on the victory panel.
        Prefab("Prefabs/GUI/Battle/RaiderXP", go =>
        {
            var xp = go.AddComponent<AddXpUI>();
            xp.starGroup = Stars<StarGroup>("Stars", go.transform);
            xp.addXP = Widget<UILabel>("AddXP", go.transform);
            xp.XPLevel = Widget<UILabel>("Level", go.transform);
        });
        // BattleFailUI: the failure panel, whose clip's intro event (ClipEvents) freezes it on a guide
        // stage and is otherwise followed by its end, which shows the upgrade suggestions (the tank
        // institute, the soldiers, the lottery, the shop); the replay button (UIEvent runs it by its
        // name) and the return, to the fort or the stage map.
        Prefab("Prefabs/GUI/Battle/Panel - BattleFail", go =>
        {
            var fail = go.AddComponent<BattleFailUI>();
            fail.FailureAnimation = go.AddComponent<Animator>();
            ClipEvents(go, go.transform, "ShowBattleFailUI").OutroFollowsIntro = true;
            fail.UpgradeObj = Make("Upgrade", go.transform, GuiLayer);
            fail.UpgradeObj.AddComponent<Animation>();
            fail.UpgradeObj.SetActive(false);
            Button("TankRole", fail.UpgradeObj.transform, fail.OnClickUI1);
            Button("Soldier", fail.UpgradeObj.transform, fail.OnClickUI2);
            Button("Lottery", fail.UpgradeObj.transform, fail.OnClickUI3);
            Button("Shop", fail.UpgradeObj.transform, fail.OnClickUI4);
            fail.RetryButton = BattleButton("btnReplay", go.transform);
            fail.ReturnButton = Button("StageDescBackBtn", go.transform, fail.OnClickBtn1).gameObject;
        });
        // The endless tower's end: EndlessScorePanel's score breakdown (shown once the END reply
        // comes) with return and share, and EndlessBossLoot's boss boxes, whose items show once
        // the opening effect's clip ends (their cells, filled before they first wake, keep their item).
        Prefab("Prefabs/GUI/Battle/Panel - EndlessResult 1", go =>
        {
            var score = go.AddComponent<EndlessScorePanel>();
            score.ScorePanelGO = Make("ScorePanel", go.transform, GuiLayer);
            score.ScorePanelGO.SetActive(false);
            Transform panel = score.ScorePanelGO.transform;
            score.Score = Widget<UILabel>("Score", panel);
            score.VIP = Widget<UILabel>("VIP", panel);
            score.AdditionVIP = Widget<UILabel>("AdditionVIP", panel);
            score.AdditionSoldier = Widget<UILabel>("AdditionSoldier", panel);
            score.AdditionBuffScore = Widget<UILabel>("AdditionBuffScore", panel);
            score.AdditionBuffCoin = Widget<UILabel>("AdditionBuffCoin", panel);
            score.Coin = Widget<UILabel>("Coin", panel);
            score.CoinAddition = Widget<UILabel>("CoinAddition", panel);
            score.Score1 = Widget<UILabel>("Score1", panel);
            score.Num1 = Widget<UILabel>("Num1", panel);
            score.Score2 = Widget<UILabel>("Score2", panel);
            score.Num2 = Widget<UILabel>("Num2", panel);
            score.Score3 = Widget<UILabel>("Score3", panel);
            score.Num3 = Widget<UILabel>("Num3", panel);
            score.BreakFlag = Make("BreakFlag", panel, GuiLayer);
            Button("Return", panel, score.OnClickReturn);
            Button("Share", panel, score.OnClickShare);

            var boss = go.AddComponent<EndlessBossLoot>();
            boss.BossLootGo = Make("BossLoot", go.transform, GuiLayer);
            boss.BossLootGo.SetActive(false);
            boss.OpenLootEffect = Make("OpenEffect", boss.BossLootGo.transform, GuiLayer);
            ClipEvents(boss.OpenLootEffect, go.transform, "OpenLootEffectEnd");
            boss.LootItems = Make("Items", boss.BossLootGo.transform, GuiLayer);
            boss.LootItemList = new System.Collections.Generic.List<GameObject>();
            boss.LootBoxList = new System.Collections.Generic.List<UILabel>();
            for (int i = 0; i < 3; i++)
            {
                var cell = Widget<ItemCell>("Box" + i, boss.LootItems.transform);
                cell.ResetAtAwake = false;
                cell.Icon = Widget<UISprite>("Icon", cell.transform);
                cell.Number = Widget<UILabel>("Number", cell.transform);
                cell.NumberGo = cell.Number.gameObject;
                boss.LootItemList.Add(cell.gameObject);
                boss.LootBoxList.Add(Widget<UILabel>("BoxName", cell.transform));
            }
            Button("Close", boss.BossLootGo.transform, boss.QuitThisDlg);
        });
    }

    // The shells the weapon table names besides weapons 1001's and 2001's, the blast range and
    // split shell of the explosions, and tank role 1002's model.
    static void RegisterShells()
    {
        foreach (string shell in new[] { "Ammo_1101", "Ammo_2016", "Ammo_2005", "Ammo_2701" })
            Prefab("Prefabs/Ammos/" + shell, Shell);
        // HitExplosionRange: the two trigger bars (a cross, or one square) that gather the blast's targets.
        Prefab("Prefabs/Ammos/ExplosionRange", go =>
        {
            go.layer = 0;
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<HitExplosionRange>();
        });
        // A split shell: the fire points its pieces fly from (explosion 2702 splits into 3), under
        // "FirePoints" as on a tank (a fire point takes its tank from its grandparent).
        Prefab("Prefabs/Ammos/SplitAmmo", go =>
        {
            go.layer = 0;
            Transform points = Make("FirePoints", go.transform).transform;
            for (int i = 0; i < 3; i++)
                Make("firepoint" + i, points).AddComponent<FirePoint>();
        });
        // The player's model for tank role 1002.
        Prefab("Prefabs/TankPrefabs/tank1002", TankModel);
    }
}
