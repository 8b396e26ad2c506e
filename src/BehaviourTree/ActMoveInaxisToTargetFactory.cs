/*
 * Returns a new ActMoveInaxisToTarget on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActMoveInaxisToTargetFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActMoveInaxisToTarget();
    }
}
}
