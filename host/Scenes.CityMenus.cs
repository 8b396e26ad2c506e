// The prefabs of the city menus' panels (shop, bag, gold and stamina, recharge, mail, check-in, settings, GM, lottery), loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterCityMenus()
    {
    }
}
