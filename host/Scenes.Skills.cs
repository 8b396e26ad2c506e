// The battle HUD's skill panel: the skill buttons and the quick-buy dialog for a missing skill item.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>"SkillButtons" beside the fire button, in its corner: SkillUIControl with three tank
    /// skill buttons, two escort skill buttons and the quick-buy dialog "SkillBuyDlg".</summary>
    static void SkillPanel(Transform corner)
    {
        // Built inactive: SkillUIControl's Awake reads its buttons.
        var panel = Make("SkillButtons", corner, GuiLayer);
        panel.SetActive(false);
        var skills = panel.AddComponent<SkillUIControl>();
        skills.m_SkillBtnsTank = new GameObject[3];
        for (int i = 0; i < 3; i++) skills.m_SkillBtnsTank[i] = SkillButton("SkillTank" + i, panel.transform);
        skills.m_SkillBtnsEscort = new GameObject[2];
        for (int i = 0; i < 2; i++) skills.m_SkillBtnsEscort[i] = SkillButton("SkillEscort" + i, panel.transform);

        // The quick buy: its labels and money sprites, and the buttons that buy one or five or close it.
        skills.SkillBuyDlg = Make("SkillBuyDlg", panel.transform, GuiLayer);
        skills.SkillBuyDlg.SetActive(false);
        var buy = skills.SkillBuyDlg.AddComponent<BuySingleItem>();
        buy.BuyInfo = Widget<UILabel>("BuyInfo", buy.transform);
        buy.OnePrice = Widget<UILabel>("OnePrice", buy.transform);
        buy.MultiPrice = Widget<UILabel>("MultiPrice", buy.transform);
        buy.OneMoneyType = Widget<UISprite>("OneMoneyType", buy.transform);
        buy.MultiMoneyType = Widget<UISprite>("MultiMoneyType", buy.transform);
        Button("BuyOne", buy.transform, buy.BuyOne);
        Button("BuyFive", buy.transform, buy.BuyFive);
        Button("Close", buy.transform, buy.CloseDlg);
        panel.SetActive(true);
    }

    // A skill button, hidden until SkillUIControl gives it a skill: its icon, cool-down bar and
    // seconds, and the item count with its label.
    static GameObject SkillButton(string name, Transform panel)
    {
        var go = Make(name, panel, GuiLayer);
        go.SetActive(false);
        go.AddComponent<UIImageButton>();
        var btn = go.AddComponent<SkillBtn>();
        btn.m_Background = Widget<UISprite>("Background", go.transform);
        btn.m_Progress = Widget<UISprite>("Progress", go.transform);
        btn.m_Time = Widget<UILabel>("Time", go.transform);
        btn.m_Progress.gameObject.SetActive(false);
        btn.m_Time.gameObject.SetActive(false);
        btn.m_SkillItemCount = Make("ItemCount", go.transform, GuiLayer);
        Widget<UILabel>("Label", btn.m_SkillItemCount.transform);
        return go;
    }
}
