/*
 * Returns a new ActWaitSeconds on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWaitSecondsFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActWaitSeconds();
    }
}
}
