// The prefabs of the steel arena's and the fort's panels, loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterArenaFort()
    {
        // GUIState.STEELARENA, the arena's home: SteelArena with the six power brackets (each its range and
        // its selected mark), the bracket's name, today's challenges, rank and score, the own rank and score,
        // the help page, and the buttons into the fight, the ticket purchase (shown once the day's challenges
        // are used up; not named "BuySteel", the name the ticket dialog is found by), the ranking, the own
        // score, the PvP shop and the help.
        Prefab("Prefabs/GUI/PVE/Panel - SteelArena", go =>
        {
            var arena = go.AddComponent<SteelArena>();
            arena.m_PowerPanel = Make("Power", go.transform, GuiLayer);
            for (int level = 1; level <= 6; level++)
            {
                var power = Make("Power" + level, arena.m_PowerPanel.transform, GuiLayer);
                Widget<UILabel>("powerValue", power.transform);
                Make("selBk", power.transform, GuiLayer);
            }
            arena.m_LevelName = Widget<UILabel>("LevelName", go.transform);
            arena.m_UILeftTimes = Widget<UILabel>("LeftTimes", go.transform);
            arena.m_UIRank = Widget<UILabel>("Rank", go.transform);
            arena.m_UIScore = Widget<UILabel>("Score", go.transform);
            arena.m_MyTopRank = Widget<UILabel>("MyTopRank", go.transform);
            arena.m_MyScore = Widget<UILabel>("MyScore", go.transform);
            arena.m_HelpPanel = Make("Help", go.transform, GuiLayer);
            Button("Close", arena.m_HelpPanel.transform, arena.OnCloseHelpPanel);
            arena.m_HelpPanel.SetActive(false);
            arena.m_BuySteelButton = Button("BuySteelBtn", go.transform, arena.OnClickBuySteel).gameObject;
            Button("EnterFight", go.transform, arena.OnClickEnterFight);
            Button("Ranking", go.transform, arena.OnClickSteelRanking);
            Button("MyScoreBtn", go.transform, arena.OnClickMyScore);
            Button("ShopBtn", go.transform, arena.ShowPVPShop);
            Button("HelpBtn", go.transform, arena.OnOpenHelpPanel);
        });

        // SteelVS's opponent card: AdversaryInfo with the opponent's head and name.
        var adver = Prefab("Prefabs/GUI/PVE/AdverItem", go =>
        {
            var info = go.AddComponent<AdversaryInfo>();
            info.m_SelfTankIcon = Widget<UITexture>("Head", go.transform);
            info.m_PlayerName = Widget<UILabel>("Name", go.transform);
        });

        // GUIState.STEELVS, the opponents: SteelVS with the cards' grid in its scroll, the next challenge's
        // countdown, the average power and the refresh's price, the free and the paid fight buttons and
        // the paid refresh.
        Prefab("Prefabs/GUI/PVE/Panel - ArenaVs", go =>
        {
            var vs = go.AddComponent<SteelVS>();
            vs.m_ScrollView = Widget<UIScrollView>("Scroll", go.transform);
            vs.m_ScrollView.gameObject.AddComponent<UIPanel>();
            vs.m_listGrid = Widget<UIGrid>("Grid", vs.m_ScrollView.transform);
            vs.m_ItemPrefab = adver;
            vs.m_UINextTime = Widget<UILabel>("NextTime", go.transform);
            vs.m_AvrPower = Widget<UILabel>("AvrPower", go.transform);
            vs.m_RefreshCost = Widget<UILabel>("RefreshCost", go.transform);
            vs.m_Fight = Button("Fight", go.transform, vs.OnClickEnterFight).gameObject;
            vs.m_FocusFight = Button("FocusFight", go.transform, vs.OnClickFocusEnterFight).gameObject;
            Button("Change", go.transform, vs.OnClickChangeAdversary);
        });

        // The ticket dialog BuySteelDialog puts under the GUI camera: BuySteel with its purchase page (VIP
        // level, purchases, price, buy one, buy five), its VIP page (the next level, recharge) and cancel.
        Prefab("Prefabs/GUI/PVE/Panel - BuySteel", go =>
        {
            var buy = go.AddComponent<BuySteel>();
            var page = Make("Buy", go.transform, GuiLayer);
            buy.m_BuyUi.m_BuyPanel = page;
            buy.m_BuyUi.m_LabVipLevel = Widget<UILabel>("Vip", page.transform);
            buy.m_BuyUi.m_LabBuyTimes = Widget<UILabel>("Times", page.transform);
            buy.m_BuyUi.m_Cost = Widget<UILabel>("Cost", page.transform);
            Button("BuyOne", page.transform, buy.OnClickBuyOne);
            Button("BuyFive", page.transform, buy.OnClickBuyFive);
            var vip = Make("Vip", go.transform, GuiLayer);
            buy.m_VipUi.m_VipPanel = vip;
            buy.m_VipUi.m_LabVipLevel = Widget<UILabel>("Level", vip.transform);
            Button("Recharge", vip.transform, buy.OnClickGoRecharge);
            Button("Cancel", go.transform, buy.OnClickCancel);
        });

        // One row of the arena's ranking: TopRankItem with rank, name, score and level.
        var rankItem = Prefab("Prefabs/GUI/PVE/RankItem", go =>
        {
            var item = go.AddComponent<TopRankItem>();
            item.RankLab = Widget<UILabel>("Rank", go.transform);
            item.NameLab = Widget<UILabel>("Name", go.transform);
            item.ScoreLab = Widget<UILabel>("Score", go.transform);
            item.LevelLab = Widget<UILabel>("Level", go.transform);
        });

        // GUIState.STEELRANKING: SteelRankingPanel with the rows' grid (RankItem) in its scroll, the
        // bracket's name, the own rank and the bracket's up and down buttons.
        Prefab("Prefabs/GUI/PVE/Panel -SteelRankTop", go =>
        {
            var ranking = go.AddComponent<SteelRankingPanel>();
            ranking.m_ScrollView = Widget<UIScrollView>("Scroll", go.transform);
            ranking.m_ScrollView.gameObject.AddComponent<UIPanel>();
            ranking.m_RankListGrid = Widget<UIGridEx>("Grid", ranking.m_ScrollView.transform);
            ranking.m_RankListGrid.itemPrefab = rankItem;
            ranking.m_PowerLevelDesc = Widget<UILabel>("Desc", go.transform);
            ranking.m_MyTopRank = Widget<UILabel>("MyTopRank", go.transform);
            Button("LevelAdd", go.transform, ranking.OnLevelAdd);
            Button("LevelSub", go.transform, ranking.OnLevelSub);
        });

        // GUIState.STEELSCORE, the own scores: SteelScorePanel with the rows' grid in its scroll (its first
        // child the row, SteelScoreItem with clear time and score), the bracket's name, the empty list's tip,
        // the own rank and the bracket's up and down buttons.
        Prefab("Prefabs/GUI/PVE/Panel -SteelScore", go =>
        {
            var score = go.AddComponent<SteelScorePanel>();
            score.m_ScrollView = Widget<UIScrollView>("Scroll", go.transform);
            score.m_ScrollView.gameObject.AddComponent<UIPanel>();
            score.m_RankListGrid = Widget<UIGridEx>("Grid", score.m_ScrollView.transform);
            var row = Widget<SteelScoreItem>("ScoreItem", score.m_RankListGrid.transform);
            row.m_TimeDesc = Widget<UILabel>("Time", row.transform);
            row.m_Score = Widget<UILabel>("Score", row.transform);
            score.m_PowerLevelDesc = Widget<UILabel>("Desc", go.transform);
            score.m_NullListTip = Make("NullTip", go.transform, GuiLayer);
            score.m_MyTopRank = Widget<UILabel>("MyTopRank", go.transform);
            Button("LevelAdd", go.transform, score.OnLevelAdd);
            Button("LevelSub", go.transform, score.OnLevelSub);
        });

        // One stage on the fort's map: FortItem with its locked, current and passed marks and the enemy's
        // head; the object itself takes the click.
        Prefab("Prefabs/GUI/Fort/FortItem", go =>
        {
            var item = go.AddComponent<FortItem>();
            item.UnActiveGo = Make("Locked", go.transform, GuiLayer);
            item.InProgressGo = Make("Now", go.transform, GuiLayer);
            item.CompletedGo = Make("Done", go.transform, GuiLayer);
            item.HeadImg = Widget<UITexture>("Head", go.transform);
        });

        // A stage's chest on the fort's map: FortAwardBoxItem with its closed and opened pictures and the
        // glow of a claimable chest; the object itself takes the click.
        Prefab("Prefabs/GUI/Fort/FortAwardBoxItem", go =>
        {
            var box = go.AddComponent<FortAwardBoxItem>();
            box.UnOpenImg = Widget<UISprite>("Closed", go.transform).gameObject;
            box.OpenedImg = Widget<UISprite>("Opened", go.transform).gameObject;
            box.CurRecvEff = Make("Glow", go.transform, GuiLayer);
        });

        // GUIState.FORT, the fort's map: FortMainUI with the places of its twelve stages and chests, which it
        // makes under "Scroll/Root" (the scroll with its clipping panel), the current stage's mark, the help
        // page, the enemy's page "Desc" (FortEnemyInfoPanel: map, progress, the enemy's level, name and tank
        // count, "Next" to the lineup and "Close"), and the reset, fort shop and help buttons.
        Prefab("Prefabs/GUI/Fort/Panel - Fort", go =>
        {
            var fort = go.AddComponent<FortMainUI>();
            fort.m_FortItemPos = new Vector2[12];
            fort.m_FortBoxItemPos = new Vector2[12];
            for (int i = 0; i < 12; i++)
            {
                fort.m_FortItemPos[i] = new Vector2(200 * i, 0);
                fort.m_FortBoxItemPos[i] = new Vector2(200 * i + 100, 0);
            }
            var scroll = Widget<UIScrollView>("Scroll", go.transform);
            scroll.gameObject.AddComponent<UIPanel>();
            fort.FortsRoot = Make("Root", scroll.transform, GuiLayer);
            fort.CurFightEff = Make("CurFight", fort.FortsRoot.transform, GuiLayer);
            fort.HelpPanel = Make("Help", go.transform, GuiLayer);
            Button("Close", fort.HelpPanel.transform, fort.OnCloseHelpPanel);
            fort.HelpPanel.SetActive(false);

            var desc = Widget<FortEnemyInfoPanel>("Desc", go.transform);
            desc.MapNameLab = Widget<UILabel>("Map", desc.transform);
            desc.ProgressLab = Widget<UILabel>("Progress", desc.transform);
            desc.EnemyLevelLab = Widget<UILabel>("Level", desc.transform);
            desc.EnemyNameLab = Widget<UILabel>("Name", desc.transform);
            desc.TankNumLab = Widget<UILabel>("TankNum", desc.transform);
            Button("Next", desc.transform, desc.OnClickNextBtn);
            Button("Close", desc.transform, desc.OnClose);
            desc.gameObject.SetActive(false);
            fort.FortDescPanel = desc.gameObject;

            Button("Reset", go.transform, fort.OnClickResetBtn);
            Button("ShopBtn", go.transform, fort.ShowFortShop);
            Button("HelpBtn", go.transform, fort.OnClickHelpBtn);
        });

        // GUIState.FORTTEAMCONFIG, the fort's lineup: FortTeamConfigPanel with the team's power, the own
        // tanks' grid (its first child the cell, FortTeamSelectItem: name and its frame, power, attributes,
        // the fighting and dead tags; a click adds the tank), the lineup's grid (its first child the cell,
        // FortTeamFightItem: name, level, icon, rank, stars; a click takes the tank out), "Challenge" and
        // "Close".
        Prefab("Prefabs/GUI/Fort/Panel - FortTeamConfig", go =>
        {
            var config = go.AddComponent<FortTeamConfigPanel>();
            config.MyFightPowerLab = Widget<UILabel>("Power", go.transform);

            config.TeamSelectGrid = Widget<UIGridEx>("SelectGrid", go.transform);
            var select = Widget<FortTeamSelectItem>("SelectItem", config.TeamSelectGrid.transform);
            select.NameLab = Widget<UILabel>("Name", select.transform);
            select.NameFrame = Widget<UISprite>("NameFrame", select.transform);
            select.FightPowerLab = Widget<UILabel>("Power", select.transform);
            select.FightStatusGo = Make("Fighting", select.transform, GuiLayer);
            select.DeadStatusGo = Make("Dead", select.transform, GuiLayer);
            select.AttrsTrans = Make("Attrs", select.transform, GuiLayer).transform;

            config.TeamFightGrid = Widget<UIGridEx>("FightGrid", go.transform);
            var fight = Widget<FortTeamFightItem>("FightItem", config.TeamFightGrid.transform);
            fight.NameLab = Widget<UILabel>("Name", fight.transform);
            fight.LevelLab = Widget<UILabel>("Level", fight.transform);
            fight.Icon = Widget<UISprite>("Icon", fight.transform);
            fight.RankSpr = Widget<UISprite>("Rank", fight.transform);
            fight.StarsGo = Widget<StarGroup>("Stars", fight.transform).gameObject;

            Button("Challenge", go.transform, config.OnClickNextBtn);
            Button("Close", go.transform, config.OnClose);
        });
    }
}
