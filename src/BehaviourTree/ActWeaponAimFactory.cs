/*
 * Returns a new ActWeaponAim on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWeaponAimFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActWeaponAim();
    }
}
}
