/*
 * Keeps the map items damaged in a networked match, keyed by their x/z position with their current
 * HP, so another player's scene can be brought into line with them. Local damage comes in through
 * OnItemHurted. A sync request sends the list to the requesting player. Incoming sync data
 * replaces the list and is applied to the scene by destroying or re-healing the matching objects.
 * Reset empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Value type: changing an entry means copying it, editing the copy and storing it back, as
/// OnItemHurted does.
/// </summary>
public struct MapItemHurtInfo
{
    public MapItemHurtInfo(float currX, float currZ, int lifeValue)
    {
        x = currX;
        z = currZ;
        currHp = lifeValue;
    }

    public float x;
    public float z;
    public int currHp;
}

//这个类用于在联网模式下与主机状态进行同步。
//  比如，在切换关卡到后半段时，需要开destructible中保存的地图物体
public class PvpSceneRecorderSystem : CGameSystem
{
    List<MapItemHurtInfo> m_HurtItemInfos = new List<MapItemHurtInfo>();

    public PvpSceneRecorderSystem()
    {
    }

    public override void SysInitial()
    {
        // Registers the system under its runtime type name.
        szSysName = this.GetType().ToString();
    }

    public HandleEventReturns OnReqSync(EventBase eventBase)
    {
        var package = eventBase.eventValue as cs.CSSvrPkgBody;

        // Replies to the player whose GID is in the request.
        SendHurtedItemListToServer(package.stReqGameDataSync.ullFromPlayerGID);
        return HandleEventReturns.EVENT_END;
    }

    public HandleEventReturns OnDataSync(EventBase eventBase)
    {
        // Only the CS_CMD_GAME_DATA_SYNC event carries map item data; anything else is passed on so
        // other handlers can see it.
        if (eventBase.iEventID != (int)cs.CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        var package = eventBase.eventValue as cs.CSSvrPkgBody;
        if (package == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        var list = package.stGameDataSync.stMapItem.astItemList;
        // The list is cleared so it mirrors the received data, and the loop runs over iItemCount
        // rather than the array length.
        m_HurtItemInfos.Clear();
        for (int i = 0; i < package.stGameDataSync.stMapItem.iItemCount; ++i)
        {
            var item = list[i];
            var pos = item.stPos;
            MapItemHurtInfo iteminfo = new MapItemHurtInfo(pos.fPosX, pos.fPosZ, (int)item.fCurHp);
            m_HurtItemInfos.Add(iteminfo);
            RestoreMapItemInfo(iteminfo);
        }
        return HandleEventReturns.EVENT_END;
    }

    //恢复其他所有被打掉的物体
    private void RestoreMapItemInfo(MapItemHurtInfo iteminfo)
    {
        MapData mapdata = COMMON.MapHelper.GetMapData();
        // Unity's bool conversion also treats destroyed objects as missing.
        if (!mapdata)
        {
            return;
        }

        var obj = mapdata.GetGameObjectOnPos(iteminfo.x, iteminfo.z);
        if (!obj)
        {
            return;
        }

        var health = obj.GetComponent<MapTileHealth>();
        if(health == null)
        {
            //说明是地砖，往上找
            health = obj.transform.parent.GetComponent<MapTileHealth>();
        }
        if(!health)
        {
            return;
        }

        // An HP of 0 or less destroys the object carrying MapTileHealth, which may be the parent
        // of the tile found at the position.
        if (iteminfo.currHp <= 0)
        {
            GameObject.Destroy(health.gameObject);
        }
        else
        {
            health.SetCurrLife(iteminfo.currHp);
        }
    }


    /// <summary>
    /// Matches entries by exact float equality of x and z. A hit updates the HP in place and a miss
    /// appends. Two hits at (3, 5) leave one entry holding the latest HP.
    /// </summary>
    public void OnItemHurted(float x, float z, int currLife)
    {
        for (int i = 0; i < m_HurtItemInfos.Count; ++i)
        {
            if (m_HurtItemInfos[i].x == x && m_HurtItemInfos[i].z == z)
            {
                MapItemHurtInfo iteminfo = m_HurtItemInfos[i];
                iteminfo.currHp = currLife;
                m_HurtItemInfos[i] = iteminfo;
                return;
            }
        }
        MapItemHurtInfo item = new MapItemHurtInfo(x, z, currLife);
        m_HurtItemInfos.Add(item);
    }

    public void Reset()
    {
        m_HurtItemInfos.Clear();
    }

    public void SendHurtedItemListToServer(ulong uid)
    {
        var listlength = m_HurtItemInfos.Count;
        // Built in the same order as the list, one MapItem per recorded item.
        cs.MapItem[] hurtList = new cs.MapItem[listlength];
        for (int i = 0; i < listlength; ++i)
        {
            var item = m_HurtItemInfos[i];
            cs.MapItem mapitem = new cs.MapItem();
            mapitem.stPos.fPosX = item.x;
            mapitem.stPos.fPosZ = item.z;
            mapitem.fCurHp = item.currHp;
            hurtList[i] = mapitem;
        }
        var playersystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        playersystem.SendGameSnycDataMsg(hurtList, uid);
    }

    public void SendTankInfoToServer()
    {
        
    }
}
