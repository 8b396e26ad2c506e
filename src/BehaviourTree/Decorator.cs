/*
 * Base for wrapper nodes; by default it stores the context and succeeds.
 */
using UnityEngine;
namespace BehaviourTree
{
    public abstract class Decorator : Composite
    {

        public override bool Initiate(ContextData context)
        {
            base.Initiate(context);
            return true;
        }

        public override BTStatus Process()
        {
            return BTStatus.Success;
        }
    }
}
