// Stand-in for PlayMaker's action base class (HutongGames.PlayMaker.FsmStateAction).
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>
    /// One action of a state. The <see cref="Fsm"/> calls Awake once when it starts, OnEnter when the
    /// state is entered, OnUpdate each frame until Finish, and OnExit when the state is left.
    /// Reset is the editor's default-setting hook: the runner never calls it.
    /// </summary>
    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; internal set; }

        public GameObject Owner => Fsm?.Owner;

        public bool Finished { get; internal set; }

        public virtual void Reset() { }

        public virtual void Awake() { }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public virtual void OnExit() { }

        public void Finish()
        {
            Finished = true;
        }

        public void LogWarning(string text)
        {
            Debug.LogWarning(text);
        }
    }
}
