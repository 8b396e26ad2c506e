/*
 * Base for nodes with children: keeps them in insertion order, stores the shared context on
 * Initiate, and succeeds by default when Process is not overridden.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BehaviourTree
{
    public abstract class Composite : Task, IComposite
    {
        public List<Task> childs = new List<Task>();

        public override bool Initiate(ContextData context)
        {
            contextData = context;

            return true;
        }

        public override BTStatus Process()
        {
            return BTStatus.Success;
        }

        /// <summary>
        /// Subclasses that track per-child state add their bookkeeping here, so children must be
        /// added through this method.
        /// </summary>
        public virtual Task AddTask(Task task)
        {
            childs.Add(task);
            return task;
        }

        public  int childCount
        {
            get
            {
                return childs.Count;
            }
            
        }

    }
}
