using cs;

/// <summary>
/// Event ids (and request commands) of the friend-score board and the revive panel, by their
/// CS_CMD_TYPE numbers; the revive reply is a BATTLE reply.
/// </summary>
public enum EEventType
{
    Revive = (int)CS_CMD_TYPE.CS_CMD_BATTLE,
    GET_FRIEND_SCORE = (int)CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE,
    GET_FRIEND_SCORE_BY_GID = (int)CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE_BY_GID,
}
