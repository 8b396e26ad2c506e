/*
 * Decorator that reruns its first child forever: it reports Running on every tick, and resets the
 * child before processing it again once the child's last result was Success or Failure. It needs
 * at least one child.
 */
using UnityEngine;
namespace BehaviourTree
{
    public class DecRepeat : Decorator
    {
        private BTStatus status;

        public override bool Initiate(ContextData context)
        {
            base.Initiate(context);
            Reset();
            return true;
        }

        public override void Reset()
        {
            status = BTStatus.Invalid;
            childs.ForEach(delegate(Task obj)
            {
                obj.Reset();
            });
        }

        public override  BTStatus Process()
        {
            if(status == BTStatus.Failure || status == BTStatus.Success)
            {
                //重置子task
                childs[0].Reset();
            }
            status = childs[0].Process();

            return BTStatus.Running;
        }
    }
}
