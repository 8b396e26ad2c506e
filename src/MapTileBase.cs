using UnityEngine;

/// <summary>
/// 场景管理所有障碍物类
/// </summary>
public class MapTileBase : MonoBehaviour
{
    // 0 砖块 1 钢板 2 河流 3 草地 4 虫洞 5 宝箱 6 桥 7 油桶 8 金条
    // 区分是墙体还是桥，桥不参与击中判定
    [HideInInspector]
    public int iItemType = 0;

    /// <summary>
    /// Grid footprint. MapTileHealth uses it to load the ruins prefab DM_row_col.
    /// </summary>
    [Tooltip("占用格式子行列个数(最小的是1x1格子)")]
    public int RowGridNum = 1;
    public int ColGridNum = 1;
	
}
