/// <summary>
/// What an endless-mode score came from; EndlessFight applies the matching buff multiplier.
/// </summary>
public enum ADDSCORE_TYPE
{
    NONE = 0,
    TANK = 1,
    GOLDBRICK = 2,
    Boss = 3,
    MAPTILE = 4,
}
