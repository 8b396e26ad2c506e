/*
 * Returns a new ActWeaponfireAndAni on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWeaponfireAndAniFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActWeaponfireAndAni();
    }
}
}
