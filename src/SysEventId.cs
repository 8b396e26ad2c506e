/// <summary>
/// Events the client raises itself on the EventDispatcher; their ids lie above every server
/// command number and above EGameEvent's own ones.
/// </summary>
public enum SysEventId
{
    EI_SEND_GM_SUCCESS = 10101,
}
