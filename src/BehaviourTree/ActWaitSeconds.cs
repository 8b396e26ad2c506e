/*
 * Succeeds once a set time has passed. The argument is a whole number of milliseconds, stored as
 * seconds. Process adds each frame's Time.deltaTime to curTime, and Reset sets it back to zero.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWaitSeconds : BehaviourTree.Action
{
    float waitTime = 0f;
    float curTime = 0f;
    public float WaitTime { get { return waitTime; } }

    public override bool Initiate(ContextData context)
    {
        base.Initiate(context);

        List<string> paramArray = context.GetVariable("ActionArgsName") as List<string>;
        if (paramArray == null)
        {
            Debug.LogError(string.Format("Error in action initiate, can't find args in context, action name={0},args name={1}", ToString(), "ActionArgsName"));
            return false;
        }

        int waittime = 0;
        // Non-numbers, zero and negatives fail, while "1500" becomes a 1.5 second wait.
        if (!int.TryParse(paramArray[0], out waittime) || waittime <= 0)
        {
            Debug.LogError(string.Format("Error in action initiate, interval <=0, action name={0},interval={1}", ToString(), waittime));
            return false;
        }

        return Initiate(waittime/1000.0f);
    }

    bool Initiate(float wait)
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
        //Continue processing if required time has not been met
        curTime += Time.deltaTime;
        // The frame whose time crosses the wait returns Success; curTime keeps growing afterwards
        // until Reset.
        if (curTime >= waitTime)
        {
            return BTStatus.Success;
        }

        return BTStatus.Running;
    }
}
}
