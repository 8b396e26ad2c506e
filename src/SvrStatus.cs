/// <summary>
/// A server's load as the server directory reports it; the values index the status sprites of
/// ServerItem.GetStatusSpriteName ("Sign_hu", "Sign_chang", "Sign_ji", "Sign_man").
/// </summary>
public enum SvrStatus
{
    Close = 0,
    Smooth = 1,
    Full = 2,
    Crowd = 3,
}
