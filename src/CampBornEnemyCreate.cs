using System.Collections.Generic;
using UnityEngine;
using conf;

/// <summary>
/// Creates the tanks a camp or cage gives birth to. Their keys are the camp key plus a running
/// number, which EnemyTankCreate counts against the camp. A camp's tanks come out at the camp; a
/// cage's two cells away on one of its BornDir sides, waiting while all of them are blocked.
/// </summary>
public class CampBornEnemyCreate : BaseEnemyCreate
{
    /// <summary>Directions out of the cage whose cell two steps away is walkable; null for camps.</summary>
    public List<FaceDirection> BornDir;

    protected override bool GetValidBornPos(Vector3 position, out Vector3 validPos)
    {
        validPos = position;
        // A camp lets its tanks out of its own door; the camp itself stands on that spot.
        if (BornDir == null)
        {
            return true;
        }
        // A cage lets them out two cells away, toward a walkable side no tank blocks.
        for (int i = 0; i < BornDir.Count; i++)
        {
            Vector3 candidate = position + Common.GetVectorByType((int)BornDir[i]) * 2;
            if (!IsBornPosOccupied(candidate))
            {
                validPos = candidate;
                return true;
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
