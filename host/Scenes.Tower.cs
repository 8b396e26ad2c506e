// The endless tower's boss manager: the boss a boss team brings, the warning shown as it nears and
// its HP bar on the battle HUD; the elite teams' tanks are loaded under it too.
using UnityEngine;

public static partial class Scenes
{
    // EndlessBossManager with its warning (a world object it keeps beside the camera, hidden until
    // a boss nears) and the boss HP bar (BossMultiHPSimple: its bar sprites, one name per bar, and
    // its HP and bar-count labels), hidden until the boss shows; and the boss itself, tank 9001's
    // body under its model's name, hidden until the manager moves it into place and shows it.
    static void BossManager(Transform hud)
    {
        var manager = Make("EndlessBossManager").AddComponent<EndlessBossManager>();
        manager.Warning = Make("Warning", manager.transform);
        manager.Warning.SetActive(false);
        manager.BossHPBar = Make("BossHPBar", hud, GuiLayer);
        manager.BossHPBar.SetActive(false);
        var bar = manager.BossHPBar.AddComponent<BossMultiHPSimple>();
        bar.backSprite = Widget<UISprite>("Back", bar.transform);
        bar.curSprite = Widget<UISprite>("Current", bar.transform);
        bar.nameUISpriteHP = new[] { "BossHP1", "BossHP2" };
        bar.labelHP = Widget<UILabel>("HP", bar.transform);
        bar.labelCount = Widget<UILabel>("Count", bar.transform);
        var boss = Make("boss9001", manager.transform);
        boss.SetActive(false);
        Tank(boss, "Enemy");
    }
}
