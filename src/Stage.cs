/*
 * Holds one stage's counters, all zeroed by Reset, which the constructor also runs. Reset also
 * snapshots the player's current gold and XP as the stage's starting values.
 */
using UnityEngine;

public class Stage
{
    public int iRoundDistance;
    public int iRoundStage;
    public int iCostMoney1;
    public int iCostMoney2;
    public int iPauseTime;

    public int iTimeUse;

    public int iBulletCount;
    public int iBulletClear;

    public int iSecInitialScore;
    public int iSecInitialGold;
    public int iSecInitialExp;

    public Stage()
    {
        Reset();
    }

    public void Reset()
    {
        iRoundDistance = 0;
        iRoundStage = 0;
        iCostMoney1 = 0;
        iCostMoney2 = 0;
        iPauseTime = 0;

        iTimeUse = 0;

        iBulletCount = 0;
        iBulletClear = 0;

        iSecInitialScore = 0;

        // Without a player system, the gold and XP fields keep their earlier values, which are 0
        // on first construction.
        if(null != CPlayerSystem.instance)
        {
            iSecInitialGold = CPlayerSystem.instance.roleData.iGold;
            iSecInitialExp = (int)CPlayerSystem.instance.roleData.llXp;
        }
    }
}
