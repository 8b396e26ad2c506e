/*
 * Moves the context's "gameObject" toward a named target, but only along one axis given as an
 * "x,z" argument. Initiate(ContextData) parses the direction, the target name and the speed, then
 * the typed Initiate stores them. Reset then finds the target by name. Each Process call projects
 * the offset to the target onto the axis and steps along it. A true global STOPMOVE flag in the
 * context pauses movement while the action keeps reporting Running.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class ActMoveInaxisToTarget : BehaviourTree.Action
{

    public const string STOPMOVE = "STOPMOVE";

    private Vector3 direction = new Vector3();
    private float speed = 0;
    private GameObject gameObject=null;
    private GameObject target=null;
    private string targetName = string.Empty;
    /// <summary>
    /// Compared with the squared length of the projected offset, so the stop distance is about 0.22
    /// units, the square root of 0.05.
    /// </summary>
    private float SucRange = 0.05f;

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
            Debug.LogError("Error in ActMoveInaxisToTarget initiate, direction is null");
            return false;
        }
        sValue.Trim();
        // "1,0" gives the world x axis; y is forced to 0 and any third component is ignored.
        string[] sValueArr = sValue.Split(',');

        Vector3 v = new Vector3();
        v.y = 0;
        if (sValueArr.Length < 2 || !(float.TryParse(sValueArr[0], out v.x) && float.TryParse(sValueArr[1], out v.z)))
        {
            Debug.LogError("Error in ActMoveInaxisToTarget initiate, direction is wrong, direction=" + sValue.ToString());
            return false;
        }

        // An empty target name falls back to the object named "Player".
        string target = paramArray[1];
        if (target == null || target.Length < 1)
        {
            target = "Player";
        }

        sValue = paramArray[2];
        if (sValue == null || sValue.Length < 1)
        {
            Debug.LogError("Error in ActMoveInaxisToTarget initiate, speed is null");
            return false;
        }
        float sp;
        if (!float.TryParse(sValue,out sp))
        {
            Debug.LogError("Error in ActMoveInaxisToTarget initiate, speed is wrong! speed=" + sValue.ToString());
            return false;
        }

        GameObject go = contextData.GetVariable("gameObject") as GameObject;
        if (null==go)
        {
            Debug.LogError("Error in ActMoveInaxisToTarget initiate,  can't find gameObject in context " );
            return false;
        }

        return Initiate(go,v,target,sp);
    }

    public bool Initiate(GameObject go,Vector3 dir , string targetName  ,float speed)
    {
        this.gameObject = go;
        this.direction = dir;
        this.targetName = targetName;
        this.speed = speed;
        Reset();
        return true;
    }

    public override void Reset()
    {
        base.Reset();
        // The lookup is repeated on every Reset. A missing target leaves null, and Process then
        // reports Success.
        target =  GameObject.Find(targetName);
    }

    public override BTStatus Process()
    {
		if(IsStop())
        {
            return BTStatus.Running;
        }

        if (target == null)
        {
            return BTStatus.Success;
        }

        if(gameObject ==null)
        {
            return BTStatus.Success;
        }

        // Keeps only the part of the offset along the axis. For example, axis (1,0,0) and offset
        // (3,0,4) give (3,0,0), so only x changes.
        Vector3 trans1 = Vector3.Project(target.transform.position - gameObject.transform.position, direction.normalized);
        if(trans1.sqrMagnitude <= SucRange)
        {
            return BTStatus.Success;
        }

        // Because trans1 already points toward the target, the sign of the direction argument
        // doesn't matter. Speed 2 at 0.02 s frames moves 0.04 units per frame.
        gameObject.transform.position = gameObject.transform.position + trans1.normalized * speed * Time.deltaTime;

        return BTStatus.Running;
    }

	private bool IsStop()
	{
        // A missing or non-bool value casts to null, which counts as not stopped.
        bool? stopmove = false;
        stopmove = contextData.GetGlobalVariable(STOPMOVE) as bool?;
		return stopmove.HasValue ? stopmove.Value : false;
	}
	
}
}
