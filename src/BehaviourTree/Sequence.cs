using UnityEngine;
using System;

namespace BehaviourTree
{
    /// <summary>
    /// Composite that runs children in order until one does not succeed, resuming at that child on
    /// the next call until Reset.
    /// </summary>
    public class Sequence : Composite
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

        /// <summary>
        /// 依次执行子Task,子节点执行返回Success执行下一个，子节点返回Failure或Running则返回；
        /// </summary>
        /// <returns></returns>
        public override BTStatus Process()
        {
            if(childCount == 0)
            {
                return BTStatus.Success;
            }

            while (curChildIndex < childs.Count)
            {
                btStatus = childs[curChildIndex].Process();
                if (btStatus == BTStatus.Success)
                {
                    curChildIndex++;
                }
                else
                {
                    break;
                }
            }
            // After all children succeed the index stays at the end, so later calls before Reset
            // return the stored Success without processing anything.
            return btStatus;
        }
    }
}
