/*
 * Composite that processes every child on every tick and succeeds if any child succeeds.
 * backupStatus holds each child's last result at the same index, kept in step by AddTask.
 */
using UnityEngine;
using System;
using System.Collections.Generic; 
namespace BehaviourTree
{
    public class Parallel : Composite
    {
        int curChildIndex;
        List<BTStatus> backupStatus=new List<BTStatus>();

        public override void Reset()
        {
            // Children still Running keep their state; all others are reset so they start over on
            // this tick.
            curChildIndex = 0;
            for (int i = 0; i < childs.Count; i++)
            {
                if (backupStatus[i] != BTStatus.Running)
                {
                    childs[i].Reset();
                    backupStatus[i] = BTStatus.Invalid;
                }
            }
        }

        public override BTStatus Process()
        {
            // Reset runs at the start of each Process, so finished children restart every tick.
            Reset();
            while(curChildIndex < childs.Count)
            {
                backupStatus[curChildIndex] = childs[curChildIndex].Process();
                curChildIndex++;
            }

            return ReturnState();

        }

        public override Task AddTask(Task task)
        {
            backupStatus.Add(BTStatus.Invalid);
            return  base.AddTask(task);
        }

        /// <summary>
        /// 默认返回Success策略
        /// </summary>
        /// <returns></returns>
        BTStatus ReturnState()
        {
            int successNum = 0;
            int failureNum = 0;
            int runningNum = 0;

            // Any Success wins, then any Running, else Failure; no children gives Failure.
            // Example: Failure, Running, Success gives Success.
            if(backupStatus.Count == 0)
            {
                return BTStatus.Failure;
            }
            for(int i = 0; i < backupStatus.Count; i++)
            {
                if(backupStatus[i] == BTStatus.Failure)
                {
                    failureNum++;
                }
                else if(backupStatus[i] == BTStatus.Success)
                {
                    successNum++;
                }
                else if(backupStatus[i] == BTStatus.Running)
                {
                    runningNum++;
                }
            }

            if(successNum > 0)
            {
                return BTStatus.Success;
            }
            else if(runningNum > 0)
            {
                return BTStatus.Running;
            }
            return BTStatus.Failure;
        }
    }
}
