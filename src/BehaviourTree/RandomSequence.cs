/*
 * Sequence variant that processes children in their stored order, moving on after each Success and
 * stopping on Failure or Running, where the next call resumes. With no children it returns its
 * last status, Failure after Reset.
 */
using UnityEngine;
using System; 
namespace BehaviourTree
{
    public class RandomSequence : Sequence
    {
        int curChildIndex;
        BTStatus btStatus = BTStatus.Failure;

        public override void Reset()
        {
            curChildIndex = 0;
            btStatus = BTStatus.Failure;
            childs.ForEach(delegate(Task task)
            {
                task.Reset();
            });
        }

        public override BTStatus Process()
        {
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
            return btStatus;
        }
    }
}
