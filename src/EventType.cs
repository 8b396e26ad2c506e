using cs;

/// <summary>
/// Event ids the steel arena and co-op room panels pass as plain ints, by their CS_CMD_TYPE
/// numbers.
/// </summary>
public static class EventType
{
    public const int BattleInfoEvent = (int)CS_CMD_TYPE.CS_CMD_BATTLE;
    public const int CltPkgCmdPvpGameDouble = (int)CS_CMD_TYPE.CS_CMD_JOIN_ROOM;
    public const int FriendReplyPvpGameDouble = (int)CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE;
}
