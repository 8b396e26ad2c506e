/*
 * Composite whose children are in descending priority from left to right; it returns the first
 * child result that is not Failure.
 */
using UnityEngine;
using System;

namespace BehaviourTree
{
    public class Selector : Composite
    {
        int curChildIndex;
        BTStatus btStatus = BTStatus.Failure;

        public override void Reset()
        {
            curChildIndex = 0;
            btStatus = BTStatus.Invalid;
            childs.ForEach(delegate(Task item)
            {
                item.Reset();
            });
        }

        /// <summary>
        /// 此为从左往右优先级降低的Selector
        /// </summary>
        /// <returns></returns>
        public override BTStatus Process()
        {
            int i = 0;
            BTStatus retStatus = BTStatus.Invalid;
            // While a child is Running, the higher-priority children before it are checked again
            // first; one that does not fail takes over. Example: A fails and B is Running, so the
            // index is 1; next tick A is checked first, and if A succeeds the index moves back to
            // 0.
            for (; i < curChildIndex && btStatus == BTStatus.Running; i++)
            {
                retStatus = childs[i].Process();
                if (retStatus != BTStatus.Failure)
                {
                    btStatus = retStatus;
                    curChildIndex = i;
                    return btStatus;
                }
            }

            // If every remaining child fails, the index ends past the last child and Failure is
            // returned.
            while (curChildIndex < childs.Count)
            {
                btStatus = childs[curChildIndex].Process();
                if (btStatus == BTStatus.Success || btStatus == BTStatus.Running)
                {
                    break;
                }
                curChildIndex++;
            }
            return btStatus;
        }
    }
}
