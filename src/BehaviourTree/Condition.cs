/*
 * Base for condition nodes; by default it succeeds and has nothing to reset.
 */
using UnityEngine;
using cs;
namespace BehaviourTree
{
    public class Condition : Composite, ICondition 
    {
        public override void Reset()
        {
            
        }
        public override BTStatus Process()
        {
            return BTStatus.Success;
        }
    }
}
