/*
 * Shared helpers for the soldier screens: two level tip messages, and GetRankName, which maps a
 * role number from 0 to 5 to its display name, with 0 giving an empty string.
 */
using UnityEngine;
using cs;

/// <summary>
/// 奇兵展示列表辅助定义
/// </summary>
public class SoldierDefinitions
{
    public const string TIP_EXCEED_MAX_LEVEL = "已经达到最大等级，不需要再选择升级材料";
    public const string TIP_EXCEED_PLAYER_LEVEL = "级别不能超过指挥官等级，不需要再选择升级材料";

    public static string GetRankName(int r)
    {
        string[] rs = new string[] { string.Empty, "炮手", "车长", "驾驶", "护卫", "护卫" };
        return rs[r];
    }
}
