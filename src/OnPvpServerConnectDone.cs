/// <summary>
/// What GameRoomSystem does once the co-op server has answered its login.
/// </summary>
public enum OnPvpServerConnectDone
{
    NONE,
    CREATE_GAMEROOM,
    JOIN_GAMEROOM,
}
