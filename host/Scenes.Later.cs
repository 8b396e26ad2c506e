// The scenes the game loads after the login scene: the main city, stage selection and a stage's map.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLater()
    {
        RegisterMain();
        RegisterBattle();
        RegisterGuideResults();
        RegisterCityMenus();
        RegisterGrowthMenus();
        RegisterArenaFort();
    }
}
