using cs;

/// <summary>
/// Event id the shop panels listen to: the SHOP reply, by its CS_CMD_TYPE number.
/// </summary>
public enum IGGGameEvent
{
    GAME_EVENT_RECVSVRMSG = (int)CS_CMD_TYPE.CS_CMD_SHOP,
}
