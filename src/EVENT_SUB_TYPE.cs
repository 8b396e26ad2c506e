using cs;

/// <summary>
/// Event id EndlessFight listens to for the time-extend notice, which arrives as a BATTLE reply.
/// </summary>
public enum EVENT_SUB_TYPE
{
    ENDLESS_EXTENDTIME_NOTIFY = (int)CS_CMD_TYPE.CS_CMD_BATTLE,
}
