using cs;

/// <summary>
/// Event id MainMenuBarUI listens to: the MISC reply (stamina purchase count), by its
/// CS_CMD_TYPE number.
/// </summary>
public enum CEventDefine
{
    SvrRsp = (int)CS_CMD_TYPE.CS_CMD_MISC,
}
