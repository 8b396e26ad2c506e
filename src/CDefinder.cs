/// <summary>
/// The task panel's names for the values of the task table (task_desc) and of the modes and malls
/// the task "go" button opens. Entrances the table does not number get values above its range.
/// </summary>
public static class CDefinder
{
    /// <summary>Values of ResTaskDesc.iEntrance (conf.TASK_ENTRANCE_GROUP).</summary>
    public enum GAME_ENTRANCE
    {
        ENTER_KILL_BRAODCAST = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_NORMAL,
        ENTER_KILL_BATTLE = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_NIGHTMARE,
        ENTER_TOLLGATE = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_ENDLESS,
        ENTER_TANKROLE_UP = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_TANK_STORE,
        ENTER_SHOP = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_ARMS_SHOP,
        ENTER_KILL_BOSS = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_SPECIFY_PASSID,
        ENTER_BUY_GOLD = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_BUY_GOLD,
        ENTER_LEGION = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_FORT,
        ENTER_PVP = (int)conf.TASK_ENTRANCE_GROUP.TASK_ENTRANCE_ONEVSN,
        ENTER_WISH_POND = 101,
        ENTER_CREATE_SOLDIER = 102,
        ENTER_ENDLESS_PURG = 103,
        ENTER_ENDLESS_RESET = 104,
    }

    /// <summary>Play modes PointsSystem.OpenStageSelect takes (conf.ResPlayMode).</summary>
    public enum GAME_PLAY_MODE
    {
        PLAY_NORMAL = (int)conf.ResPlayMode.NORMAL_MODE,
        PLAY_START = (int)conf.ResPlayMode.NIGHTMARE_MODE,
    }

    /// <summary>Values of ResTaskDesc.bNodeType (cs.TASK_NODE_TYPE_GROUP) whose goal is a score, not a count.</summary>
    public enum GAME_TASK_NODE_TYPE
    {
        NODE_LEVEL_SCORE = (int)cs.TASK_NODE_TYPE_GROUP.TASK_NODE_TYPE_POINT_STAR,
        NODE_LORD_SCORE = (int)cs.TASK_NODE_TYPE_GROUP.TASK_NODE_TYPE_ENDLESS_SCORE,
    }

    /// <summary>Values of ResTaskDesc.bCountType (conf.TASK_COUNT_TYPE_GROUP).</summary>
    public enum GAME_TASK_COUNT_TYPE
    {
        COUNT_ONCE = (int)conf.TASK_COUNT_TYPE_GROUP.TASK_COUNT_TYPE_NORMAL,
    }

    /// <summary>Mall ids GUIControl.OpenShop takes (cs.GOODS_MALL_TYPE).</summary>
    public enum DICT_SHOP_TYPE
    {
        SYSTEM = (int)cs.GOODS_MALL_TYPE.GOODS_MALL_TYPE_ARMS_SHOP,
    }
}
