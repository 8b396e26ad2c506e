using System.Collections.Generic;
using UnityEngine;
using conf;

/// <summary>
/// Creates the tanks a camp or cage gives birth to. Their keys are the camp key plus a running
/// number, which EnemyTankCreate counts against the camp. When the camp's spot is taken the tank
/// is born two cells away in one of BornDir, else it waits.
/// </summary>
public class CampBornEnemyCreate : BaseEnemyCreate
{
    /// <summary>Directions out of the cage whose cell two steps away is walkable; null for camps.</summary>
    public List<FaceDirection> BornDir;

    protected override bool GetValidBornPos(Vector3 position, out Vector3 validPos)
    {
        validPos = position;
        if (!IsBornPosOccupied(position))
        {
            return true;
        }
        if (BornDir != null)
        {
            for (int i = 0; i < BornDir.Count; i++)
            {
                Vector3 candidate = position + Common.GetVectorByType((int)BornDir[i]) * 2;
                if (!IsBornPosOccupied(candidate))
                {
                    validPos = candidate;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The tank leaves the camp under its "BirthFromCamp" FSM instead of the roaming "EnemyAI".
    /// </summary>
    protected override void LastInitTankAttrs(int tankID, int tankKey, GameObject goTank, ResTank tankConfig)
    {
        PlayMakerFSM fsmEnemyAI = Common.GetFSM(goTank, "EnemyAI");
        if (fsmEnemyAI != null)
        {
            fsmEnemyAI.enabled = false;
        }
        PlayMakerFSM birthByCamp = Common.GetFSM(goTank, "BirthFromCamp");
        if (birthByCamp != null)
        {
            birthByCamp.enabled = true;
        }
        goTank.SetActive(true);
    }
}
