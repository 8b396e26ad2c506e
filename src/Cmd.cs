using cs;

/// <summary>
/// The co-op room commands of GameRoomSystem, as the int event ids it listens to and the command
/// numbers it builds packets with (CS_CMD_TYPE).
/// </summary>
public static class Cmd
{
    public const int LOGIN = (int)CS_CMD_TYPE.CS_CMD_LOGIN;
    public const int CREATE_GAMEROOM = (int)CS_CMD_TYPE.CS_CMD_CREATE_ROOM;
    public const int JOIN_ROOM = (int)CS_CMD_TYPE.CS_CMD_JOIN_ROOM;
    public const int SEND_UPDATE_ROOM_LIST = (int)CS_CMD_TYPE.CS_CMD_ROOM_LIST;
    public const int START_GAME = (int)CS_CMD_TYPE.CS_CMD_ROOM_START;
    public const int GET_PVP_SERVER_INFO = (int)CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER;
    public const int RECV_INVITED_FRIEND = (int)CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE;
    public const int REPLY_INVITED_FRIEND = (int)CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE;
    public const int REQ_PAUSE_GAME = (int)CS_CMD_TYPE.CS_CMD_PAUSE_GAME;
    public const int REQ_RESUME_GAME = (int)CS_CMD_TYPE.CS_CMD_RESUME_GAME;
}
