/*
 * Returns a new ActCreateMonster on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActCreateMonsterFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActCreateMonster();
    }
}
}
