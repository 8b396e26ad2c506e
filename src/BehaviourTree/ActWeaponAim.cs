/*
 * Turns a weapon part under the context object's "body" child to face the object named "Player".
 * Initiate(ContextData) reads the weapon name, an optional turn duration in milliseconds and an
 * optional angle limit. The typed Initiate stores the transform and, when a limit is given,
 * records its local rotation as the reference. Reset fixes the target rotation toward the player,
 * or the weapon's own forward with the blend already complete if there is no player. Process
 * blends toward that target and succeeds at the end of the blend or when the limit is passed.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWeaponAim : BehaviourTree.Action
{

    private Transform objSelf = null;
    /// <summary>
    /// The angle limit is measured from this rotation; it is only recorded when a limit is given.
    /// </summary>
    private UnityEngine.Quaternion originalLocalRotaion = Quaternion.identity;
    private Quaternion lookQuat = new Quaternion();
    /// <summary>
    /// Blend progress from 0 to 1; Process finishes once it reaches 1.
    /// </summary>
    private float curLerp = 0f;
    bool rotLimited = false;
    float limAngle = 0;
    /// <summary>
    /// Turn duration in seconds.
    /// </summary>
    float speed = 1f; 

    public override bool Initiate(ContextData context)
    {
        base.Initiate(context);

        List<string> paramArray = context.GetVariable("ActionArgsName") as List<string>;
        if(paramArray == null)
        {
            Debug.LogError(string.Format("Error in action initiate, can't find args in context, action name={0},args name={1}", ToString(), "ActionArgsName"));
            return false;
        }

        var sValue = paramArray[0];
        if (sValue==null || sValue.Length==0)
        {
            Debug.LogError("Error in ActionweaponAim initiate, weaponName is null");
            return false;
        }
        GameObject go = contextData.GetVariable("gameObject") as GameObject;
        if(null==go)
        {
            Debug.LogError("Error in ActionweaponAim initiate,  can't find gameObject in context ");
            return false;
        }

		// "gun" finds "body/gun".
		sValue = "body/" + sValue;
        Transform t = go.transform.Find(sValue);
        if(null==t)
        {
            Debug.LogError(string.Format("Error in ActionweaponAim initiate,  can't find weapon in gameObject gameObject={0}, weaponPath={1}",go.name, sValue));
            return false;
        }
        
        if(paramArray.Count >1)
        {
            sValue = paramArray[1];
            // A value of one character leaves the default; "500" gives 0.5 seconds.
            if(sValue.Length > 1)
            {
                speed = float.Parse(sValue);
                speed =speed/1000;
            }
        }

        bool rl = false;
        float a=0;
        if(paramArray.Count >2)
        {
            sValue = paramArray[2];
            // A limit in degrees that parses turns limiting on; otherwise the weapon turns freely.
            if (sValue.Length > 1)
            {
                if(float.TryParse(sValue,out a))
                {
                    rl = true;
                }
            }
        }

        return Initiate(t.transform,rl,a);
    }

    public bool Initiate(Transform objSelf,bool rotLimited,float angle)
    {

        if (objSelf == null)
        {
            return false;
        }

        this.objSelf = objSelf;
        if(rotLimited)
        {
            this.rotLimited = rotLimited;
            this.limAngle = angle;
            originalLocalRotaion = objSelf.localRotation;
        }
    
		Reset();

        return true;
    }

    public override void Reset()
    {
        base.Reset();
        // The target is fixed here, so a player who moves afterwards is not followed until the
        // next Reset.
        GameObject go = GameObject.Find("Player");
        if (null == go)
        {
            Vector3 direction = objSelf.transform.forward;
            lookQuat = Quaternion.LookRotation(direction);
            curLerp = 1f;
        }
        else
        {
            Vector3 direction = go.transform.position- objSelf.transform.position;
            lookQuat = Quaternion.LookRotation(direction);
            curLerp = 0f;
        }
    }

    public override BTStatus Process()
    {
        if (null == objSelf)
        {
            return BTStatus.Failure;
        }

        // Speed 0.5 with 0.02 s frames adds 0.04 per frame, so the blend ends after about 25
        // frames.
        curLerp += Time.deltaTime/speed;
        if(curLerp <1)
        {
            Quaternion oldQuat = objSelf.localRotation;
            // Each frame blends from the current rotation, not the one at Reset, so with a growing
            // factor most of the turn happens early.
            Quaternion newQuat = Quaternion.Lerp(objSelf.transform.rotation,lookQuat,curLerp);
            objSelf.rotation = newQuat;
            if (rotLimited)
            {
                float angle = Quaternion.Angle(objSelf.localRotation, originalLocalRotaion);
                if (angle > limAngle)
                {
                    // The step that passed the limit is undone, and the action ends with Success.
                    objSelf.localRotation = oldQuat;
                    return BTStatus.Success;
                }
            }
            return BTStatus.Running;
        }
        else
        {
            // Snaps exactly onto the target once the blend completes.
            objSelf.rotation = lookQuat;
            return BTStatus.Success;
        }
    }
}
}
