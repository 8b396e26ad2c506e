/*
 * Returns a new ActWeaponFire on each call, so nodes share no state.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWeaponFireFactory : IActionFactory
{

    public BehaviourTree.Action CreateAction()
    {
        return new ActWeaponFire();
    }
}
}
