/*
 * Tallies buff statistics per buff type. DropBuffVerify and PickBuffVerify raise the ItemCount1
 * and ItemCount2 counters, ActiveBuffVerify raises the plain Count, and BuffTimeVerify turns a
 * start time into whole seconds and folds it into a total, a maximum and a minimum. Drop, pick and
 * the record form of BuffTimeVerify look up a buff record by id and handle both of its function
 * slots, so one record can touch two counters. Durations are kept only for the fire, speed, freeze
 * and invincible types. Reset starts a new tally; the minimum fields read 0 as unset, so they rely
 * on being zeroed.
 */
using conf;
using UnityEngine;

public class BuffStuff
{
    /// <summary>
    /// Strengthen-fire group: ItemCount1 is raised by DropBuffVerify, ItemCount2 by PickBuffVerify
    /// and Count by ActiveBuffVerify, while the Time fields hold whole seconds written by
    /// CalcBuffTime. The groups below follow the same pattern.
    /// </summary>
    public int iStrengthenFireItemCount1;
    public int iStrengthenFireItemCount2;
    public int iStrengthenFireCount;
    public int iStrengthenFireTimeMax;
    public int iStrengthenFireTimeMin;
    public int iStrengthenFireTimeTotal;

    public int iSpeedPromoteItemCount1;
    public int iSpeedPromoteItemCount2;
    public int iSpeedPromoteCount;
    public int iSpeedPromoteTimeMax;
    public int iSpeedPromoteTimeMin;
    public int iSpeedPromoteTimeTotal;
    /// <summary>
    /// Highest and lowest nonzero speed bonus passed to CalcPromoteSpeed.
    /// </summary>
    public int iSpeedPromotePercentMax;
    public int iSpeedPromotePercentMin;

    public int iEnemyFixedItemCount1;
    public int iEnemyFixedItemCount2;
    public int iEnemyFixedCount;
    public int iEnemyFixedTimeMax;
    public int iEnemyFixedTimeMin;
    public int iEnemyFixedTimeTotal;

    public int iInvincibleItemCount1;
    public int iInvincibleItemCount2;
    public int iInvincibleCount;
    public int iInvincibleTimeMax;
    public int iInvincibleTimeMin;
    public int iInvincibleTimeTotal;

    public int iWeaponAddItemCount1;
    public int iWeaponAddItemCount2;
    public int iWeaponAddCount;
    public int iWeaponAddTimeMax;
    public int iWeaponAddTimeMin;
    public int iWeaponAddTimeTotal;

    /// <summary>
    /// BuffTimeVerify records no time for this type, so within this class nothing but Reset writes
    /// these Time fields.
    /// </summary>
    public int iBaseShiledItemCount1;
    public int iBaseShiledItemCount2;
    public int iBaseShiledCount;
    public int iBaseShiledTimeMax;
    public int iBaseShiledTimeMin;
    public int iBaseShiledTimeTotal;

    /// <summary>
    /// These three groups have no time fields, so their types are counted but never timed.
    /// </summary>
    public int iBlastItemCount1;
    public int iBlastItemCount2;
    public int iBlastCount;

    public int iHealItemCount1;
    public int iHealItemCount2;
    public int iHealCount;

    public int iBaseHealItemCount1;
    public int iBaseHealItemCount2;
    public int iBaseHealCount;

    /// <summary>
    /// Within this class only Reset writes this field.
    /// </summary>
    public int iRampageTime;

    public BuffStuff()
    {
    }

    /// <summary>
    /// Zeroes every counter, including the Min fields, which CalcBuffTime and CalcPromoteSpeed take
    /// as unset.
    /// </summary>
    public void Reset()
    {
        iStrengthenFireItemCount1 = 0;
        iStrengthenFireItemCount2 = 0;
        iStrengthenFireCount = 0;
        iStrengthenFireTimeMax = 0;
        iStrengthenFireTimeMin = 0;
        iStrengthenFireTimeTotal = 0;

        iSpeedPromoteItemCount1 = 0;
        iSpeedPromoteItemCount2 = 0;
        iSpeedPromoteCount = 0;
        iSpeedPromoteTimeMax = 0;
        iSpeedPromoteTimeMin = 0;
        iSpeedPromoteTimeTotal = 0;
        iSpeedPromotePercentMax = 0;
        iSpeedPromotePercentMin = 0;

        iEnemyFixedItemCount1 = 0;
        iEnemyFixedItemCount2 = 0;
        iEnemyFixedCount = 0;
        iEnemyFixedTimeMax = 0;
        iEnemyFixedTimeMin = 0;
        iEnemyFixedTimeTotal = 0;

        iInvincibleItemCount1 = 0;
        iInvincibleItemCount2 = 0;
        iInvincibleCount = 0;
        iInvincibleTimeMax = 0;
        iInvincibleTimeMin = 0;
        iInvincibleTimeTotal = 0;

        iWeaponAddItemCount1 = 0;
        iWeaponAddItemCount2 = 0;
        iWeaponAddCount = 0;
        iWeaponAddTimeMax = 0;
        iWeaponAddTimeMin = 0;
        iWeaponAddTimeTotal = 0;

        iBaseShiledItemCount1 = 0;
        iBaseShiledItemCount2 = 0;
        iBaseShiledCount = 0;
        iBaseShiledTimeMax = 0;
        iBaseShiledTimeMin = 0;
        iBaseShiledTimeTotal = 0;

        iBlastItemCount1 = 0;
        iBlastItemCount2 = 0;
        iBlastCount = 0;

        iHealItemCount1 = 0;
        iHealItemCount2 = 0;
        iHealCount = 0;

        iBaseHealItemCount1 = 0;
        iBaseHealItemCount2 = 0;
        iBaseHealCount = 0;

        iRampageTime = 0;
    }

    public void DropBuffVerify(int buffId)
    {
        // An unknown id yields no record, and the call then counts nothing.
        conf.ResBuff info = ResCtrlSystem.instance.resBuff.GetRecord(buffId);
        if (info == null)
            return;

        // Each of the two function slots is counted on its own. Fire in slot 0 and speed in slot 1
        // raises both of those item counters by one, while fire in both slots raises the fire
        // counter by two. A slot type with no case counts nothing.
        for (int i = 0; i < 2; i++)
        {
            // The slot's stored type code is cast to BuffType for the switch.
            conf.BuffType buffType = (conf.BuffType)info.astBuffFunc[i].bFuncType;
            switch (buffType)
            {
                case BuffType.BUFF_TYPE_HUOLI:
                    {
                        ++iStrengthenFireItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_MOVE_SPEED:
                    {
                        ++iSpeedPromoteItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_FREEZE:
                    {
                        ++iEnemyFixedItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_GOD:
                    {
                        ++iInvincibleItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_REINFORCE:
                    {
                        ++iBaseShiledItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_KILLALL:
                    {
                        ++iBlastItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_ADDHP:
                    {
                        ++iHealItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_ADD_VICEWEAPON:
                    {
                        ++iWeaponAddItemCount1;
                    }
                    break;

                case BuffType.BUFF_TYPE_HOME_ADDHP:
                    {
                        ++iBaseHealItemCount1;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Mirrors DropBuffVerify step by step but raises the ItemCount2 counters, so a drop and a
    /// pickup of the same buff are tallied apart.
    /// </summary>
    public void PickBuffVerify(int buffId)
    {
        conf.ResBuff info = ResCtrlSystem.instance.resBuff.GetRecord(buffId);
        if (info == null)
            return;

        for (int i = 0; i < 2; i++)
        {
            conf.BuffType buffType = (conf.BuffType)info.astBuffFunc[i].bFuncType;
            switch (buffType)
            {
                case BuffType.BUFF_TYPE_HUOLI:
                    {
                        ++iStrengthenFireItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_MOVE_SPEED:
                    {
                        ++iSpeedPromoteItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_FREEZE:
                    {
                        ++iEnemyFixedItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_GOD:
                    {
                        ++iInvincibleItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_REINFORCE:
                    {
                        ++iBaseShiledItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_KILLALL:
                    {
                        ++iBlastItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_ADDHP:
                    {
                        ++iHealItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_ADD_VICEWEAPON:
                    {
                        ++iWeaponAddItemCount2;
                    }
                    break;

                case BuffType.BUFF_TYPE_HOME_ADDHP:
                    {
                        ++iBaseHealItemCount2;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Takes the type directly rather than a record id, so each call raises at most one counter, by
    /// one.
    /// </summary>
    public void ActiveBuffVerify(conf.BuffType buffType)
    {
        switch (buffType)
        {
            case BuffType.BUFF_TYPE_HUOLI:
                {
                    ++iStrengthenFireCount;
                }
                break;

            case BuffType.BUFF_TYPE_MOVE_SPEED:
                {
                    ++iSpeedPromoteCount;
                }
                break;

            case BuffType.BUFF_TYPE_FREEZE:
                {
                    ++iEnemyFixedCount;
                }
                break;

            case BuffType.BUFF_TYPE_GOD:
                {
                    ++iInvincibleCount;
                }
                break;

            case BuffType.BUFF_TYPE_REINFORCE:
                {
                    ++iBaseShiledCount;
                }
                break;

            case BuffType.BUFF_TYPE_KILLALL:
                {
                    ++iBlastCount;
                }
                break;

            case BuffType.BUFF_TYPE_ADDHP:
                {
                    ++iHealCount;
                }
                break;

            case BuffType.BUFF_TYPE_ADD_VICEWEAPON:
                {
                    ++iWeaponAddCount;
                }
                break;

            case BuffType.BUFF_TYPE_HOME_ADDHP:
                {
                    ++iBaseHealCount;
                }
                break;
        }
    }

    /// <summary>
    /// Both slots of the record get the same beginTime, so a record with two timed types adds the
    /// same duration to both of them. An unknown id records nothing.
    /// </summary>
    public void BuffTimeVerify(int buffId, float beginTime)
    {
        conf.ResBuff info = ResCtrlSystem.instance.resBuff.GetRecord(buffId);
        if (info == null)
            return;

        for (int i = 0; i < 2; i++)
        {
            conf.BuffType buffType = (conf.BuffType)info.astBuffFunc[i].bFuncType;
            BuffTimeVerify(buffType, beginTime);
        }
    }

    /// <summary>
    /// The duration runs from beginTime to Time.time at the moment of this call, so the call marks
    /// the end of the measured span.
    /// </summary>
    public void BuffTimeVerify(conf.BuffType buffType, float beginTime)
    {
        // Elapsed seconds since beginTime, rounded down. For example, a begin of 10.2 with
        // Time.time at 15.9 gives 5.7, stored as 5; anything under one second becomes 0.
        int iDuration = Mathf.FloorToInt(Time.time - beginTime);
        switch (buffType)
        {
            case BuffType.BUFF_TYPE_HUOLI:
                {
                    CalcBuffTime(iDuration, ref iStrengthenFireTimeTotal, ref iStrengthenFireTimeMax, ref iStrengthenFireTimeMin);
                }
                break;

            case BuffType.BUFF_TYPE_MOVE_SPEED:
                {
                    CalcBuffTime(iDuration, ref iSpeedPromoteTimeTotal, ref iSpeedPromoteTimeMax, ref iSpeedPromoteTimeMin);
                }
                break;

            case BuffType.BUFF_TYPE_FREEZE:
                {
                    CalcBuffTime(iDuration, ref iEnemyFixedTimeTotal, ref iEnemyFixedTimeMax, ref iEnemyFixedTimeMin);
                }
                break;

            case BuffType.BUFF_TYPE_GOD:
                {
                    CalcBuffTime(iDuration, ref iInvincibleTimeTotal, ref iInvincibleTimeMax, ref iInvincibleTimeMin);
                }
                break;

            // The cases from here down are listed but do nothing, the same as a type with no case
            // at all.
            case BuffType.BUFF_TYPE_REINFORCE:
                {

                }
                break;

            case BuffType.BUFF_TYPE_KILLALL:
                {

                }
                break;

            case BuffType.BUFF_TYPE_ADDHP:
                {

                }
                break;

            case BuffType.BUFF_TYPE_ADD_VICEWEAPON:
                {

                }
                break;

            case BuffType.BUFF_TYPE_HOME_ADDHP:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Folds one duration into a running total, max and min. Because the fields start at 0, Max
    /// starts at 0 and a Min of 0 is taken as unset: durations 5 and 3 give total 8, max
    /// 5, min 3.
    /// </summary>
    private void CalcBuffTime(int iDuration, ref int iTotal, ref int iMax, ref int iMin)
    {
        iTotal += iDuration;
        if (iDuration > iMax)
            iMax = iDuration;

        // A duration of 0 sets Min to 0, which the next call reads as unset and replaces. For
        // example, durations 0 then 4 leave Min at 4 and Total at 4.
        if (iMin == 0 || iDuration < iMin)
            iMin = iDuration;
    }

    /// <summary>
    /// Same max/min fold for the speed bonus value, which is 0 while no speed buff is on; with both
    /// starting at 0, a min of 0 is taken as unset and replaced by the next nonzero bonus.
    /// </summary>
    public void CalcPromoteSpeed(int addSpeed)
    {
        // 加速百分比最大值和最小值
        if (addSpeed > iSpeedPromotePercentMax)
            iSpeedPromotePercentMax = addSpeed;

        // Zero bonuses are skipped, so they never become the minimum. For example, calls with 0,
        // 20 and 10 leave a max of 20 and a min of 10.
        if (addSpeed != 0 && (iSpeedPromotePercentMin == 0 || addSpeed < iSpeedPromotePercentMin))
            iSpeedPromotePercentMin = addSpeed;

    }
}
