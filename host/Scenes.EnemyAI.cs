// The enemy tank bodies' PlayMaker graphs (editor assets in the game), from the game's own actions:
// "EnemyAI" roams and fires, "BirthFromCamp" drives a camp's tank out and then switches "EnemyAI"
// on. Instantiate copies no graph, so EnemyAIGraphs builds both on each body as it wakes. With them
// what a roaming enemy needs: its model's Animator to turn, its shell.
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterEnemyAI()
    {
        // The enemy tanks' table models (the stages' 2001, the arena's 1001 and 1002).
        foreach (string model in new[] { "tank1001", "tank1002", "tank2001" })
            Prefab(model, TankModel);
        // The shells of the tanks' weapons 1001 and 2001 (ammo_model_path).
        foreach (string shell in new[] { "Ammo_1001", "Ammo_2001" })
            Prefab("Prefabs/Ammos/" + shell, Shell);
    }

    // A shell: tagged "Ammo", its body flies at the weapon's speed and Hit hurts what it meets.
    static void Shell(GameObject go)
    {
        go.tag = "Ammo";
        go.AddComponent<Rigidbody>();
        go.AddComponent<SphereCollider>();
        go.AddComponent<Hit>();
    }

    // An enemy body (Tank's): its graphs.
    static GameObject EnemyAI(GameObject body)
    {
        body.AddComponent<EnemyAIGraphs>();
        return body;
    }

    class EnemyAIGraphs : MonoBehaviour
    {
        void Awake()
        {
            // "EnemyAI" comes first: PathFindAI, TargetLock and SelfExplosion set "PathFinding" on the body's first FSM.
            PlayMakerFSM ai = gameObject.AddComponent<PlayMakerFSM>(), birth = gameObject.AddComponent<PlayMakerFSM>();
            ai.FsmName = "EnemyAI";
            birth.FsmName = "BirthFromCamp";
            birth.enabled = false;

            // A passable direction (along PathFindAI's path while it runs), then move and fire for a
            // second; none passable: stand and fire. "ChangeDir" turns to "MovingDirection"; frozen,
            // the tank stands until "UnFreeze".
            Fsm fsm = ai.Fsm;
            FsmInt dir = fsm.Variables.GetFsmInt("MovingDirection");
            fsm.AddState("Select", Select(dir));
            fsm.AddState("Move", new EnemyAIMove { m_FaceDirection = dir }, new EnemyAIShoot(), new Wait { time = 1f });
            fsm.AddState("Stop", new EnemyAIStop(), new EnemyAIShoot(), new Wait { time = 1f });
            fsm.AddState("Frozen", new EnemyAIStop());
            fsm.AddTransition("Select", "Move", "Move");
            fsm.AddTransition("Select", "Stop", "Stop");
            foreach (string state in new[] { "Move", "Stop" })
            {
                fsm.AddTransition(state, Fsm.FinishedEvent, "Select");
                fsm.AddTransition(state, "ChangeDir", "Move");
                fsm.AddTransition(state, "SwitchState", "Select");
                fsm.AddTransition(state, "CollisionEnter", "Select");
            }
            fsm.AddGlobalTransition("Freeze", "Frozen");
            fsm.AddTransition("Frozen", "UnFreeze", "Select");

            // Out of the camp a second along a passable direction (tried again each frame while
            // none is), then "EnemyAI" takes over.
            fsm = birth.Fsm;
            dir = fsm.Variables.GetFsmInt("MovingDirection");
            fsm.AddState("Select", Select(dir));
            fsm.AddState("Leave", new EnemyAIMove { m_FaceDirection = dir }, new Wait { time = 1f });
            fsm.AddState("Roam", new EnableComponent { component = new FsmObject { Value = ai }, enable = new FsmBool { Value = true } });
            fsm.AddTransition("Select", "Move", "Leave");
            fsm.AddTransition("Select", Fsm.FinishedEvent, "Select");
            fsm.AddTransition("Leave", Fsm.FinishedEvent, "Roam");
        }

        static EnemyAISelectMoveDirection Select(FsmInt dir) => new EnemyAISelectMoveDirection
        {
            m_Direction = dir,
            m_IsSelectMoveableDirection = new FsmBool { Value = true },
            m_TargetObject = new FsmGameObject(),
            hasMoveAbleDirection = new FsmEvent("Move"),
            noMoveAbleDirection = new FsmEvent("Stop")
        };
    }
}
