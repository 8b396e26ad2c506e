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
        Widget<UIButton>("Confirm", go.transform).onClick.Add(new EventDelegate(result.OnClickConfirmBtn));
        return go;
    }

    // The fort's relay panel (BattleGUIControl's FORTRELAY) a fighting tank's death opens:
    // FortRelayUI with the team's six slots, the count of tanks left and the button that sends the
    // next tank on.
    static void RegisterFortRelay()
    {
        Prefab("Prefabs/GUI/Fort/Panel - FortRelay", go =>
        {
            var relay = go.AddComponent<FortRelayUI>();
            relay.LeftNumLab = Widget<UILabel>("LeftNum", go.transform);
            relay.FightTanks = new GameObject[6];
            for (int i = 0; i < relay.FightTanks.Length; i++)
                relay.FightTanks[i] = Make("Tank" + i, go.transform, GuiLayer);
            Widget<UIButton>("Continue", go.transform).onClick.Add(new EventDelegate(relay.OnClickContinueBtn));
        });
    }
}
