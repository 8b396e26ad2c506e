/*
 * Composite that runs all children side by side until each has finished. A child that has returned
 * Success or Failure is skipped on later ticks until Reset, and its result is kept in backupStatus
 * at the child's index, which AddTask keeps in step with childs.
 */
using UnityEngine;
using System; 
using System.Collections.Generic;
namespace BehaviourTree
{
    public class ParallelWait : Composite
    {
        int curChildIndex;
        List<BTStatus> backupStatus=new List<BTStatus>();

        public override void Reset()
        {
            curChildIndex = 0;
            for (int i = 0; i < childs.Count; i++)
            {
                childs[i].Reset();
                backupStatus[i] = BTStatus.Invalid;
            }
        }

        /// <summary>
        /// 不重置中间状态，直至所有子task执行完成，返回执行结果
        /// </summary>
        /// <returns></returns>
        public override BTStatus Process()
        {
            curChildIndex = 0;
            while(curChildIndex < childs.Count)
            {
                if (backupStatus[curChildIndex] != BTStatus.Success && backupStatus[curChildIndex] != BTStatus.Failure)
                {
                    backupStatus[curChildIndex] = childs[curChildIndex].Process();
                }

                curChildIndex++;
            }

            return ReturnState();
        }
        public override Task AddTask(Task task)
        {
            backupStatus.Add(BTStatus.Invalid);
            return base.AddTask(task);
        }

        BTStatus ReturnState()
        {
            int successNum = 0;
            int failureNum = 0;
            int runningNum = 0;

            if (backupStatus.Count == 0)
            {
                return BTStatus.Failure;
            }
            for (int i = 0; i < backupStatus.Count; i++)
            {
                if (backupStatus[i] == BTStatus.Failure)
                {
                    failureNum++;
                }
                else if (backupStatus[i] == BTStatus.Success)
                {
                    successNum++;
                }
                else if (backupStatus[i] == BTStatus.Running)
                {
                    runningNum++;
                }
            }
            // Running outranks Success here: the node is Running while any child is. Example:
            // Success then Running gives Running; once the second child fails, Success and Failure
            // give Success. No children gives Failure.
            if (runningNum > 0)
            {
                return BTStatus.Running;
            }
            else if (successNum > 0)
            {
                return BTStatus.Success;
            }

            return BTStatus.Failure;
            
        }
    }
}
