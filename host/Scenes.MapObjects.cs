// The map objects and elite tanks a stage's waves or the endless tower's screens load by their table's model path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterMapObjects()
    {
        // A camp and a cage (tank 2702, 2703): an enemy body the player can destroy, with its birth
        // script (camp_birth row of the same id).
        Prefab("Prefabs/MapObjects/Camp", go => CampBody(go).AddComponent<Camp>());
        Prefab("Prefabs/MapObjects/Cage", go => CampBody(go).AddComponent<Cage>());
        // The self-destruct tank (tank 2701, an elite whose model path is its whole body): a tank
        // body with the enemies' AI graphs that brings its own model.
        Prefab("Prefabs/TankPrefabs/SelfExplosionTank", go => TankModel(Make("tank2701", EnemyAI(Tank(go, "Enemy")).transform.Find("model"))));
        // The tower's elite (tank 2705, type 14, loaded by EndlessBossManager): a body that
        // BountyMonsterAI walks down the screen, runs off when hit, and after 10 s sends off the
        // screen, where its off-camera destroyer, switched on then, removes it. Hit, it drops gold
        // bricks at 75 % of its life and its buff (buff_loot 2501) at 50 % (PercentDropAward).
        Prefab("Prefabs/EndLess/BountyMonster", go =>
        {
            CampBody(go).AddComponent<Rigidbody>();
            var ai = go.AddComponent<BountyMonsterAI>();
            ai.m_MoveSpeed = 300;   // the tank's speed
            ai.m_RunSpeed = 500;
            ai.m_RunTime = 1;
            ai.m_EscapeTime = 10;
            go.AddComponent<DestroyOutCamera>().enabled = false;
            go.AddComponent<PercentDropAward>().PerDropList.AddRange(new[]
            {
                new PercentDropAward.PercentDropInfo { LifePer = 0.75f, AwardType = PercentDropAward.DropAwardType.Gold, Param1 = 3 },
                new PercentDropAward.PercentDropInfo { LifePer = 0.5f, AwardType = PercentDropAward.DropAwardType.Buff, Param1 = 2501 }
            });
        });
        // A brick of the tower's screens (map_object 2702): a wall whose row drops a gold brick.
        Prefab("Prefabs/MapObjects/Brick", go =>
        {
            go.tag = "Wall";
            go.layer = 0;
            go.AddComponent<BoxCollider>();
            go.AddComponent<MapTileHealth>().MapTileID = 2702;
        });
    }

    static GameObject CampBody(GameObject go)
    {
        go.tag = "Enemy";
        go.layer = 0;
        go.AddComponent<BoxCollider>();
        go.AddComponent<TankBase>();
        go.AddComponent<Health>();
        return go;
    }
}
