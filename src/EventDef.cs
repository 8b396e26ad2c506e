using cs;

/// <summary>
/// Event ids of server replies that GameManager and the steel arena panels listen to; each is the
/// reply's CS_CMD_TYPE number.
/// </summary>
public enum EventDef
{
    NET_DATA_ON_BATTLE = (int)CS_CMD_TYPE.CS_CMD_BATTLE,
    EVENT_SVR_MISC_RSP = (int)CS_CMD_TYPE.CS_CMD_MISC,
}
