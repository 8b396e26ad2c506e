/*
 * Default behaviour tree action: Initiate stores the context and succeeds, Reset does nothing, and
 * Process always succeeds; concrete actions override these.
 */
namespace BehaviourTree
{
    public abstract class Action : Task
    {
        protected Action()
        {
        }

        public override bool Initiate( ContextData context )
        {
            contextData = context;

            return true;
        }

        public override void Reset()
        {
        }

        public override BTStatus Process()
        {
            return BTStatus.Success;
        }
    }
}
