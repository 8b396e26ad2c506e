/// <summary>
/// Tank helpers: the nine screen areas a shell is counted in (AreaBulletCount bit mask). Bit 0
/// is outside every area; areas 1 to 9 run column by column from the left, bottom to top.
/// </summary>
public static class TankUtil
{
    public enum AREA : uint
    {
        DEAD_AREA = 1,
        LB = 2,
        LM = 4,
        LT = 8,
        MB = 16,
        MM = 32,
        MT = 64,
        RB = 128,
        RM = 256,
        RT = 512,
    }
}
