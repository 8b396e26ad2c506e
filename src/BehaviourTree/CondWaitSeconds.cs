/*
 * Condition that reports Running until a set time has passed since its last Reset, then Success.
 */
using UnityEngine;
using System;

namespace BehaviourTree
{
    public class CondWaitSeconds : Condition
    {
        private float waitTime;
        private float curTime;
        public float WaitTime 
        {
            get
            {
                return waitTime;
            }

        }
        public override bool  Initiate(ContextData context)
        {
            base.Initiate(context);

            // The interval is stored as a boxed int in milliseconds; a missing or non-int value
            // fails. Example: 2000 becomes a 2-second wait.
            Nullable<int> interval = contextData.GetVariable(BTSerialization.IntervalArg) as Nullable<int>;
            if (interval == null)
            {
                Debug.LogError("Error in CondWaitSeconds initiate, can't find interval argument in context");
                return false;
            }
            return Initiate(interval.Value/1000f);
        }
        private bool  Initiate(float wait)
        {
            waitTime = wait;
            return true;
        }

        public override void Reset()
        {
            curTime = 0f;
        }
        public override BTStatus Process()
        {
            // Time accumulates from Unity's frame time, so without a Reset it keeps succeeding
            // once the wait is reached.
            curTime += Time.deltaTime;
            if (curTime >= waitTime)
            {
                return BTStatus.Success;
            }
            else
            {
                return BTStatus.Running;
            }
        }
    }
}
