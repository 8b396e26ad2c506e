// The prefabs of the steel arena's and the fort's panels, loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterArenaFort()
    {
    }
}
