// A stage map's loading panel and the story dialogue it waits on.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The battle HUD's loading panel (shown when the stage has a dialogue before the battle):
    /// LoadingInfo and its "Mask" with the two fades, the first ending in On1stFadeEnd (which opens
    /// the dialogue), the second (played by GoonFade) in On2ndFadeEnd; and, under the GUI camera, the
    /// dialogue "ScreenTalker" that ScreenTalk finds by its tag, with Talker's two speaker panels.</summary>
    static void LoadingPanel(BattleGUIControl gui)
    {
        gui.loadingInfoPanel = Make("LoadingInfo", gui.transform, GuiLayer);
        gui.loadingInfoPanel.SetActive(false);
        var info = gui.loadingInfoPanel.AddComponent<LoadingInfo>();
        info.Mask = Widget<UISprite>("Mask", info.transform).gameObject;
        info.Mask.AddComponent<TweenAlpha>().onFinished.Add(new EventDelegate(info.On1stFadeEnd));
        var fadeOut = info.Mask.AddComponent<TweenAlpha>();
        fadeOut.onFinished.Add(new EventDelegate(info.On2ndFadeEnd));
        fadeOut.enabled = false;

        // Talker wakes once its widgets are set; it stays active, as the tag lookup finds only active objects.
        var talkerGo = Make("ScreenTalker", gui.transform.parent, GuiLayer);
        talkerGo.SetActive(false);
        talkerGo.tag = "ScreenTalker";
        var talker = talkerGo.AddComponent<Talker>();
        talker.m_TopPanel = Make("Top", talkerGo.transform, GuiLayer);
        talker.m_TopTalkerName = Widget<UILabel>("Name", talker.m_TopPanel.transform);
        talker.m_TopTalkerMsg = Widget<UILabel>("Msg", talker.m_TopPanel.transform);
        talker.m_TopArrow = Make("Arrow", talker.m_TopPanel.transform, GuiLayer);
        talker.m_BottomPanel = Make("Bottom", talkerGo.transform, GuiLayer);
        talker.m_BottomTalkerName = Widget<UILabel>("Name", talker.m_BottomPanel.transform);
        talker.m_BottomTalkerMsg = Widget<UILabel>("Msg", talker.m_BottomPanel.transform);
        talker.m_BottomArrow = Make("Arrow", talker.m_BottomPanel.transform, GuiLayer);
        talker.m_TopPanel.SetActive(false);
        talker.m_BottomPanel.SetActive(false);
        talkerGo.SetActive(true);
    }
}
