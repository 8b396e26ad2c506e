/*
 * One serializable win condition, holding a type, its parameters and a runtime status kept out of
 * the inspector. The constructor defaults to AllEnemyDie with one default parameter and the status
 * None.
 */
using System;
using UnityEngine;


[Serializable]
public class WinCondition
{
    //TypeCountEnemyDie须在怪物坦克属性.xls配'坦克类型'字段, 并在tank_key.ini里添加该类型对应的取值
    //ProtectBuilding和DestroyEnemyBuilding需要在该物件prefab的'MapTileID'字段配相应取值
    [Tooltip("TypeCountEnemyDie须在怪物坦克属性.xls配'坦克类型'字段, 并在tank_key.ini里添加该类型对应的取值" +
        "ProtectBuilding和DestroyEnemyBuilding需要在该物件prefab的'MapTileID'字段配相应取值")]
    public WinConditionType type;

    public WinConditionParam[] parameters;
    
    [HideInInspector]
    public WinConditionStat stat;

    public WinCondition()
    {
        type = WinConditionType.AllEnemyDie;
        parameters = new WinConditionParam[] { new WinConditionParam() };
        stat = WinConditionStat.None;
    }
}
