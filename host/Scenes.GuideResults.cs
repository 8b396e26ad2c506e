// The prefabs the guide, the notices, the stage entry and the battle results load by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterGuideResults()
    {
        // SysNotice.instance: the floating notice, with the label its text goes to.
        Prefab("Prefabs/GUI/ObjectPrefabs/SysNotice", go =>
            go.AddComponent<SysNotice>().ContentLab = Widget<UILabel>("Content", go.transform));
    }
}
