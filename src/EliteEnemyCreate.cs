using UnityEngine;
using conf;
using COMMON;

/// <summary>
/// Creates elite enemies (helicopters, missile vehicles and the like): their table model
/// (ResTank.szModelName) is a whole tank prefab rather than a model for the common body.
/// </summary>
public class EliteEnemyCreate : BaseEnemyCreate
{
    protected override GameObject InstantiateEnemyTank(int tankID, int tankKey, Vector3 validPos, ResTank tankConfig, Transform parent)
    {
        string prefabPath = Common.ByteToString(tankConfig.szModelName);
        GameObject goTank = MapHelper.LoadResource(prefabPath, validPos, parent);
        if (goTank == null)
        {
            Debug.LogError("Can't load elite enemy prefab: " + prefabPath);
            return null;
        }
        goTank.name = "EnemyTank_" + tankKey;
        return goTank;
    }
}
