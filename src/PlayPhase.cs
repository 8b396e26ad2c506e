/// <summary>
/// Where the logo animation of EvnoVanLogo is; a new logo starts NOT_STARTED.
/// </summary>
public enum PlayPhase
{
    NOT_STARTED,
    PLAYING,
    OVER,
}
