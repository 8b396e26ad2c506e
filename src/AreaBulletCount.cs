/// <summary>
/// Keeps one bullet counter for each of nine areas, plus a bullet maximum that Reset clears along
/// with them. AddBulletArea takes a bitmask and raises the counter of every area whose bit is set.
/// </summary>
public class AreaBulletCount
{
    public int iUserTankBulletMax;

    public int iArea1BulletCount;
    public int iArea2BulletCount;
    public int iArea3BulletCount;
    public int iArea4BulletCount;
    public int iArea5BulletCount;
    public int iArea6BulletCount;
    public int iArea7BulletCount;
    public int iArea8BulletCount;
    public int iArea9BulletCount;

    public AreaBulletCount()
    {
    }

    public void Reset()
    {
        iUserTankBulletMax = 0;

        iArea1BulletCount = 0;
        iArea2BulletCount = 0;
        iArea3BulletCount = 0;
        iArea4BulletCount = 0;
        iArea5BulletCount = 0;
        iArea6BulletCount = 0;
        iArea7BulletCount = 0;
        iArea8BulletCount = 0;
        iArea9BulletCount = 0;
    }

    /// <summary>
    /// Bit n (value 2 to the power n) maps to area n, for n from 1 to 9. Bit 0 and bits above 9 are
    /// ignored. For example, Area = 6 sets bits 1 and 2, so area 1 and area 2 each gain one.
    /// </summary>
    public void AddBulletArea(uint Area)
    {
        iArea1BulletCount += ((2 & Area) > 0) ? 1 : 0;
        iArea2BulletCount += ((4 & Area) > 0) ? 1 : 0;
        iArea3BulletCount += ((8 & Area) > 0) ? 1 : 0;
        iArea4BulletCount += ((16 & Area) > 0) ? 1 : 0;
        iArea5BulletCount += ((32 & Area) > 0) ? 1 : 0;
        iArea6BulletCount += ((64 & Area) > 0) ? 1 : 0;
        iArea7BulletCount += ((128 & Area) > 0) ? 1 : 0;
        iArea8BulletCount += ((256 & Area) > 0) ? 1 : 0;
        iArea9BulletCount += ((512 & Area) > 0) ? 1 : 0;
    }
}
