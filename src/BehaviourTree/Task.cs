/*
 * Base of every tree node: Initiate once with the shared context, Reset before a fresh run,
 * Process once per tick.
 */
using UnityEngine;
namespace BehaviourTree
{
    public  abstract class Task
    {
        public ContextData contextData { get; set; }

        private Task currentTask;
        public abstract bool Initiate(ContextData context);

        public abstract void Reset();

        public abstract BTStatus Process();

    }
}
