/*
 * Turns server key-frame packets into game actions during PvP. SysInitial registers OnKeyFrame
 * with the EventDispatcher for NetCMD.KeyFrame. Each key frame holds iPkgCount packages. Packages
 * aimed at an object go to a TankProxy, which is kept in allTankProxy by object id, created on
 * OBJ_CREATE and removed after OBJ_DESTROY. Map item hits go to MapItemHurt, door and box changes
 * are applied to map objects found by position, and pause, resume and some effects are broadcast
 * or shown directly.
 */
using System.Collections.Generic;
using UnityEngine;
using tsf4g_tdr_csharp;
using cs;

public class PvpManagerSystem : CGameSystem
{
	public static int iPointID = 0;
    
	//variables
	private GameRoomSystem gameRoomSys;

	//所有TankProxy
	private Dictionary<int, TankProxy> allTankProxy = new Dictionary<int, TankProxy>();

	//击碎装饰物事件处理
	MapItemHurt m_MapItemHurt = new MapItemHurt();



	#region InterfaceImplements
	public override void SysInitial()
	{	
		szSysName = this.GetType().ToString();
		
		// Kept so that the OK button of the pause box can call resumeGame.
		gameRoomSys = CGameRoot.GetGameSystem<GameRoomSystem>();

		EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
		// Key frames reach this system only through this registration.
		eventDispatcher.RegistEventListener((int)NetCMD.KeyFrame, OnKeyFrame);
	}

	// This functions use for non-client defined TankProxy obj
	public TankProxy GetTankProxyByObjID(int iObjID)
	{
		// Returns null for ids never created by an OBJ_CREATE package or already removed by
		// OBJ_DESTROY.
		TankProxy tankProxy = null;
		if (allTankProxy.TryGetValue(iObjID, out tankProxy))
		{
			return tankProxy;
		}
		
		return null;
	}
	#endregion



	//收到服务端的KeyFrame的数据包，分配到各种事件类
	//根据类型进行处理
	private HandleEventReturns OnKeyFrame(EventBase eventBase)
	{
		// Only the NetCMD.KeyFrame event carries key frames; any other id is consumed without processing.
		switch (eventBase.iEventID)
		{
		case (int)NetCMD.KeyFrame:
			{
				// A missing body or key frame returns EVENT_CONTINUE instead of the EVENT_END used
				// after processing.
				CSSvrPkgBody stSvrBody = eventBase.eventValue as CSSvrPkgBody;
				if (stSvrBody == null)
                {
					return HandleEventReturns.EVENT_CONTINUE;
				}
				CSKeyFrameS stFrames = stSvrBody.stKeyFrame;
				if (stFrames == null)
				{
					return HandleEventReturns.EVENT_CONTINUE;
				}
				// Only the first iPkgCount entries of astFramePkgs are read.
				for (int i = 0; i < stFrames.iPkgCount; i++)
				{
					CSKeyFramePkg stCSKeyFramePkg = stFrames.astFramePkgs[i];
					int cmd = stCSKeyFramePkg.iCmd;					
					TankProxy tankProxy = null;
					// Stays 0 for packages that name no object. Proxies exist only for positive
					// ids, so 0 never reaches a proxy.
					int iObjID = 0;
					switch (stCSKeyFramePkg.iCmd)
					{
					case (int)CS_CMD_TYPE.CS_CMD_OBJ_CREATE:   //创建生物物体，包含地图物体
					{
						iObjID = stCSKeyFramePkg.stFramePkg.stCSObjCreatePkg.iObjID;
						if (0 < iObjID)
						{
							// A repeated create for the same id reuses the existing proxy, which
							// then receives this create package below.
							if (!allTankProxy.TryGetValue(iObjID, out tankProxy))
							{
								tankProxy = new TankProxy();
								allTankProxy.Add(iObjID, tankProxy);
							}
						}
					}
					break;
					case (int)CS_CMD_TYPE.CS_CMD_OBJ_DESTROY:	//销毁生物物体，包含地图物体
					{
						iObjID = stCSKeyFramePkg.stFramePkg.stCSObjDestroyPkg.iObjID;
					}
					break;
					case (int)CS_CMD_TYPE.CS_CMD_TANK_MOVE:   //生物物体移动，包含地图物体，拖拽过程不算
					{
						iObjID = stCSKeyFramePkg.stFramePkg.stCSMovePkg.iObjID;
					}
					break;

					case (int)CS_CMD_TYPE.CS_CMD_TANK_DRAG:   //生物物体拖拽过程(过程中的每一小段移动都会发这条，服务器暂时只用来做重播用)
					{
						iObjID = stCSKeyFramePkg.stFramePkg.stCSDragPkg.iObjID;
					}
					break;

					case (int)CS_CMD_TYPE.CS_CMD_TANK_SHOOT:   //生物物体射击
					{
						iObjID = stCSKeyFramePkg.stFramePkg.stCSShootPkg.iObjID;
					}
					break;

					case (int)CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT:   //物体受伤，适合所有物体
					{
						if (stCSKeyFramePkg.stFramePkg.stCSObjGetHurtPkg.iObjType == (int)GAMEOBJ_TYPE.OBJTYPE_MAPITEM)
						{
							m_MapItemHurt.EventHandle(stCSKeyFramePkg);
							// A map item hit is handled here only; processing moves on to the
							// next package in the same key frame.
							continue;
						}

						// Hurt packages for other object types leave iObjID at 0, so no proxy
						// handles them.
						if (stCSKeyFramePkg.stFramePkg.stCSObjGetHurtPkg.iObjType == (int)GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK)
						{
							iObjID = stCSKeyFramePkg.stFramePkg.stCSObjGetHurtPkg.stSearchKey.stPlayerTankSearchKey.iObjID;
						}
						else if (stCSKeyFramePkg.stFramePkg.stCSObjGetHurtPkg.iObjType == (int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK)
						{
							iObjID = stCSKeyFramePkg.stFramePkg.stCSObjGetHurtPkg.stSearchKey.stEnemyTankSearchKey.iObjID;
						}
					}
					break;

					// Door, box, shoot, warning and pause packages are handled here and keep
					// iObjID at 0.
					case (int)NetCMD.DoorSwitch:
						ProcessObjectSwitch(stCSKeyFramePkg.stFramePkg.stObjSwitch);
						break;

					case (int)NetCMD.ObjectMove:
						ProcessObjectMove(stCSKeyFramePkg.stFramePkg.stObjMove);
						break;

					case (int)NetCMD.ObjectShoot:
						Messenger.Broadcast<CSObjShoot>("OnObjShoot", stCSKeyFramePkg.stFramePkg.stObjShoot);
						break;

					case (int)CS_CMD_TYPE.CS_CMD_OBJ_CREATE_MULTI_POS:
						Messenger.Broadcast<CSObjCreateMultiPos>("OnPvPCreateWarningEffect", stCSKeyFramePkg.stFramePkg.stCSObjCreateMultiPosPkg);
						break;

					case (int)NetCMD.StopGame:
						GameManager.instance.PauseGame(true);
						MessageBox.ShowBox("暂停游戏", "XXX玩家暂停了游戏，按OK即可恢复游戏",
							(go) => { gameRoomSys.resumeGame(go); }, MessageBoxType.OK_BOX, "确定", "取消");
						break;

					case (int)NetCMD.ResumeGame:
						GameManager.instance.PauseGame(false);
						MessageBox.ShowBox("暂停游戏", "XXX玩家继续了游戏，赶紧回到战场作战吧");
						break;

					default:
						Log.Warn("Unknow cmd id :" + cmd);
						break;
					}

					// The destroy package reaches the proxy before its entry is removed below, so
					// the proxy sees its own destruction.
					if (allTankProxy.TryGetValue(iObjID, out tankProxy))
					{
						tankProxy.EventHandle(stCSKeyFramePkg);
					}

					if (stCSKeyFramePkg.iCmd == (int)CS_CMD_TYPE.CS_CMD_OBJ_DESTROY)
					{
						allTankProxy.Remove(iObjID);
					}

				}
			}
			break;
		}

		return HandleEventReturns.EVENT_END;
	}

    /// <summary>
    /// Finds the map object by its x and z position. Only doors react: status 1 opens and 0 closes,
    /// and any other status or object type does nothing.
    /// </summary>
    private void ProcessObjectSwitch(CSObjSwitch data)
    {
		MapData mapData = MapData.Instance;
		if (mapData == null)
			return;

		CSObjPos pos = data.stObjKey.stMapItemSearchKey.stPos;
		GameObject gobj = mapData.GetGameObjectOnPos(pos.fPosX, pos.fPosZ);
		if (gobj == null)
			return;
			
		GAMEOBJ_TYPE type = (GAMEOBJ_TYPE)data.iObjType;
		byte swState = data.bSwitchStatus;

		if (type == GAMEOBJ_TYPE.OBJTYPE_DOOR)
		{
			AutoDoor autoDoor = gobj.GetComponent<AutoDoor>();
			if (autoDoor == null)
				return;

			if (swState == 1)
			{
				autoDoor.Open();
			}
			else if (swState == 0)
			{
				autoDoor.Close();
			}
		}
    }

    /// <summary>
    /// Only box objects with a Pushable component move, to the target x and z at height 0.
    /// </summary>
    private void ProcessObjectMove(CSObjMove data)
    {
		MapData mapData = MapData.Instance;
		if (mapData == null)
			return;
		
		CSObjPos pos = data.stObjKey.stMapItemSearchKey.stPos;
		GameObject gobj = mapData.GetGameObjectOnPos(pos.fPosX, pos.fPosZ);
		if (gobj == null)
			return;
			
		GAMEOBJ_TYPE type = (GAMEOBJ_TYPE)data.iObjType;

		if (type == GAMEOBJ_TYPE.OBJTYPE_BOX)
		{
			Pushable pushable = gobj.GetComponent<Pushable>();
			if (pushable != null )
			{
				CSObjPos trgPos = data.stToPos;
				pushable.Move(new Vector3(trgPos.fPosX, 0, trgPos.fPosZ));
			}
		}
    }
}
