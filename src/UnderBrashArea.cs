/*
 * Keeps a static brush map for the loaded level, one 0/1 entry per cell in row-major order.
 * OnLoadMap sizes it to one zero per given object and records the map's rows and columns;
 * GroundSpeed.Start then marks brush cells through SetUB. TankIsInUB asks MapData for the grid
 * area around an object and reports the object as in brush when at least four of those cells are
 * marked.
 */
using UnityEngine;
using System.Collections;
using COMMON;

public class UnderBrashArea
{

    private static int m_Rows;
    private static int m_Cols;
	/// <summary>
	/// Boxed ints, with 1 meaning brush; it stays null until OnLoadMap runs, and SetUB and
	/// GetUBNumber rely on it being set.
	/// </summary>
	private static System.Collections.ArrayList m_ArrListUB = null;

    // 初始化草丛信息，这个应该只调用一次
    public static void OnLoadMap( GameObject[] ArrObjs, int mapRows, int mapCols)
    {
        m_Rows = mapRows;
        m_Cols = mapCols;

		if((null == m_ArrListUB))
		{
			m_ArrListUB = new System.Collections.ArrayList();
		}
		// Cleared on every load so that a new map starts with no brush. Its length is
		// ArrObjs.Length, and any index at or past that length is ignored.
		m_ArrListUB.Clear();
		int iNum = ArrObjs.Length;
		for (int i = 0; i < iNum; i++)
        {
			m_ArrListUB.Add(0);
        }
    }

    /// <summary>
    /// 替换草丛标识
    /// </summary>
    public static void SetUB(int index)
    {
		if((null == m_ArrListUB))
		{
			return;
		}
		if (index < 0 || index >= m_ArrListUB.Count)
        {
            return;
        }
        m_ArrListUB[index] = 1;
    }

    //计算go占有了多少个草tile
    private static int GetUBNumber( GameObject go)
    {
		System.Collections.ArrayList iList = GetObjGridListInMap(go);
		if(null == iList)
			return 0;
        int iNum = 0;
        for (int i = 0; i < iList.Count; i++ )
        {
            GRIDPOS oIndex = (GRIDPOS)iList[i];
            // Row-major index: row 2, col 3 on a 10-column map gives 23. Cells outside the list
            // are skipped.
            int iRef = oIndex.Row * m_Cols + oIndex.Col;
            if (iRef < 0 || iRef >= m_ArrListUB.Count)
            {
                continue;
            }
            if ((int)m_ArrListUB[iRef] == 1)
            {
                ++iNum;
            }
        }
        return iNum;
    }

    public static bool TankIsInUB(GameObject go)
    {
        if(null == go)
            return false;
        if(GetUBNumber(go) >= 4)
            return true;
        return false;
    }

    public static bool PlayerTankIsInUB()
    {
        GameObject go = PlayerTankCreate.instance.SelfTank;
        return TankIsInUB(go);
    }

    /// <summary>
    /// 计算go与player的距离
    /// </summary>
    public static float DistanceWithPlayer(GameObject go)
    {
        if(go == null)
        {
            return 0;
        }
        GameObject objPlayer = PlayerTankCreate.instance.SelfTank;
        // A missing player tank gives distance 0, the same result as a null go.
        if (!objPlayer)
        {
            return 0;
        }
        return Vector3.Distance(objPlayer.transform.position, go.transform.position);
    }

    /// <summary>
    /// 获取指定物体在地图中所占的grid
    /// </summary>
    private static System.Collections.ArrayList GetObjGridListInMap(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        Vector3 pos = go.transform.position;	
		MapData mapData = MapHelper.GetMapData();
		if(mapData == null)
			return null;
		return mapData.GetAreaGridList(pos, 2, 2);
    }
}
