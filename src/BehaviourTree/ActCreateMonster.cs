/*
 * Spawns a monster prefab into the scene as one behaviour-tree action step. Initiate(ContextData)
 * reads three positional string arguments from the "ActionArgsName" context list (monster id, x,
 * y) and passes them to Initiate(int, float, float). That method looks the id up in the
 * ResCtrlSystem tank table, converts the record's model name bytes to a string and loads the
 * prefab from Resources. Process then instantiates that prefab at the stored position.
 */
using System.Collections.Generic;
using BehaviourTree;
using UnityEngine;
using conf;

namespace BehaviourTree
{
public class ActCreateMonster : BehaviourTree.Action
{
    /// <summary>
    /// Resources-relative folder prefix; the model name from the table is appended, so a name "A"
    /// loads "Prefabs/TankPrefabs/A".
    /// </summary>
    private const string path = "Prefabs/TankPrefabs/";
    /// <summary>
    /// Stays null until the typed Initiate succeeds, and while null Process reports Failure.
    /// </summary>
    private Transform monsterMode;
    /// <summary>
    /// x and y form a ground-plane position; Process uses y as world z.
    /// </summary>
    private float x;
    private float y;

    public override bool Initiate(ContextData context)
    {
        base.Initiate(context);

        List<string> paramArray = context.GetVariable("ActionArgsName") as List<string>;
        if (paramArray == null)
        {
            Debug.LogError(string.Format("Error in action initiate, can't find args in context, action name={0},args name={1}", ToString(), "ActionArgsName"));
            return false;
        }
		
		// Only null and empty are checked before int.Parse and float.Parse run on indices 0, 1 and
		// 2.
		var sValue = paramArray[0];
        if (sValue==null || sValue.Length<1)
        {
            Debug.LogError("Error in ActCreateMonster initiate, monsterid   is null");
            return false;
        }
        int monsterId = int.Parse(sValue);

        sValue = paramArray[1];
        if (sValue == null || sValue.Length < 1)
        {
            Debug.LogError("Error in ActCreateMonster initiate,  x pos   is null");
            return false;
        }
        float posx = float.Parse(sValue);

        sValue = paramArray[2];
        if (sValue == null || sValue.Length < 1)
        {
            Debug.LogError("Error in ActCreateMonster initiate,  y pos   is null");
            return false;
        }
        float posy = float.Parse(sValue);

        return Initiate(monsterId, posx, posy);
    }

    public bool Initiate(int monsterId, float xPos,float yPos)
    {
        // A table row with id 0 can never be spawned, because 0 is rejected here.
        if (monsterId == 0)
        {
            Debug.LogError("Error in ActCreateMonster initiate,  monsterId is 0");
            return false;
        }

        x=xPos;
        y=yPos;

        // Returns false without logging when the resource system or its tank table is absent.
        ResCtrlSystem resSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (resSys == null)
        {
            return false;
        }
        var dataTable = resSys.resTank;
        if (dataTable == null)
        {
            return false;
        }
        var record = dataTable.GetRecord(monsterId);
        if (record == null)
        {
            Debug.LogError("Error in actCreateMonster initiate, can't find monster id in table, monster id=" + monsterId);
            return false;
        }
        string modelName = Common.UTF8ByteToString(record.szModelName);
        if (modelName == null || modelName.Length < 1)
        {
            Debug.LogError("Error in actCreateMonster initiate, can't find monster mode name in table, monster id=" + monsterId);
            return false;
        }
        GameObject go = Resources.Load<GameObject>(path + modelName);
        if (go == null)
        {
            Debug.LogError(string.Format("Error in actCreateMonster initiate, can't load monster mode. monster id={0} model name={1}", monsterId,modelName));
            return false;
        }
		
		// Storing the prefab transform is what arms Process.
		monsterMode = go.transform;
        Reset();
        return true;
    }

    public override void Reset()
    {
        base.Reset();
    }

    public override BTStatus Process()
    {
        if (monsterMode != null)
        {
            // Height is fixed at 0. For example, args "5","3","7" put the monster at (3, 0, 7).
            Vector3 pos = new Vector3();
            pos.x = x;
            pos.y = 0f;
            pos.z = y;
            // Each call creates one new instance and returns Success at once, so the action
            // completes in a single tick.
            Object.Instantiate(monsterMode, pos, Quaternion.identity);
            return BTStatus.Success;
        }


        return BTStatus.Failure;
    }

}
}
