/*
 * Holds a level's list of win conditions for the inspector; the constructor starts it with one
 * default WinCondition, so a new instance never has an empty array.
 */
using System;
using UnityEngine;


[Serializable]
public class CompleteWinCondition
{
    //与此平级的Conditions为或关系，即任何一个Conditions达成即结算关卡胜负
    //下级的Element之间为与关系, 需全部满足才可结算这个Conditions
    [Tooltip("与此平级的Conditions为或关系，即任何一个Conditions达成即结算关卡胜负" +
        "下级的Element之间为与关系, 需全部满足才可结算这个Conditions")]
    public WinCondition[] conditions;

    public CompleteWinCondition()
    {
        conditions = new WinCondition[] { new WinCondition() };
    }
}
