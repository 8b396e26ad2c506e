/*
 * Handles a keyframe hurt packet for map items. It returns EVENT_CONTINUE to pass the packet on
 * when it is not a map-item hurt or when the map, the item at the packet's position, or a
 * MapTileHealth on the item or its parent is missing. Otherwise it applies the HP loss, records
 * the position and remaining life in PointsSystem and returns EVENT_END.
 */
using cs;
using UnityEngine;
public class MapItemHurt
{
    //  地图物件(砖墙、铁墙、草坪、水域、空间)被击的消息处理入口
    public HandleEventReturns EventHandle(CSKeyFramePkg frameData)
    {
        ObjHurtInfo hurtPkg = frameData.stFramePkg.stCSObjGetHurtPkg;
        if((GAMEOBJ_TYPE)hurtPkg.iObjType != GAMEOBJ_TYPE.OBJTYPE_MAP_ITEM)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        float posX = hurtPkg.stSearchKey.stMapItemSearchKey.stPos.fPosX;
        float posZ = hurtPkg.stSearchKey.stMapItemSearchKey.stPos.fPosZ;
        MapData map = COMMON.MapHelper.GetMapData();
        if(map == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        GameObject itemObj = map.GetGameObjectOnPos(posX, posZ);
        if(itemObj == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        MapTileHealth timHealth = itemObj.GetComponent<MapTileHealth>();
        if(timHealth == null)
        {
            // Falls back to the parent when the health component sits there rather than on the
            // object found at the position.
            timHealth = itemObj.transform.parent.GetComponent<MapTileHealth>();
        }
        if(timHealth == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        timHealth.Hurt((Harm)hurtPkg.fHpLost);
        PointsSystem.instance.m_HurtRecord.OnItemHurted(posX, posZ, timHealth.CurLife);
        return HandleEventReturns.EVENT_END;
    }
}
