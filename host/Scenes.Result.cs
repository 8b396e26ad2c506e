// The steel arena's result panel on a stage map's battle HUD, and the fort's relay panel.
using UnityEngine;

public static partial class Scenes
{
    // BattleGUIControl.endlessResultPanel, shown at the steel arena's end: BattleResult with the
    // total score label it writes, the panel it shows at once on a loss and the animation it plays
    // on a win, and the confirm button that leaves for the arena's menu.
    static GameObject SteelResult(Transform parent)
    {
        var go = Make("Panel - SteelResult", parent, GuiLayer);
        go.SetActive(false);
        go.AddComponent<UIPanel>();
        go.AddComponent<Animation>();
        var result = go.AddComponent<BattleResult>();
        result.totalScoreLab = Widget<UILabel>("TotalScore", go.transform);
        Button("Confirm", go.transform, result.OnClickConfirmBtn);
        return go;
    }

    // The fort's relay panel (BattleGUIControl's FORTRELAY) a fighting tank's death opens:
    // FortRelayUI with the team's six slots in a row (each a FortTeamFightItem with the tank's
    // name, level, icon, rank and stars, whose click picks the tank), the select mark, the count
    // of tanks left, the button that sends the next tank on and the one that quits the battle.
    static void RegisterFortRelay()
    {
        Prefab("Prefabs/GUI/Fort/Panel - FortRelay", go =>
        {
            var relay = go.AddComponent<FortRelayUI>();
            relay.LeftNumLab = Widget<UILabel>("LeftNum", go.transform);
            relay.FightTanks = new GameObject[6];
            for (int i = 0; i < relay.FightTanks.Length; i++)
            {
                var item = Widget<FortTeamFightItem>("Tank" + i, go.transform);
                item.transform.localPosition = new Vector3(150 * i, 0, 0);
                item.NameLab = Widget<UILabel>("Name", item.transform);
                item.LevelLab = Widget<UILabel>("Level", item.transform);
                item.Icon = Widget<UISprite>("Icon", item.transform);
                item.RankSpr = Widget<UISprite>("Rank", item.transform);
                item.StarsGo = Widget<StarGroup>("Stars", item.transform).gameObject;
                relay.FightTanks[i] = item.gameObject;
            }
            relay.SelectEff = Widget<UISprite>("SelectEff", go.transform).gameObject;
            Button("Continue", go.transform, relay.OnClickContinueBtn);
            Button("Exit", go.transform, relay.OnClickExitBtn);
        });
    }
}
