/*
 * Returns a new AniCtlRangAttack on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class AniCtlRangAttackFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new AniCtlRangAttack();
    }
}
}
