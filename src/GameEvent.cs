using cs;

/// <summary>
/// Event ids of server replies that the check-in panel and the anti-cheat bridge listen to, by
/// their CS_CMD_TYPE numbers; the anti-cheat one is also the command its reports are sent with.
/// </summary>
public enum GameEvent
{
    EVENT_NETMSG = (int)CS_CMD_TYPE.CS_CMD_SIGN_IN,
    ON_NETWORK_PLAYER_ZALVINIA = (int)CS_CMD_TYPE.CS_CMD_ZALVINIA,
}
