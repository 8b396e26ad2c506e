/*
 * Plays an animator state on one child of the context object, and at initiation prepares a weapon
 * part under "body" with a SimpleWeapon aimed at the object named "Player". Initiate(ContextData)
 * reads the animator child path, state name, weapon name and optional weapon id in that order.
 * InitiateAni fetches the Animator and resets the status, then InitiateWeapon reuses or adds the
 * SimpleWeapon and initialises it with the id. Reset only rearms the animation status, so the
 * weapon setup and its target stay as they were at initiation. Process starts the state once, then
 * polls layer 0 until normalizedTime reaches 1.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class AniCtlRangAttack : BehaviourTree.Action
{

    private Animator animator;
    private string aniState;
    /// <summary>
    /// Invalid means the state has not been started since the last Reset.
    /// </summary>
    BTStatus curStatus = BTStatus.Invalid;

    private int weaponId=0;
    private Transform weapon;
    private SimpleWeapon simpleWeapon = null;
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
        // One-character state names are rejected.
        if (aniState == null || aniState.Length <= 1)
        {
            Debug.LogError("Error in ActObjPlayAni initiate, aniState   is null or length <=1 ");
            return false;
        }

        // InitiateAni also calls Reset, so the status is Invalid before the weapon part is looked
        // up.
        if (!InitiateAni(aniObj))
        {
            return false;
        }


        sValue = paramArray[2];
        if (sValue == null || sValue.Length == 0)
        {
            Debug.LogError("Error in ActionweaponFire initiate, weaponName is null");
            return false;
        }
        sValue = "body/" + sValue;
        Transform t = go.transform.Find(sValue);
        if (null == t)
        {
            Debug.LogError(string.Format("Error in ActionweaponFire initiate,  can't find weapon in gameObject gameObject={0}, weaponPath={1}", go.name,sValue));
            return false;
        }

        int winfoid = 0;
        // Index 3 is optional; a one-character id stays 0, while "12" gives 12.
        if (paramArray.Count>3 && paramArray[3].Length > 1)
        {
            winfoid = int.Parse(paramArray[3]);
        }

        if (winfoid == 0)
        {
            // This is only logged; InitiateWeapon still runs with id 0.
            Debug.LogError(string.Format("Error in ActionweaponFire initiate, weapon id is 0, gameObject={0}, weaponPath={1}", go.name, sValue));
        }

        return InitiateWeapon(t,winfoid);
    }

    private bool InitiateWeapon(Transform weapon, int weaponid )
    {
        this.weapon = weapon;
        this.weaponId = weaponid;
        // An existing component is reused, so other actions on the same part see it reinitialised
        // with this id.
        this.simpleWeapon = weapon.gameObject.GetComponent(typeof(SimpleWeapon)) as SimpleWeapon;
        if (null == simpleWeapon)
        {
            simpleWeapon = weapon.gameObject.AddComponent<SimpleWeapon>();
        }

        WeaponData data = new WeaponData();
        data.weaponId = weaponId;
        data.FireToPlayer = false;

        if (!simpleWeapon.Initiate(data))
        {
            Debug.LogError(string.Format("Error in ActWeaponFire Initiate, failed at simpleWeapon initiate, weaponid={0}", weaponId));
            return false;
        }
        // Looked up once at initiation; it is null if no "Player" exists then.
        simpleWeapon.target = GameObject.Find("Player");
        return true;
    }

    public bool InitiateAni(Transform aniObj)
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
        if(curStatus == BTStatus.Invalid)
        {
            // Only the state name is passed, so layer and start time are left to Animator.Play's
            // defaults rather than layer 0 and time 0.
            animator.Play(aniState);
            curStatus = BTStatus.Running;
        }
        else if(curStatus == BTStatus.Running)
        {
            // Completion is read from layer 0; 1 means the first play has ended.
            if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1)
            {
    
                curStatus = BTStatus.Success;
            }
        }
       
        
        return curStatus;
    }
}
}
