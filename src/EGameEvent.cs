using cs;

/// <summary>
/// Event ids CPlayerSystem listens to. The server replies are dispatched under their command
/// number (NetworkSystem.ReceiveMsg), so each reply id equals its CS_CMD_TYPE value.
/// </summary>
public enum EGameEvent
{
    eGameEvent_Player_LoginResponse = (int)CS_CMD_TYPE.CS_CMD_LOGIN,
    eGameEvent_FirstSyncAttr = (int)CS_CMD_TYPE.CS_CMD_ATTR_UPDATE,
    eGameEvent_PropertyUpdate = (int)CS_CMD_TYPE.CS_CMD_PROPERTY,
    eGameEvent_Battle_End = (int)CS_CMD_TYPE.CS_CMD_BATTLE,
    eGameEvent_Mail = (int)CS_CMD_TYPE.CS_CMD_MAIL,
    EGameEvent_QueryPowerBuy = (int)CS_CMD_TYPE.CS_CMD_MISC,
    eGameEvent_GameScore = (int)CS_CMD_TYPE.CS_CMD_GAMESCORE,
    eGameEvent_GetRelaList = (int)CS_CMD_TYPE.CS_CMD_RELA,
    eGameEvent_GetMyProfile = (int)CS_CMD_TYPE.CS_CMD_GET_MY_PROFILE,
    eGameEvent_FriendOp = (int)CS_CMD_TYPE.CS_CMD_FRIEND,
    eGameEvent_LootNotify = (int)CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY,
    eGameEvent_Pay = (int)CS_CMD_TYPE.CS_CMD_PAY,
    eGameEvent_Tips = (int)CS_CMD_TYPE.CS_CMD_SYSTEM_TIP,

    /// <summary>
    /// Raised by CPlayerSystem itself after a re-login succeeds; it is no server command, so its
    /// id lies above every command number.
    /// </summary>
    EGameEvent_DirtyBypassReconnect = 10001,
}
