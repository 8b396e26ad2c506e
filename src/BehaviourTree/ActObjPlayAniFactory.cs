/*
 * Returns a new ActObjPlayAni on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActObjPlayAniFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActObjPlayAni();
    }
}
}
