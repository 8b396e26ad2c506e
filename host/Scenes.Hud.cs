// The battle HUD's controls: the pause button and the pause panels (UIEvent runs each button by its
// name), the count-down shown on resume, the touch move controls and the fire button.
using System.Collections;
using UnityEngine;

public static partial class Scenes
{
    static void BuildHudControls(BattleGUIControl gui, Transform hud)
    {
        gui.pauseBtn = BattleButton("PauseBtn", hud);
        // The stage's pause panel, and the endless tower's and fort's; both hidden until a pause.
        gui.stagePausePanel = Make("StagePause", hud, GuiLayer);
        foreach (string name in new[] { "PlayBtn", "ReplayBtn", "BackStageBtn", "SetJoyParamBtn" })
            BattleButton(name, gui.stagePausePanel.transform);
        gui.stagePausePanel.SetActive(false);
        gui.endlessPausePanel = Make("EndlessPause", hud, GuiLayer);
        foreach (string name in new[] { "PlayBtn", "EndlessExitBtn" })
            BattleButton(name, gui.endlessPausePanel.transform);
        gui.endlessPausePanel.SetActive(false);
        // The 3 s count-down before the game resumes: its animation restarts on each resume.
        gui.countDown = Make("CountDown", hud, GuiLayer);
        Widget<UISpriteAnimation>("Numbers", gui.countDown.transform);
        gui.countDown.SetActive(false);

        // The move controls in their corner, where the guide points at the pad (setting MoveMode 0:
        // the four-button pad, 1: the stick), centred where the joystick settings' defaults put them:
        // (150, 150), radius 80, a 50-wide dead square.
        Transform bottomLeft = Make("Anchor - Bottom Left", hud, GuiLayer).transform;
        var pad = Make("StickBtnMove", bottomLeft, GuiLayer).AddComponent<StickBtnMove>();
        pad.m_BtnUp = Make("Up", pad.transform, GuiLayer);
        pad.m_BtnDown = Make("Down", pad.transform, GuiLayer);
        pad.m_BtnLeft = Make("Left", pad.transform, GuiLayer);
        pad.m_BtnRight = Make("Right", pad.transform, GuiLayer);
        pad.FixStickPos = new Vector3(150, 150, 0);
        pad.FStickClickRd = 80;
        pad.NoResponseEgdeLength = 50;
        gui.StickBtnMove = pad.gameObject;
        // The stick: its ring and knob, and the lit arrow of the way it points.
        var stick = Make("JoyStickMove", bottomLeft, GuiLayer).AddComponent<JoyStickMove>();
        stick.m_StickBK = Widget<UISprite>("StickBK", stick.transform).gameObject;
        stick.m_StickPole = Widget<UISprite>("StickPole", stick.transform).gameObject;
        stick.m_BtnUp = Make("Up", stick.transform, GuiLayer);
        stick.m_BtnDown = Make("Down", stick.transform, GuiLayer);
        stick.m_BtnLeft = Make("Left", stick.transform, GuiLayer);
        stick.m_BtnRight = Make("Right", stick.transform, GuiLayer);
        stick.FixStickPos = new Vector3(150, 150, 0);
        stick.FStickClickRd = 80;
        gui.JoyStickMove = stick.gameObject;

        // The fire button in its corner (where the guide finds it, beside the skill buttons): while
        // "Fire1Btn" is held it calls OnShoot every frame (0.8 s of hold turn on auto fire), the
        // release ends the hold.
        var fire = Make("Fire UI", Make("Anchor - Bottom Right", hud, GuiLayer).transform, GuiLayer).AddComponent<ShootControl>();
        fire.m_FireBtn = Make("Fire1Btn", fire.transform, GuiLayer);
        bool held = false;
        IEnumerator Hold()
        {
            while (held)
            {
                fire.OnShoot();
                yield return null;
            }
        }
        UIEventListener.Get(fire.m_FireBtn).onPress = (go, pressed) =>
        {
            held = pressed;
            if (pressed) fire.StartCoroutine(Hold());
            else fire.OnReleaseMouse();
        };
        gui.FireUI = fire.gameObject;
    }

    static GameObject BattleButton(string name, Transform parent)
    {
        var go = Make(name, parent, GuiLayer);
        go.AddComponent<UIEvent>();
        return go;
    }
}
