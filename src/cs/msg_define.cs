/*
 * Declares integer codes for task status, commands, types and progress nodes, for user and
 * terminal kinds and online state, and for offline message commands with their play, score and ban
 * options. It also declares tsf4g_csharp_interface, which lists the operations a message type
 * offers against the tsf4g_tdr_csharp runtime: construct, pack, unpack, load, visualize and size
 * lookup, each returning a TdrError.ErrorType. The byte-array pack and unpack forms come from the
 * two base interfaces, and this interface adds the TdrWriteBuf and TdrReadBuf forms.
 */
using tsf4g_tdr_csharp;
namespace cs{
public enum ONEVSN_USER_TYPE_GROUP
{
    ONEVSN_USER_TYPE_NONE = 0,
    ONEVSN_USER_TYPE_ROBOT = 1,
    ONEVSN_USER_TYPE_ROLE = 2,
    ONEVSN_USER_TYPE_MIRROR = 3,
}

public enum TASK_STATUS_GROUP
{
    /// <summary>
    /// Every named status is zero or negative, so a positive value matches no member.
    /// </summary>
    TASK_STATUS_INVALID = -4,
    TASK_STATUS_EXPIRED = -3,
    TASK_STATUS_AWARD = -2,
    TASK_STATUS_READY = -1,
    TASK_STATUS_NONE = 0,
}

public enum TASK_CMD_GROUP
{
    TASK_CMD_GET_LIST = 1,
    TASK_CMD_AWARD = 2,
    TASK_CMD_UPDATE = 3,
}

public enum TASK_TYPE_GROUP
{
    /// <summary>
    /// MIN and MAX sit one step outside the named types, so a check MIN &lt; t &lt; MAX accepts 1
    /// through 6 and rejects both bounds.
    /// </summary>
    TASK_TYPE_MIN = 0,
    TASK_TYPE_DAILY = 1,
    TASK_TYPE_ACHIEVE = 2,
    TASK_TYPE_NORMAL_STORY = 3,
    TASK_TYPE_ELITE_STORY = 4,
    TASK_TYPE_GUIDE = 5,
    TASK_TYPE_SPEC_DAILY = 6,
    TASK_TYPE_MAX = 7,
}

public enum TASK_NODE_TYPE_GROUP
{
    /// <summary>
    /// Same bounding scheme as the task types: MIN &lt; n &lt; MAX accepts node kinds 1 through 35.
    /// </summary>
    TASK_NODE_TYPE_MIN = 0,
    TASK_NODE_TYPE_FINISH_NORMAL = 1,
    TASK_NODE_TYPE_FINISH_FRIGHTEN = 2,
    TASK_NODE_TYPE_FINISH_ENDLESS = 3,
    TASK_NODE_TYPE_FINISH_BURNINGCRUSADE = 4,
    TASK_NODE_TYPE_STRENGTH_TANK = 5,
    TASK_NODE_TYPE_STRENGTH_RAIDER = 6,
    TASK_NODE_TYPE_SEND_HEART = 7,
    TASK_NODE_TYPE_SHOPPING = 8,
    TASK_NODE_TYPE_COMMANDER_LEVEL = 9,
    TASK_NODE_TYPE_RAIDER_LEVEL = 10,
    TASK_NODE_TYPE_TANK_LEVEL = 11,
    TASK_NODE_TYPE_TANK_STAR = 12,
    TASK_NODE_TYPE_TANK_NUM = 13,
    TASK_NODE_TYPE_RAIDER_NUM = 14,
    TASK_NODE_TYPE_POINT_STAR = 15,
    TASK_NODE_TYPE_DIAMOND = 16,
    TASK_NODE_TYPE_GOLD = 17,
    TASK_NODE_TYPE_VIP = 18,
    TASK_NODE_TYPE_PASS_TIME = 19,
    TASK_NODE_TYPE_ENDLESS_SCORE = 20,
    TASK_NODE_TYPE_TRIGGER = 21,
    TASK_NODE_TYPE_RANK = 22,
    TASK_NODE_TYPE_TANK_RANK = 23,
    TASK_NODE_TYPE_TANKARM_LEVEL = 24,
    TASK_NODE_TYPE_TANKARM_RANK = 25,
    TASK_NODE_TYPE_RAIDER_STAR = 26,
    TASK_NODE_TYPE_RAIDER_RANK = 27,
    TASK_NODE_TYPE_STRENGTH_SKILL = 28,
    TASK_NODE_TYPE_SKILL_LEVEL = 29,
    TASK_NODE_TYPE_MONTH_CARD = 30,
    TASK_NODE_TYPE_BUY_GOLD = 31,
    TASK_NODE_TYPE_GUIDE = 32,
    TASK_NODE_TYPE_ONEVSN = 33,
    TASK_NODE_TYPE_RECHARGE_MONTH_CARD = 34,
    TASK_NODE_TYPE_STRENGTH_TANKARM = 35,
    TASK_NODE_TYPE_MAX = 36,
}

public enum ROLE_GAMESCORE_TYPE
{
    ROLE_GAMESCORE_TYPE_NONE = 0,
    ROLE_GAMESCORE_TYPE_PVP = 1,
    ROLE_GAMESCORE_TYPE_FORT = 2,
}

public enum USR_TERMINAL_TYPE
{
    USR_TERMINAL_TYPE_IOS = 0,
    USR_TERMINAL_TYPE_NO_IOS = 1,
}

public enum SHOP_BUY_CALLBACK_TYPE
{
    SHOPEBUY_CALLBACK_NONE = 0,
    SHOPEBUY_CALLBACK_SWEEP = 1,
}

public enum ROLE_ONLINE_STATUS_GROUP
{
    ROLE_ONLINE_STATUS_OFFLINE = 0,
    ROLE_ONLINE_STATUS_ONLINE = 1,
    ROLE_ONLINE_STATUS_IDIP_LOCK = 2,
}

public enum OPEN_APP_USR_TYPE
{
    /// <summary>
    /// No member is 0, so a default-initialized field of this enum holds an unnamed value; the same
    /// holds for the other enums here that start at 1.
    /// </summary>
    OPEN_APP_USR_TYPE_WECHAT = 1,
    OPEN_APP_USR_TYPE_QQ = 2,
    OPEN_APP_USR_TYPE_GUEST = 3,
}

public enum RELA_GENDER_TYPE
{
    RELA_GENDER_TYPE_MALE = 1,
    RELA_GENDER_TYPE_FEMALE = 2,
}

public enum PRIVILEGE_LIMIT_TYPE
{
    PRIVILEGE_LIMIT_TYPE_VIP = 1,
    PRIVILEGE_LIMIT_TYPE_TEAMLVL = 2,
}

public enum OFFMSG_TYPE
{
    OFFMSG_TYPE_MAIL = 1,
    OFFMSG_TYPE_INVITE = 2,
    OFFMSG_TYPE_COMMAND = 3,
}

public enum OFFMSG_COMMAND_TYPE
{
    OFFMSG_COMMAND_TYPE_ITEM = 1,
    OFFMSG_COMMAND_TYPE_VIP = 2,
    OFFMSG_COMMAND_TYPE_GOLD = 3,
    OFFMSG_COMMAND_TYPE_DIAMOND = 4,
    OFFMSG_COMMAND_TYPE_AP = 5,
    OFFMSG_COMMAND_TYPE_XP = 6,
    OFFMSG_COMMAND_TYPE_MSG = 7,
    OFFMSG_COMMAND_TYPE_SCORE = 8,
    OFFMSG_COMMAND_TYPE_BANRANK = 9,
    OFFMSG_COMMAND_TYPE_BANPLAY = 10,
    OFFMSG_COMMAND_TYPE_BANUSR = 11,
    OFFMSG_COMMAND_TYPE_ZEROPROFIT = 12,
}

public enum OFFMSG_PLAY_TYPE
{
    /// <summary>
    /// MAX is 99 rather than one past the last member, so the values 3 through 98 have no names.
    /// </summary>
    OFFMSG_PLAY_TYPE_NONE = 0,
    OFFMSG_PLAY_TYPE_ENDLESS = 1,
    OFFMSG_PLAY_TYPE_NORMAL = 2,
    OFFMSG_PLAY_TYPE_MAX = 99,
}

public enum OFFMSG_SCORE_TYPE
{
    OFFMSG_SCORE_TYPE_NONE = 0,
    OFFMSG_SCORE_TYPE_ENDLESS = 1,
    OFFMSG_SCORE_TYPE_MAX = 99,
}

public enum OFFMSG_SCORE_OP_TYPE
{
    OFFMSG_SCORE_TYPE_OP_NONE = 0,
    OFFMSG_SCORE_TYPE_OP_SET = 1,
    OFFMSG_SCORE_TYPE_OP_CLEAR = 2,
}

public enum OFFMSG_BAN_TYPE
{
    OFFMSG_BAN_TYPE_NONE = 0,
    OFFMSG_BAN_TYPE_BAN = 1,
    OFFMSG_BAN_TYPE_UNBAN = 2,
}

/// <summary>
/// Implementers carry two pack and two unpack overloads, the byte-array forms with size and
/// usedSize from the base interfaces plus the buffer-object forms here; cutVer is passed to pack,
/// unpack and load but not to construct, visualize or getSizeInfo.
/// </summary>
public interface tsf4g_csharp_interface:IPackable,IUnpackable
{
	TdrError.ErrorType construct();
	TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer);
	TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer);
	/// <summary>
	/// load mirrors the two unpack shapes, taking either a byte array with size and usedSize or a
	/// TdrReadBuf.
	/// </summary>
	TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
	TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer);
	TdrError.ErrorType visualize(ref string buffer,int indent,char separator);
	TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent,char separator);
	/// <summary>
	/// The size comes back through the ref sizeInfo argument; the return value carries only the
	/// error code.
	/// </summary>
	TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref uint sizeInfo);
	TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo);
}
}
