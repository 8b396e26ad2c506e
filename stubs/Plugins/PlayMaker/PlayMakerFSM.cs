// Stand-in for PlayMaker's component (PlayMakerFSM): holds an Fsm and runs it each frame while enabled.
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Set its states up through <see cref="Fsm"/> (see <see cref="HutongGames.PlayMaker.Fsm"/>); Start
/// enters the start state and Update runs the active state's actions.
/// </summary>
public class PlayMakerFSM : MonoBehaviour
{
    private Fsm fsm;

    public Fsm Fsm => fsm ?? (fsm = new Fsm(this));

    public string FsmName
    {
        get => Fsm.Name;
        set => Fsm.Name = value;
    }

    public FsmVariables FsmVariables => Fsm.Variables;

    public string ActiveStateName => Fsm.ActiveStateName;

    public void SendEvent(string eventName)
    {
        Fsm.Event(eventName);
    }

    private void Start()
    {
        Fsm.Start();
    }

    private void Update()
    {
        Fsm.Update();
    }
}
