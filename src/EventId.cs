using cs;

/// <summary>
/// Event ids the GM panel uses as plain ints: GM_CMD is the GM reply and request command.
/// </summary>
public static class EventId
{
    public const int GM_CMD = (int)CS_CMD_TYPE.CS_CMD_GM;
}
