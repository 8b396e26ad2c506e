/*
 * Fires a weapon part of the context object at the object named "Player". Initiate(ContextData)
 * finds "body/<name>" and reads a weapon id. The typed Initiate reuses or adds a SimpleWeapon on
 * that part, initialises it with a WeaponData carrying the id, and sets its target. Process calls
 * Attack once per tick while both still exist.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActWeaponFire : BehaviourTree.Action
{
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
        if (sValue == null || sValue.Length == 0)
        {
            Debug.LogError("Error in ActionweaponFire initiate, weaponName is null");
            return false;
        }
        GameObject go = contextData.GetVariable("gameObject") as GameObject;
        if (null == go)
        {
            Debug.LogError("Error in ActionweaponFire initiate,  can't find gameObject in context ");
            return false;
        }
		sValue = "body/" + sValue;
        Transform t = go.transform.Find(sValue);
        if (null == t)
        {
            Debug.LogError(string.Format("Error in ActionweaponFire initiate,  can't find weapon in gameObject gameObject={0}, weaponPath={1}", go.name, sValue));
            return false;
        }

        int winfoid = 0;
        // Ids of one character are not parsed and stay 0, so "7" gives 0 while "12" gives 12.
        if (paramArray.Count > 1 && paramArray[1].Length > 1)
        {
            winfoid = int.Parse(paramArray[1]);
        }

        if (winfoid == 0)
        {
            // This is only logged; initiation goes on with id 0.
            Debug.LogError(string.Format("Error in ActionweaponFire initiate, weapon id is 0, gameObject={0}, weaponPath={1}", go.name, sValue));
        }

        return Initiate(t, winfoid);
    }

    public bool Initiate(Transform weapon, int weaponid)
    {
        this.weapon = weapon;
        this.weaponId = weaponid;
        // An existing component is reused, so actions on the same part share one SimpleWeapon and
        // each Initiate reinitialises it.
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
        // The target is looked up once by name; it is null if no "Player" exists at that moment.
        simpleWeapon.target = GameObject.Find("Player");

        return true;
    }

    /// <summary>
    /// Nothing is reset, so the weapon keeps its setup and target between runs.
    /// </summary>
    public override void Reset()
    {
    }

    public override BTStatus Process()
    {
        // Unity's bool test treats destroyed objects as missing too.
        if (weapon && simpleWeapon)
        {
            simpleWeapon.Attack(); 
        }
        // Returns Success whether or not an attack was made.
        return BTStatus.Success;
    }
}
}
