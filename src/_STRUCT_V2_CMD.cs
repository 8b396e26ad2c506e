/*
 * Gives the client-server command numbers as long constants, so a command can be passed as a long
 * selector without a cast at each call; each constant holds exactly the number of the CS_CMD_TYPE
 * member with the same name.
 */
using cs;

/// <summary>
/// Command numbers (CS_CMD_TYPE) as the selectors CSCltPkgBody.construct takes when CPlayerSystem
/// builds a request body.
/// </summary>
public static class _STRUCT_V2_CMD
{
    /// <summary>
    /// The explicit cast is needed because an enum member does not convert to long implicitly; it
    /// keeps the number as it is, so these constants follow any change to CS_CMD_TYPE.
    /// </summary>
    public const long CMD_MISC = (long)CS_CMD_TYPE.CS_CMD_MISC;
    public const long CMD_FRIEND = (long)CS_CMD_TYPE.CS_CMD_FRIEND;
    public const long CMD_PAY = (long)CS_CMD_TYPE.CS_CMD_PAY;
    public const long CMD_JOIN_ROOM = (long)CS_CMD_TYPE.CS_CMD_JOIN_ROOM;
    public const long CMD_OBJ_CREATE = (long)CS_CMD_TYPE.CS_CMD_OBJ_CREATE;
    public const long CMD_OBJ_DESTROY = (long)CS_CMD_TYPE.CS_CMD_OBJ_DESTROY;
    public const long CMD_OBJ_CREATE_MULTI_POS = (long)CS_CMD_TYPE.CS_CMD_OBJ_CREATE_MULTI_POS;
    public const long CMD_OBJ_GET_HURT = (long)CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT;
    public const long CMD_TANK_MOVE = (long)CS_CMD_TYPE.CS_CMD_TANK_MOVE;
    public const long CMD_TANK_SHOOT = (long)CS_CMD_TYPE.CS_CMD_TANK_SHOOT;
    public const long CMD_TANK_DRAG = (long)CS_CMD_TYPE.CS_CMD_TANK_DRAG;
    public const long CMD_OBJ_MOVE = (long)CS_CMD_TYPE.CS_CMD_OBJ_MOVE;
    public const long CMD_OBJ_SHOOT = (long)CS_CMD_TYPE.CS_CMD_OBJ_SHOOT;
    public const long CMD_OBJ_SWITCH = (long)CS_CMD_TYPE.CS_CMD_OBJ_SWITCH;
    public const long CMD_REQ_GAME_DATA_SYNC = (long)CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC;
    public const long CMD_GAME_DATA_SYNC = (long)CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC;
}
