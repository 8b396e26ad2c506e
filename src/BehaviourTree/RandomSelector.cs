/*
 * Selector that picks one child at random and processes only that child, returning its result; it
 * stays on the same child while that child is Running and picks again after any other result.
 */
using UnityEngine;
using System;

namespace BehaviourTree
{
    public class RandomSelector : Selector
    {
        int curChildIndex;
        BTStatus btStatus;
        public override void Reset()
        {
            curChildIndex = 0;
            btStatus = BTStatus.Invalid;
            childs.ForEach(delegate(Task task)
            {
                task.Reset();
            });
        }

        public override BTStatus Process()
        {
            if (childs.Count == 0)
            {
                return BTStatus.Failure;
            }

            if(btStatus != BTStatus.Running)
            {
                // Random.Range with int bounds excludes the upper bound, so the index is always a
                // valid child.
                curChildIndex = UnityEngine.Random.Range(0, childs.Count);
            }
            btStatus = childs[curChildIndex].Process();
            if(btStatus == BTStatus.Success)
            {
                return BTStatus.Success;
            }
            else if(btStatus == BTStatus.Failure)
            {
                return BTStatus.Failure;
            }
            return btStatus;
        }
    }
}
