// The scenes the game loads after the login scene: the main city, stage selection and a stage's map.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLater()
    {
        Application.RegisterScene("MainScene", BuildMainScene);
    }

    /// <summary>The main city: the UI root with its camera, where the game's panels are opened.</summary>
    public static void BuildMainScene()
    {
        var uiRoot = Make("UI Root", null, GuiLayer);
        uiRoot.AddComponent<UIRoot>();
        GuiCamera(uiRoot.transform);
    }
}
