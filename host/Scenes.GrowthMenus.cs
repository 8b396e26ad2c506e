// The prefabs of the growth menus' panels (tanks, arms, soldiers, tasks, army rank, leaderboards, friends' scores), loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterGrowthMenus()
    {
    }
}
