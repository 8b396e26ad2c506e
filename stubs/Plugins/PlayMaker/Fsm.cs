// Stand-in for the PlayMaker FSM runtime (HutongGames.PlayMaker): states of actions, events that move between them, and the run loop.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>
    /// A state machine run by a <see cref="PlayMakerFSM"/>. Scenes are not written, so states and
    /// transitions are set up by code:
    /// <code>
    /// var fsm = go.AddComponent&lt;PlayMakerFSM&gt;();
    /// fsm.FsmName = "EnemyAI";
    /// fsm.Fsm.AddState("Select", new EnemyAISelectMoveDirection { ... });
    /// fsm.Fsm.AddState("Move", new EnemyAIMove { ... });
    /// fsm.Fsm.AddTransition("Select", "Move", "Move");   // from, event name, to
    /// fsm.Fsm.AddTransition("Move", Fsm.FinishedEvent, "Select");
    /// fsm.Fsm.AddGlobalTransition("SwitchState", "Select");
    /// </code>
    /// The first state added is the start state; the component's Start enters it (or call
    /// <see cref="Start(string)"/>). Entering a state calls OnEnter on its actions in order; each
    /// frame the actions not finished get OnUpdate; when every action has finished the state sends
    /// "FINISHED" (on the next frame). An event with a transition from the active state (or a global
    /// one) calls OnExit on the state's actions and enters the target state; an event sent by an
    /// action ends that state's pass over its actions.
    /// </summary>
    public class Fsm
    {
        public const string FinishedEvent = "FINISHED";

        private class State
        {
            public string name;
            public FsmStateAction[] actions;
            public readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
        }

        private readonly PlayMakerFSM component;
        private readonly Dictionary<string, State> states = new Dictionary<string, State>();
        private readonly Dictionary<string, string> globalTransitions = new Dictionary<string, string>();
        private State startState;
        private State activeState;
        private State pendingState;
        private bool processing;
        private bool awakened;

        internal Fsm(PlayMakerFSM component)
        {
            this.component = component;
            Variables = new FsmVariables();
        }

        public string Name { get; set; } = "FSM";

        public FsmVariables Variables { get; }

        public GameObject Owner => component != null ? component.gameObject : null;

        public bool Started { get; private set; }

        public string ActiveStateName => activeState?.name;

        public void AddState(string name, params FsmStateAction[] actions)
        {
            State state = new State { name = name, actions = actions ?? new FsmStateAction[0] };
            foreach (FsmStateAction action in state.actions)
            {
                action.Fsm = this;
            }
            states[name] = state;
            if (startState == null)
            {
                startState = state;
            }
        }

        public void AddTransition(string fromState, string eventName, string toState)
        {
            states[fromState].transitions[eventName] = toState;
        }

        public void AddGlobalTransition(string eventName, string toState)
        {
            globalTransitions[eventName] = toState;
        }

        /// <summary>Enters the start state (the first added) if the machine has not started.</summary>
        public void Start()
        {
            if (!Started && startState != null)
            {
                Start(startState.name);
            }
        }

        public void Start(string stateName)
        {
            if (!awakened)
            {
                awakened = true;
                foreach (State state in states.Values)
                {
                    foreach (FsmStateAction action in state.actions)
                    {
                        action.Awake();
                    }
                }
            }
            Started = true;
            pendingState = states[stateName];
            if (!processing)
            {
                RunPending();
            }
        }

        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent != null)
            {
                Event(fsmEvent.Name);
            }
        }

        /// <summary>Ignored while the owning component is disabled or the machine is not started.</summary>
        public void Event(string eventName)
        {
            if (activeState == null || string.IsNullOrEmpty(eventName) || (component != null && !component.enabled))
            {
                return;
            }
            string target;
            if (!activeState.transitions.TryGetValue(eventName, out target) && !globalTransitions.TryGetValue(eventName, out target))
            {
                return;
            }
            pendingState = states[target];
            if (!processing)
            {
                RunPending();
            }
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null)
            {
                return null;
            }
            return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? Owner : ownerDefault.GameObject?.Value;
        }

        /// <summary>One frame: FINISHED if every action of the active state has finished, else OnUpdate on the others.</summary>
        internal void Update()
        {
            if (activeState == null)
            {
                return;
            }
            if (AllFinished(activeState))
            {
                Event(FinishedEvent);
                return;
            }
            processing = true;
            foreach (FsmStateAction action in activeState.actions)
            {
                if (!action.Finished)
                {
                    action.OnUpdate();
                    if (pendingState != null)
                    {
                        break;
                    }
                }
            }
            processing = false;
            RunPending();
        }

        private static bool AllFinished(State state)
        {
            foreach (FsmStateAction action in state.actions)
            {
                if (!action.Finished)
                {
                    return false;
                }
            }
            return true;
        }

        private void RunPending()
        {
            processing = true;
            while (pendingState != null)
            {
                State next = pendingState;
                pendingState = null;
                if (activeState != null)
                {
                    foreach (FsmStateAction action in activeState.actions)
                    {
                        action.OnExit();
                    }
                }
                activeState = next;
                foreach (FsmStateAction action in next.actions)
                {
                    action.Finished = false;
                }
                foreach (FsmStateAction action in next.actions)
                {
                    action.OnEnter();
                    if (pendingState != null)
                    {
                        break;
                    }
                }
            }
            processing = false;
        }
    }
}
