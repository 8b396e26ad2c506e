/*
 * Dispatches network frame commands for one game object to the local tank or to messenger events.
 * Creation and destruction are forwarded as broadcasts for other systems to handle, while move,
 * shoot, hurt and drag act directly on the bound tank's components. The tank field is only read
 * here, so a tank must be bound by other code before the movement and combat commands have any
 * effect.
 */
using cs;
using conf;
using GCGame;
using UnityEngine;
using GCGame.Table;
using System;
using COMMON;

/// <summary>
/// 生成坦克，并将游戏中坦克与后台绑定
/// </summary>

public class TankProxy
{
    /// <summary>
    /// The scene object this proxy drives; commands other than creation are ignored while it is
    /// null.
    /// </summary>
    public GameObject tank;
    /// <summary>
    /// -1 until a create or destroy command supplies the object type.
    /// </summary>
    public int ObjType = -1;

    //处理坦克消息
    public HandleEventReturns EventHandle(CSKeyFramePkg frameData)
    {
        switch (frameData.iCmd)
        {
            case (int)CS_CMD_TYPE.CS_CMD_OBJ_CREATE:
                Debug.Log("Recieve Player Born Msg");
                CSObjCreate createPlayerData = frameData.stFramePkg.stCSObjCreatePkg;

                // Creation is only handled while no tank is bound, so a repeated create for a
                // bound proxy is ignored.
                if (!tank)
                {
                    ObjType = createPlayerData.iObjType;

                    // Nothing is broadcast unless a battlefield control exists.
                    BattleFieldControl bfc = COMMON.MapHelper.GetBFC();
                    if (bfc)
                    {
                        switch (ObjType)
                        {
                            case (int)GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK:
                                Messenger.Broadcast<cs.CSObjCreate>("CreatePvpPlayerTank", createPlayerData);
                                break;
                            case (int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK:
                                Messenger.Broadcast<cs.CSObjCreate>("CreatePvpEnemyTank", createPlayerData);
                                break;
                            case (int)GAMEOBJ_TYPE.OBJTYPE_BUFF:
                                Messenger.Broadcast<cs.CSObjCreate>("PvpDropBuff", createPlayerData);
                                break;
                            default:
                                Debug.Log("Obj Type Err");
                                break;
                        }
                    }
                }
                break;
            case (int)CS_CMD_TYPE.CS_CMD_OBJ_DESTROY:
                Debug.Log("Recieve Player Destroy Msg");
                CSObjDestroy desData = frameData.stFramePkg.stCSObjDestroyPkg;
                // The type is taken from the destroy message even when no tank is bound.
                ObjType = desData.iObjType;

                if (tank)
                {
                    BattleFieldControl bfc = COMMON.MapHelper.GetBFC();
                    if (bfc)
                    {
                        Messenger.Broadcast<cs.CSObjDestroy>("PvpTankDie", desData);
                    }
                }
                else
                {
                    Debug.Log("Tank " + desData.iObjID.ToString() + " Die Already");
                }

                break;
            // The local player's tank ignores server moves; remote tanks either move or stop
            // depending on the speed.
            case (int)CS_CMD_TYPE.CS_CMD_TANK_MOVE: //move
                CSMove moveData = frameData.stFramePkg.stCSMovePkg;
                if (tank != null)
                {
                    TankAction tankAction = null;
                    tankAction = tank.GetComponent<TankAction>();
                    //自己的坦克不处理后台的移动数据(认为自己的数据比后台数据新)
                    if (tankAction.isLocalTank)
                        break;
                    // Speeds of 0.1 or less are treated as stopped.
                    if (0.1f < moveData.fSpeed)
                    {
                        //消除位置
                        tank.transform.position = new Vector3(moveData.stFromPos.fPosX, 0, moveData.stFromPos.fPosZ);
                        //移动
                        Vector3 dir = new Vector3(moveData.stToPos.fPosX, 0, moveData.stToPos.fPosZ);
                        // The tank is first snapped to the reported start point at height 0, then
                        // given a vector built from the destination coordinates.
                        tankAction.Move(dir, 1.0f);
                    }
                    else
                    {
                        tankAction.Stop();
                    }
                }
                break;
            case (int)CS_CMD_TYPE.CS_CMD_TANK_SHOOT://shoot
                if (tank != null)
                {
                    TankAction tankAction = null;
                    tankAction = tank.GetComponent<TankAction>();
                    //音效播放需要其他坦克射击时要调用此函数
                    tankAction.Shoot();
                }
                break;
            case (int)CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT://hurt

                if (tank != null)
                {
                    // The hurt amount is passed on with true as the second argument; a tank with
                    // no Health component is skipped.
                    float hurt = frameData.stFramePkg.stCSObjGetHurtPkg.fHpLost;
                    Health healthTank = tank.GetComponent<Health>();
                    if (!healthTank)
                    {
                        break;
                    }
                    healthTank.Hurt(hurt, true);

                    Debug.Log("Recive TankHurt objid =  伤害：" + hurt.ToString());
                }
                break;

            case (int)CS_CMD_TYPE.CS_CMD_TANK_DRAG: //drag
                CSDrag dragData = frameData.stFramePkg.stCSDragPkg;
                if (tank == null)
                    break;
                TankAction tankActionDrag = tank.GetComponent<TankAction>();

                // The drag moves the tank to the destination but keeps its current height, unlike
                // the move case, which sets height to 0.
                tankActionDrag.transform.position = new Vector3(dragData.stToPos.fPosX, tankActionDrag.transform.position.y, dragData.stToPos.fPosZ);
                // The drag reason is stored on the tank action before it is stopped.
                tankActionDrag.DragReasonSynced = dragData.iWhyDrag;
                tankActionDrag.Stop();
                break;
            default:
                break;
        }
        // Every command, including unknown ones, reports EVENT_END.
        return HandleEventReturns.EVENT_END;
    }

}
