/*
 * Plays one animator state on a child of the context's "gameObject" and waits for it to finish.
 * Initiate(ContextData) takes a child path and a state name from the arguments and finds the child
 * with Transform.Find. The typed Initiate then fetches the child's Animator and resets. Process
 * steps curStatus through a small state machine: Invalid starts the state, Running polls layer 0
 * until it ends, and Success then repeats until Reset.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActObjPlayAni : BehaviourTree.Action
{

    private Animator animator;
    private string aniState;
    /// <summary>
    /// Invalid means the state has not been started since the last Reset.
    /// </summary>
    BTStatus curStatus = BTStatus.Invalid;

    public override bool Initiate(ContextData context)
    {
        base.Initiate(context);

        List<string> paramArray = context.GetVariable("ActionArgsName") as List<string>;
        if (paramArray == null)
        {
            Debug.LogError(string.Format("Error in action initiate, can't find args in context, action name={0},args name={1}", ToString(), "ActionArgsName"));
            return false;
        }

        var sValue = paramArray[0];
        if (sValue == null || sValue.Length < 1)
        {
            Debug.LogError("Error in ActObjPlayAni initiate, animator object  is null");
            return false;
        }
        GameObject go = contextData.GetVariable("gameObject") as GameObject;
        if (null == go)
        {
            Debug.LogError("Error in ActObjPlayAni initiate,  can't find gameObject in context ");
            return false;
        }
        Transform aniObj = go.transform.Find(sValue);
        if (null == aniObj)
        {
            Debug.LogError(string.Format("Error in ActObjPlayAni initiate,  can't find play ani object in gameObject gameObject={0}, aniObjPath={1}", go.name, sValue));
            return false;
        }

        aniState = paramArray[1];
        // One-character names are rejected as well as empty ones.
        if (aniState == null || aniState.Length <= 1)
        {
            Debug.LogError("Error in ActObjPlayAni initiate, aniState   is null or length <=1 ");
            return false;
        }

        return Initiate(aniObj);
    }

    public bool Initiate(Transform aniObj)
    {
        if (aniObj == null)
        {
            return false;
        }
        animator = aniObj.GetComponent<Animator>();
        if (null == animator)
        {
            return false;
        }
        Reset();
        return true;
    }

    public override void Reset()
    {
        base.Reset();
        curStatus = BTStatus.Invalid;
    }

    public override BTStatus Process()
    {
        if (curStatus == BTStatus.Invalid)
        {
            // Layer 0 at normalized time 0 restarts the state from its beginning even if it is
            // already playing.
            animator.Play(aniState, 0, 0);
            curStatus = BTStatus.Running;
        }
        else if (curStatus == BTStatus.Running)
        {
            // normalizedTime counts completed loops, so 0.5 is halfway through the first play and
            // 1 is its end.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                curStatus = BTStatus.Success;
            }
        }


        return curStatus;
    }
}
}
