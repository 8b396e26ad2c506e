/// <summary>
/// Holds the event name strings used as message keys for broadcasts about version, role, tank,
/// item, stage, UI, ranking, sweep, lottery, fort and day-change events.
/// </summary>
public class MsgDefs
{
    /// <summary>
    /// Some values start with "On" and some do not, so a listener must match the exact string
    /// value, not the constant's name.
    /// </summary>
    public const string MSG_VERSION_UPDATE = "OnVersionUpdate";
    public const string MSG_ROLE_MONEY_UPDATE = "RoleMoneyUpdate";
    public const string MSG_ROLE_ATTR_UPDATE = "RoleAttrUpdate";
    public const string MSG_TANKROLE_UPDATE = "TankRoleUpdate";
    public const string MSG_TANKROLE_LEVELUP = "TankRoleLevelUp";
    public const string MSG_TANKARM_LEVELUP = "TankArmLevelUp";
    public const string MSG_TANKARM_RANKUP = "TankArmRankUp";
    public const string MSG_ITEM_CHANGE = "OnItemChange";
    public const string MSG_ITEM_COMPOSE = "OnItemCompose";
    public const string MSG_STAGE_ENTER = "OnEnterStage";
    public const string MSG_SHOW_UI = "ShowUI";
    public const string MSG_MAIN_BACKBTN_CLICK = "OnMainBackBtnClick";
    public const string MSG_UPDATE_TOPRANK_LIST = "UpdateTopRankList";
    public const string MSG_UPDATE_SELF_TOPRANK = "UpdateSelfTopRank";
    public const string MSG_BATTLE_SWEEP_UPDATE = "BattleSweepUpdate";
    public const string MSG_BUY_SWEEP_SUCCESS = "BuySweepSuccess";
    public const string MSG_LOTTERY_CHANGE = "LotteryChange";
    public const string MSG_UPDATE_FORT_DATA = "UpdateFortData";
    public const string MSG_CROSS_DAY = "OnCrossDay";
}
